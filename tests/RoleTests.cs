using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The role jobs of the main scene (README "Roles"): each from the method its button calls, against the
// stand-in game server, on the objects the main scene's prefabs would give.
[Collection("Net2")]
public class RoleTests
{
    // ---- the scene's objects (tests/Scene.cs); the main scene's windows that others name are one object each.

    Scene ui;
    T Make<T>(Transform parent = null) where T : Component { return ui.Make<T>(parent); }

    /// <summary>The main scene's Main (never started: the scene is loaded) with the windows the role jobs use.</summary>
    Main MainScene()
    {
        ui = new Scene();
        var go = new GameObject("Main");
        go.SetActive(false);
        Main m = go.AddComponent<Main>();
        Main.self = m;
        m.bar = Make<Toolbar>();
        m.popui = Make<PopUI>();
        m.commonIcon = Make<StaticIconRes>();
        m.mainpage = Make<MainPageView>();
        m.mainpage.renwu.listenRenwuInfo();   // as Main.Start does: a chat or a gift can finish an achievement
        Make<RoleInteract>();   // beside the card list, not in it
        m.rc = Make<RoleCultivate>();
        ListOf<PackElement_Card>(m.rc.p);
        m.rc.p.content.name = "rc";
        Make<Music>().gameObject.SetActive(true);
        m.rc.hechengWindow.flyStars = m.rc.hechengWindow.flyStars[..5];   // five stars
        m.rc.hechengWindow.flyStarsSetEff = m.rc.hechengWindow.flyStarsSetEff[..5];
        foreach (GameObject w in new[] { m.rc.ri.pifuWindow.gameObject, m.rc.ri.shengjiWindow.gameObject, m.rc.ri.jinjieWindow.gameObject, m.rc.ri.likeWindow.gameObject,
            m.rc.ri.xiezhanWindow.gameObject, m.rc.ri.chatwindow.gameObject, m.rc.ri.yuehuiEndEffect, m.rc.ri.yuehuiEndEffectChat, m.rc.ri.yuehuiEndEffectDate, m.rc.hechengWindow.gameObject, m.popui.select })
            w.SetActive(false);
        m.rc.ri.ripage.shengxing.jinjieBtn.AddComponent<Button>();
        // the page's tabs: information, level, star, grade
        RoleInfoPage page = m.rc.ri.ripage;
        var tabs = Make<SingleSelectBtnGroup>(page.transform);
        tabs.selectBtns = tabs.selectBtns[..4];
        UnityEngine.Events.UnityAction[] show = { page.showbaseInfo, page.showShengji, page.showShengXing, page.showShengPin }, hide = { page.hidebaseInfo, page.hideShengji, page.hideShengXing, page.hideShengPin };
        for (int i = 0; i < 4; i++)
        {
            tabs.selectBtns[i].group = tabs;
            tabs.selectBtns[i].onSelect.AddListener(show[i]);
            tabs.selectBtns[i].unSelect.AddListener(hide[i]);
        }
        tabs.selectBtns[0].isDefaultSel = true;
        m.bar.gameObject.SetActive(true);
        m.popui.gameObject.SetActive(true);
        SelectWindow();
        HeadlessLoop.Tick();   // the scene has started
        return m;
    }

    /// <summary>A new player given shards as a card draw gives them, and 20000 merit; store sets the rest.</summary>
    static Servers.Player Owner(Action<Servers.Player> store, params int[] shards)
    {
        Servers.Player p = Game.Enter();
        lock (Game.servers)
        {
            for (int i = 0; i < shards.Length; i += 2)
                Game.servers.Award(p, shards[i], shards[i + 1]);
            Game.servers.Award(p, -1, 20000);
            store?.Invoke(p);
        }
        Game.Reenter();
        return p;
    }

    static talrono.evderex.RoleInfo Stored(Servers.Player p, int key) { return p.data.rolelist.rolelist.Find(r => r.key == key); }

    /// <summary>Merged cards, all in the three teams.</summary>
    static void Merged(Servers.Player p)
    {
        foreach (talrono.evderex.RoleInfo r in p.data.rolelist.rolelist)
        {
            r.roleStar = 1;
            p.data.maoXianRoleKeys.Add(r.key);
            p.data.fightRolekeys.Add(r.key);
            p.data.defenceRoleKeys.Add(r.key);
        }
    }

