/*
 * Drives the companion picker, daily sign-in, task list, guide and volume code through the
 * handlers their buttons call, against a Servers.Player that Game.Enter supplies. Each test builds
 * only the objects those handlers read, using MainOf, Select, Calendar or Tasks. It then waits
 * with HeadlessLoop.RunUntil, bounded by 10, for the result to reach the player's data or
 * DataManager, and calls Game.Reenter before checking that stored values are read back. MainOf
 * assigns the static Main.self, so each helper that calls it replaces the Main the rest of the
 * test reaches. The class is in the xUnit collection "Net2", so its tests run one at a time with
 * the others in that collection.
 */
using System;
using System.IO;
using System.Linq;
using LuaInterface;
using Spine.Unity;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The companion and name, daily sign-in, tasks and achievements, the guide, music and volume: each from the
// method its button or calling window calls, on the objects the main / nvpusel scene would give it.
[Collection("Net2")]
public class CompanionTests
{
    // An object with a RectTransform under parent, inactive until set up.
    static GameObject Go(string name, Transform parent = null)
    {
        var g = new GameObject(name);
        // Parent is passed with worldPositionStays false, so the child keeps its own local values
        // instead of being adjusted to the parent.
        g.AddComponent<RectTransform>();
        g.SetActive(false);
        if (parent != null)
            g.transform.SetParent(parent, false);
        return g;
    }

    // A component whose unset references are children of its own, as the scene's inspector sets them
    // (tests/Scene.cs); then activated.
    static T Ui<T>(Transform parent, string name = null) where T : Component { return new Scene().Make<T>(parent, name); }

    // The main scene's Main with what the jobs read of it (Main itself is not started: its object stays
    // inactive), its pages, pack and popups, and the music.
    static Main MainOf()
    {
        Main m = Go("Main").AddComponent<Main>();
        // Set by hand because Main is never started, and a later call to MainOf overwrites it; the
        // ClipsLoad test relies on this, calling MainOf a second time.
        Main.self = m;
        GameObject ui = Go("MainCanvas");
        ui.AddComponent<Canvas>();
        m.mainpage = Ui<MainPageView>(ui.transform);
        m.pack = Ui<GiftPack>(ui.transform);
        m.popui = Ui<PopUI>(ui.transform);
        m.popui.huoqutishi = Ui<HuoquWupinTishi>(m.popui.transform);
        // cv and effobj get three entries each, in matching order.
        m.popui.huoqutishi.cv = new[] { View(m.popui.huoqutishi.transform), View(m.popui.huoqutishi.transform), View(m.popui.huoqutishi.transform) };
        m.popui.huoqutishi.effobj = new[] { Go("e0"), Go("e1"), Go("e2") };
        // Not kept in a local; the volume test reaches it afterwards as Music.self.
        Ui<Music>(ui.transform);
        // Activated only once every page and popup has been assigned.
        ui.SetActive(true);
        PopWindow.hideWaitWindow();   // as Main's start does once init has ended
        return m;
    }

    static CommodityView View(Transform parent)
    {
        CommodityView v = Ui<CommodityView>(parent);
        // Four sprite slots, all left null.
        v.typesps = new Sprite[4];
        return v;
    }