    /// <summary>The login scene's PopWindow with its yes/no window.</summary>
    static GameObject SelectWindow()
    {
        if (PopWindow.self.selectWindow == null)
            Game.SelectWindow();
        return PopWindow.self.selectWindow;
    }

    [Fact]
    public void FusionSpendsTheShardsAndMakesTheCard()
    {
        Servers.Player p = Owner(null, 201, 70, 202, 5);
        Main m = MainScene();
        m.OpenRoleCultivate();
        Assert.True(HeadlessLoop.RunUntil(() => m.rc.ownCardTxt.text == "拥有卡牌:0", 10));
        PackElement_Card Card(int key) => m.rc.p.elements.Cast<PackElement_Card>().First(e => e.data == DataManager.myroles[key]);
        // too few shards: no merge button, and the server refuses a merge all the same
        Assert.False(Card(202).hechengBtn.activeSelf);
        MSGRole.reqHecheng(202);
        Assert.True(Card(201).hechengBtn.activeSelf);
        Card(201).heChengBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.rc.hechengWindow.gameObject.activeSelf, 10));
        Assert.Equal(1, DataManager.myroles[201].roleStar);
        var stored = Stored(p, 201);
        Assert.Equal((1, 40, 19000), (stored.roleStar, stored.suiPianCount, p.data.playerinfo.gongde));

        // advancement: the next star's shards (40 for a second star) and merit
        m.rc.ri.show(DataManager.myroles[201]);
        m.rc.ri.JinjieBtn();
        Assert.True(m.rc.ri.jinjieWindow.gameObject.activeSelf);
        Assert.True(HeadlessLoop.RunUntil(() => stored.roleStar == 2, 10));
        Assert.Equal((0, 14000), (stored.suiPianCount, p.data.playerinfo.gongde));
        Assert.Equal((-1, 5), (Stored(p, 202).roleStar, Stored(p, 202).suiPianCount));
    }

    [Fact]
    public void EquipmentSpendsThePartsAndAFullSetRaisesTheGrade()
    {
        Servers.Player p = Owner(s => Stored(s, 201).roleStar = 1, 201, 10, 2101, 2, 2102, 2, 2103, 2, 2104, 2, 2105, 2, 2106, 2);
        Main m = MainScene();
        RoleInfoPage page = m.rc.ri.ripage;
        m.rc.ri.show(DataManager.myroles[201]);
        for (int i = 1; i <= 6; i++)
        {
            page.openZhuangBei(i);
            Assert.True(page.zbpage.zbBtn.interactable);
            page.zbpage.onZBBtn();
        }
        Assert.True(page.shengpin.btn.interactable);
        page.shengpin.shengPinBtn();
        Assert.Equal(1, DataManager.myroles[201].pinjie);
        Assert.True(HeadlessLoop.RunUntil(() => Stored(p, 201).pinjie == 1, 10));
        Assert.Equal((false, 0, 19400), (Stored(p, 201).zhuangbeiState.Contains(true), p.data.zhuangbeiDataNv[0].numberList.Sum(), p.data.playerinfo.gongde));

        // the next grade's parts are not there: the window tells where to get them
        ListOf<PackElement_getEquip>(page.zbgetwindow.pack);
        page.openZhuangBei(1);
        Assert.Equal("当前拥有:  0/4", page.zbgetwindow.number.text);
        Assert.True(HeadlessLoop.RunUntil(() => page.zbgetwindow.pack.hasInit && ((PackElement_getEquip)page.zbgetwindow.pack.elements[0, 0]).des.text == "冒险地1关", 10));
    }

    [Fact]
    public void EquippedPartsCountInTheStatsTheCardEntersWith()
    {
        Owner(s => { Stored(s, 201).roleStar = 1; Stored(s, 201).zhuangbeiState.AddRange(new[] { true, true, true, true, true, true }); }, 201, 10);
        RoleInfo card = DataManager.myroles[201];
        var bare = new RoleInfo(201, card.lv, card.lvOverflowExp, card.roleStar, 0, card.pinjie);
        Assert.True(card.zhandouli > bare.zhandouli);
        Assert.True(card.blood > bare.blood);
    }

    /// <summary>A list window's pack: its item as the prefab gives it, a vertical scroll.</summary>
    void ListOf<T>(Pack pack) where T : PackElement
    {
        pack.gameObject.AddComponent<ScrollRect>().horizontal = false;
        pack.itemtemplate = ui.Make(typeof(T), pack.transform, typeof(T).Name).gameObject;
        pack.itemtemplate.AddComponent<Button>();
    }

    [Fact]
    public void SkinChangeAndSupportPartner()
    {
        Servers.Player p = Owner(s => { Stored(s, 201).roleStar = Stored(s, 202).roleStar = 1; Stored(s, 201).lv = 100; }, 201, 10, 202, 10, 401, 1);
        Main m = MainScene();
        RoleInteract ri = m.rc.ri;
        ListOf<PackElement_PiFu>(ri.pifuWindow.pack);
        ListOf<PackElement_xiezhan>(ri.xiezhanWindow.xiezhanpack);
        ri.xiezhanWindow.xiezhanpack.contextRef = ri.xiezhanWindow;

        // the bought skin (index 1) is worn
        ri.show(DataManager.myroles[201]);
        ri.openSelIMGBtn();
        Assert.True(HeadlessLoop.RunUntil(() => ri.pifuWindow.headtxt.text == "拥有皮肤：2/2", 10));
        ((PackElement_PiFu)ri.pifuWindow.pack.elements[0, 1]).OnPointerDown(null);
        Assert.Equal("cards1/linxi/1", DataManager.myroles[201].getIMGRes());
        Assert.True(HeadlessLoop.RunUntil(() => Stored(p, 201).selCardIndex == 1, 10));

        // the server refuses a skin not owned, and a partner below level 100 (which the client doesn't offer)
        MSGRole.reqChangePifuIndex(201, 2);
        ri.show(DataManager.myroles[202]);
        ri.btnXieZhan();
        Assert.Contains(PopWindow.self.txtwindows, t => t.gameObject.activeSelf && t.txt.text == "角色等级达到100级开放协战功能");
        Net2.sendMSG(talrono.evderex.eCommand.reqAddXieZhan, new talrono.evderex.TwoInt { v1 = 202, v2 = 201 });

        // a partner for a level-100 role
        ri.show(DataManager.myroles[201]);
        ri.btnXieZhan();
        Assert.True(HeadlessLoop.RunUntil(() => ri.xiezhanWindow.xiezhanpack.hasInit && ri.xiezhanWindow.xiezhanpack.elements[0, 0].data != null, 10));
        Player.Press(ri.xiezhanWindow.xiezhanpack.elements[0, 0].gameObject);
        Assert.True(DataManager.myroles[202].isInXieZhan);
        Assert.True(HeadlessLoop.RunUntil(() => Stored(p, 201).xieZhanRoleKey == 202, 10));
        Assert.Equal((1, -1), (Stored(p, 201).selCardIndex, Stored(p, 202).xieZhanRoleKey));
    }

    [Fact]
    public void GiftGivesItsExperienceAndALike()
    {
        Servers.Player p = Owner(s => Stored(s, 201).roleStar = 1, 201, 10, 301, 2);
        Main m = MainScene();
        RoleInteract ri = m.rc.ri;
        m.pack = Make<GiftPack>();
        ListOf<PackElement_pack>(m.pack.p);
        ri.show(DataManager.myroles[201]);
        ri.present();
        Assert.True(HeadlessLoop.RunUntil(() => m.pack.use.namet.text == "玫瑰", 10));
        m.pack.use.useBtn();
        // a rose, very liked: its 50 experience, the like kept as new until the likes are looked at
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.myroles[201].lvOverflowExp == 50, 10));
        Assert.Equal((50, 1), (Stored(p, 201).lvOverflowExp, p.data.pack.commoditys.Find(c => c.commodityKey == 301).number));
        Assert.Equal(new[] { 301 }, Stored(p, 201).unlokcLikeVeryiList);
        ri.ripage.shengji.btnShowLike();
        Assert.True(HeadlessLoop.RunUntil(() => Stored(p, 201).unlokcLikeVeryiList.Count == 0, 10));
        Assert.Equal(new[] { 301 }, Stored(p, 201).likeVeryList);
    }

    static Transform Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent, false);
        return go.transform;
    }

    [Fact]
    public void ChatScoreGivesExperienceAndSpendsEnergy()
    {
        Servers.Player p = Owner(s => Stored(s, 201).roleStar = 1, 201, 10);
        Main m = MainScene();
        RoleInteract ri = m.rc.ri;
        // the chat prefab: bubbles (image, text box "t", typing dots 1-3) and the three answers
        ChatWindow chat = ri.chatwindow;
        foreach (GameObject bubble in new[] { chat.leftItem, chat.rightItem })
        {
            bubble.AddComponent<Image>();
            Child(Child(bubble.transform, "t"), "txt").gameObject.AddComponent<Text>();
            foreach (string n in new[] { "1", "2", "3" })
                Child(bubble.transform, n);
        }
        foreach (string n in new[] { "1", "2", "3" })
        {
            Transform answer = Child(chat.sel, n);
            answer.gameObject.AddComponent<Image>();
            Child(answer, "txt").gameObject.AddComponent<Text>();
            answer.gameObject.SetActive(false);
        }

        ri.show(DataManager.myroles[201]);
        ri.roleChat();
        Assert.True(HeadlessLoop.RunUntil(() => m.popui.select.activeSelf, 10));
        Assert.Equal("林夕，周末有空吗？", m.popui.t1.text);
        m.popui.t1click();
        Assert.True(HeadlessLoop.RunUntil(() => chat.sel.Find("1").gameObject.activeSelf, 10));
        Assert.Equal("一起去看海吧。", chat.sel.Find("1").GetComponentInChildren<Text>().text);
        chat.selBtn(chat.sel.Find("1").gameObject);
        Assert.True(HeadlessLoop.RunUntil(() => chat.sel.Find("1").gameObject.activeSelf && chat.sel.Find("1").GetComponentInChildren<Text>().text == "我来准备吃的。", 10));
        chat.selBtn(chat.sel.Find("1").gameObject);
        // the chat ends by itself; its score 20 gives 20 x 10 experience (below level 40) for 1 energy: level 2 (150) and 50 over
        Assert.True(HeadlessLoop.RunUntil(() => ri.yuehuiEndEffectChat.activeSelf, 10));
        Assert.Equal((2, 50, 2, 50, 59, 59), (DataManager.myroles[201].lv, DataManager.myroles[201].lvOverflowExp, Stored(p, 201).lv, Stored(p, 201).lvOverflowExp, p.data.playerinfo.jingli, DataManager.playerinfo.jingli.value));
    }

    [Fact]
    public void DateSpendsTheEnergyAndItsEndGivesTheExperience()
    {
        // 12 energy: one two-hour date of 5 an hour, not a second
        Servers.Player p = Owner(s => { Merged(s); s.data.playerinfo.jingli = 12; }, 201, 40, 202, 40);
        Main m = MainScene();
        m.rc.ri.show(DataManager.myroles[201]);
        m.rc.ri.engagement();
        Assert.Equal("看电影:<color=#ff0000>2小时</color>", m.popui.t1.text);
        m.popui.t1click();
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.jingli.value == 2, 10));
        Assert.True(DataManager.myroles[201].isYueHui());

        // no energy for the next: the player is asked to buy some, and nothing is sent
        m.rc.ri.show(DataManager.myroles[202]);
        m.rc.ri.engagement();
        m.popui.t1click();
        Assert.True(HeadlessLoop.RunUntil(() => SelectWindow().activeSelf, 5));
        Assert.Equal("精力不足，是否购买", SelectWindow().transform.Find("img/des").GetComponent<Text>().text);
        MSGRole.sendDateTime(202, 3);   // which the server refuses all the same

        // the date is over: its card shows the end, and a click gives the date's experience
        lock (Game.servers)
            p.dateEnds[201] = DateTime.Now;
        Game.Reenter();
        m = MainScene();
        m.OpenRoleCultivate();
        Assert.True(HeadlessLoop.RunUntil(() => m.rc.ownCardTxt.text == "拥有卡牌:2", 10));
        var card = m.rc.p.elements.Cast<PackElement_Card>().First(e => e.data == DataManager.myroles[201]);
        Assert.True(card.yuehuiEndObj.activeSelf);
        card.OnPointerClick(null);
        Assert.True(HeadlessLoop.RunUntil(() => m.rc.ri.yuehuiEndEffectDate.activeSelf, 10));
        Assert.Equal((2, 150, 2, 150, -2), (DataManager.myroles[201].lv, DataManager.myroles[201].lvOverflowExp, Stored(p, 201).lv, Stored(p, 201).lvOverflowExp, Stored(p, 202).dateRemainSecond));
        Assert.Equal((2, -2), (p.data.playerinfo.jingli, Stored(p, 201).dateRemainSecond));
    }
}