    /// <summary>
    /// One player picks a companion and the drawn name, and both survive re-entry; a second player
    /// who types that same name is refused and keeps their own name.
    /// </summary>
    [Fact]
    public void CompanionAndNameAreStoredAndATakenNameIsRefused()
    {
        Servers.Player first = Game.Enter();
        NvPuSelect sel = Select();
        Assert.True(HeadlessLoop.RunUntil(() => sel.setnamet.text != string.Empty && sel.dname.text != string.Empty, 10));
        string drawn = sel.setnamet.text;
        // Before any choice, the description shown is that of the first role, roles[0].
        Assert.Equal(sel.roles[0].describe, sel.ddescribe.text);
        // Index 2 in the roles built by Select is enames[2], "yujie", which is what the stored
        // selNvPu must equal below.
        sel.selRoleBtn(2);
        sel.sayIndex = 5;   // the dialogue has come to the name window
        sel.nameOkBtn();
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.name == drawn, 10));
        Assert.False(sel.namewindow.activeSelf);
        Assert.Equal("yujie", first.data.selNvPu);
        Game.Reenter();
        Assert.Equal(drawn, DataManager.playerinfo.name);
        Assert.Equal("yujie", DataManager.useNvPu);

        Servers.Player second = Game.Enter();
        string own = second.data.playerinfo.name;
        sel = Select();
        Assert.True(HeadlessLoop.RunUntil(() => sel.setnamet.text != string.Empty, 10));
        // The second player is offered a name different from the one the first player took.
        Assert.NotEqual(drawn, sel.setnamet.text);
        sel.setnamet.text = drawn;
        sel.nameOkBtn();
        // The refusal shows up as the ok window's message text; the name window stays open and the
        // stored name is untouched.
        Assert.True(HeadlessLoop.RunUntil(() => GameObject.Find("okWindow/img/des")?.GetComponent<Text>().text == "名字重复", 10));
        Assert.True(sel.namewindow.activeSelf);
        Assert.Equal(own, second.data.playerinfo.name);
    }

    // The nvpusel scene's picker, shown as Main.loadedScene shows it.
    static NvPuSelect Select()
    {
        // MainOf runs first so that Main.self and its popups exist when the picker is shown.
        MainOf();
        GameObject scene = Go("nvpusel");
        scene.AddComponent<Canvas>();
        NvPuSelect sel = Ui<NvPuSelect>(scene.transform);
        sel.gameObject.AddComponent<Animator>();
        string[] enames = { "luoli", "yinv", "yujie" };
        sel.roles = enames.Select(e => new NvpuRole
        {
            ename = e,
            name = e,
            head = Ui<Image>(sel.transform),
            sk = Ui<SkeletonGraphic>(sel.transform),
            describe = e == "luoli" ? "天真可爱" : "成熟温柔的大姐姐，喜欢照顾人，有点爱操心，但是对待工作态度认真负责",
        }).ToArray();
        sel.namewindow.SetActive(true);
        scene.SetActive(true);
        // Shown with an empty completion callback, since no test waits on it.
        sel.show(() => { });
        return sel;
    }

    [Fact]
    public void SignInIsStoredOncePerDayAndBoxesOnce()
    {
        Game.Clock(12);   // noon: the calendar offers today (before 05:10 it offers no day, or yesterday's)
        try
        {
            Servers.Player p = Game.Enter();
            QianDaoWindow w = Calendar();
            Assert.True(w.qiandaobtn.interactable);
            // The sign-in day starts five hours after midnight; at noon on the 14th, 12:00 minus 5
            // h is 07:00 on the 14th, so day is 14.
            int day = DateTime.Now.AddHours(-5).Day;
            qiandaoConfig c = qiandaoConfigLoader.GetConfig(day);
            // The reward's kind comes from the config and is not fixed here, so the three
            // currencies are summed and expected to grow by c.number exactly once.
            int before = p.data.playerinfo.zuanshi + p.data.playerinfo.gongde + p.data.playerinfo.tili;
            w.OnQianDao();
            w.OnQianDao();   // the second press of the day does nothing
            // After two presses, the list holds today's day a single time.
            Assert.Equal(new[] { day }, DataManager.qianDaoList.ToArray());
            Assert.True(HeadlessLoop.RunUntil(() => p.data.qiandaoDates.Contains(day), 10));
            Net2.sendMSG(eCommand.reqQiandao, new CommonCMD());   // nor does a second request
            Game.Reenter();
            Assert.Equal(new[] { day }, p.data.qiandaoDates.ToArray());
            // Three attempts (two presses and one direct request) raised the total by one reward
            // only.
            Assert.Equal(before + c.number, p.data.playerinfo.zuanshi + p.data.playerinfo.gongde + p.data.playerinfo.tili);
            Assert.Contains(day, DataManager.qianDaoList);
            Assert.False(Calendar().qiandaobtn.interactable);

            // nine signed days open the first box, once
            p.data.qiandaoDates.AddRange(Enumerable.Range(1, 31).Where(d => d != day).Take(8));
            Game.Reenter();
            w = Calendar();
            int zuanshi = p.data.playerinfo.zuanshi;
            Assert.True(w.baoXiangBtns[0].isCanLingqu());
            w.onGetJiangLi5();
            // A direct second request for the box, which must not pay again.
            Net2.sendMSG(eCommand.reqQDBaoXiang, new CommonCMD { cmd = 1 });
            Assert.True(HeadlessLoop.RunUntil(() => p.data.qiandaoBaoXiangStates[0], 10));
            Game.Reenter();
            // The zuanshi gain is the number in config entry 32, expected exactly once despite the
            // repeated request.
            Assert.Equal(zuanshi + qiandaoConfigLoader.GetConfig(32).number, p.data.playerinfo.zuanshi);
            Assert.True(DataManager.baoXiangLingquState[0]);
            Assert.False(Calendar().baoXiangBtns[0].isCanLingqu());
        }
        finally { Game.Clock(null); }
    }

    // The main page's sign-in window, shown as Main shows it after init.
    static QianDaoWindow Calendar()
    {
        Main m = MainOf();
        QianDaoWindow w = Ui<QianDaoWindow>(m.mainpage.transform);
        m.mainpage.qiandao = w;
        w.baoXiangBtns = Enumerable.Range(0, 3).Select(i => Ui<BaoXiangBtn>(w.bg)).ToArray();
        w.items = Enumerable.Range(0, 42).Select(i =>
        {
            QianDaoItem it = Ui<QianDaoItem>(w.bg);
            it.commodity = View(it.transform);
            return it;
        }).ToArray();
        w.show();
        return w;
    }

    /// <summary>
    /// In these checks dostate 1 is unfinished, 2 finished and unclaimed, and 3 claimed.
    /// </summary>
    [Fact]
    public void FinishedTaskIsClaimedOnceAndAnUnfinishedOneIsNot()
    {
        Servers.Player p = Game.Enter();
        RenwuWindow w = Tasks();
        Assert.Contains(27, DataManager.undoChengJiuList);
        RenwuWindow.doChengjiuRenwu(27);   // a card draw reports the achievement
        Assert.True(HeadlessLoop.RunUntil(() => p.data.renWuList.Find(t => t.key == 27).dostate == 2, 10));
        w.open();
        // Opening is expected to select the default tab, whose listener is chengjiuSel, making the
        // achievement list visible and filled.
        Assert.True(HeadlessLoop.RunUntil(() => w.pchengjiu.gameObject.activeSelf && Task(w.pchengjiu, 27) != null, 10));
        int zuanshi = DataManager.playerinfo.zuanshi.value;
        Task(w.pchengjiu, 27).onButton();
        // Row 27 is read with ?. because the list may be rebuilt while the claim is applied.
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.zuanshi.value == zuanshi + 50 && Task(w.pchengjiu, 27)?.getData<RenWuData>().dostate == 3, 10));

        Net2.sendMSG(eCommand.reqQiandao, new CommonCMD());   // signing in finishes the sign-in task: pushed
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.renwuList.Find(t => t.key == 1).dostate == 2, 10));
        // Read without waiting: the push that set dostate 2 above has already refreshed the daily
        // list.
        Assert.Equal(2, Task(w.prichang, 1).getData<RenWuData>().dostate);
        Task(w.ptiaozhan, 2).onButton();   // unfinished: its page ("任务") is already open, nothing is sent
        // Claims sent straight to the server: key 26 is unfinished and key 27 is already claimed,
        // so neither may pay.
        Net2.sendMSG(eCommand.reqGetRenwu, new ReqGetRenwu { type = 3, key = 26 });
        Net2.sendMSG(eCommand.reqGetRenwu, new ReqGetRenwu { type = 3, key = 27 });
        Game.Reenter();
        // Only the one 50 zuanshi reward from the button claim remains after re-entry.
        Assert.Equal(zuanshi + 50, p.data.playerinfo.zuanshi);
        Assert.Equal(3, DataManager.renwuList.Find(t => t.key == 27).dostate);
        Assert.Equal(1, DataManager.renwuList.Find(t => t.key == 26).dostate);
        Assert.Equal(1, DataManager.renwuList.Find(t => t.key == 2).dostate);
        Assert.Equal(2, DataManager.renwuList.Find(t => t.key == 1).dostate);
    }

    static PackElement_RenWu Task(Pack pack, int key)
    {
        // The type pattern skips rows whose data is not a RenWuData.
        return pack.search<PackElement_RenWu>(e => e.getData<RenWuData>() is RenWuData d && d.rc.key == key);
    }

    // The main page's task window, listening for the task pushes as Main does after init.
    static RenwuWindow Tasks()
    {
        Main m = MainOf();
        RenwuWindow w = Ui<RenwuWindow>(m.mainpage.transform);
        m.mainpage.renwu = w;
        w.lingquEff = Ui<EffectObj>(w.transform);
        SingleSelectBtnGroup tabs = Ui<SingleSelectBtnGroup>(w.transform);
        SingleSelectBtn tab = Ui<SingleSelectBtn>(tabs.transform);
        tab.group = tabs;
        // The single tab is the default and calls chengjiuSel when selected, so opening the window
        // lands on the achievement list.
        tab.isDefaultSel = true;
        tab.onSelect = new UnityEngine.Events.UnityEvent();
        tab.onSelect.AddListener(w.chengjiuSel);
        tabs.selectBtns = new[] { tab };
        w.prichang = List(w.transform);
        w.ptiaozhan = List(w.transform);
        w.pchengjiu = List(w.transform);
        w.listenRenwuInfo();
        return w;
    }

    static Pack List(Transform parent)
    {
        Pack p = Ui<Pack>(parent);
        p.gameObject.AddComponent<ScrollRect>();
        p.templateResPath = string.Empty;
        // Rows come from a template made here, with an empty resource path.
        p.itemtemplate = Ui<PackElement_RenWu>(p.transform).gameObject;
        return p;
    }

    [Fact]
    public void GuideStepIsStoredAndShownFromTheGuideData()
    {
        Servers.Player p = Game.Enter();
        // Saved through DataManager, then awaited on the player's data, then checked again after
        // re-entry.
        DataManager.saveYindaoStep(7);
        Assert.True(HeadlessLoop.RunUntil(() => p.data.yindaoStep == 7, 10));
        Game.Reenter();
        Assert.Equal(7, DataManager.yindaoStep);
        Main m = MainOf();
        // Placed under the main canvas, beside the main page rather than inside it.
        m.yd = Ui<Yindao>(m.mainpage.transform.parent);
        Go("save", m.yd.transform);
        m.ydct = Ui<CubeTransparent>(m.yd.transform);
        // Step 7 read back is expected to show this text and a 220 by 120 highlight from the guide
        // data.
        Assert.True(YDFuncs.checkYindaoStepMain());
        Assert.True(m.ydct.hasShow);
        Assert.Equal("点击日程表，去合成卡牌", m.ydct.txt.text);
        Assert.Equal(new Vector2(220, 120), m.ydct.center.sizeDelta);
    }

    [Fact]
    public void ClipsLoadAndTheVolumeSetIsReadBack()
    {
        Game.Enter();
        // Clears the stored volume, so the value read back at the end can only come from what the
        // script below saves.
        PlayerPrefs.DeleteKey("vxg");
        MainOf();
        Music.PlayAudioLoop("ms/bgmain");
        Assert.True(HeadlessLoop.RunUntil(() => Music.self.audioloop.isPlaying, 10));
        LuaMGR.Init();
        string dir = Path.Combine(LuaConst.luaResDir, "test");
        Directory.CreateDirectory(dir);
        // The script sets the volume through lucall.setVolumn and stores it under the same key,
        // "vxg", as text.
        File.WriteAllText(Path.Combine(dir, "volume.lua"), "function setVolume(v)\n  lucall.setVolumn(v)\n  lucall.saveValue('vxg', tostring(v))\nend\n");
        LuaMGR.dofile("test/volume");
        LuaMGR.callFunc("setVolume", 0.25);
        // Applied at once, with no wait.
        Assert.Equal(0.25f, Music.self.volume);
        Music.PlayAudioOnce("nvpu/yinv/1");
        // A one-shot clip started afterwards is expected to play at the same 0.25.
        Assert.True(HeadlessLoop.RunUntil(() => Music.self.audioonce.volume == 0.25f, 10));
        MainOf();   // the next start reads it back
        // The new Music is expected to read 0.25 back from "vxg", for both the looping and the
        // one-shot source.
        Assert.Equal(0.25f, Music.self.volume);
        Assert.Equal(0.25f, Music.self.audioonce.volume);
    }
}
