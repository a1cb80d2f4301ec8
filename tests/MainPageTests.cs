/*
 * Tests the main page after login. Each test enters as a new guest through Game.Enter, then builds
 * by hand the Main object tree with the fields that Main.Start, its Lua file, the mail and the
 * gift code read. Activating the tree runs Start. HeadlessLoop is then polled until the server's
 * mail and notices have arrived. Mails and Shown read what the page displays, Seen waits for a
 * given OK-window text and presses OK, and Redeem drives the gift-code box.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// The main page after init (issue 10): Main.Start with the Lua it loads, the notices and the mail, the gift code.
// The main scene is an engine scene: each test builds the objects these jobs read, as the scene gives them.
[Collection("Net2")]
public class MainPageTests
{
    /// <summary>A list as the scene has it: a scroll view with its content and an inactive row template.</summary>
    static Pack List<E>(string name, Transform parent, System.Action<E> row) where E : PackElement
    {
        // Builds one list: a Pack with a ScrollRect, a content child and an inactive row template
        // whose fields the row callback fills before the list uses it.
        Pack p = Add<Pack>(name, parent);
        p.gameObject.AddComponent<ScrollRect>();
        p.templateResPath = string.Empty;
        p.content = Go("content", p.transform).GetComponent<RectTransform>();
        p.itemtemplate = Go("item", p.transform, false);
        row(p.itemtemplate.AddComponent<E>());
        return p;
    }

    /// <summary>The main scene's Main with the parts Main.Start, the mail and the gift code read; Start runs when it is activated.</summary>
    static Main BuildMain()
    {
        // The root stays inactive while its fields are set; activating it at the end is what runs
        // Main.Start.
        GameObject root = Go("Main", null, false);
        root.AddComponent<Canvas>();
        Main m = root.AddComponent<Main>();
        // Start waits until this child is gone (as Start in this class checks), so its removal
        // marks the end of Main's init.
        Go("waitInit", root.transform);
        Go("TEST", root.transform, false);
        root.AddComponent<LuaBehaviour>().BindLuaFile = "logic/main";
        m.zhandoulitxt = Add<Text>("zhandouli", root.transform);
        m.bar = Add<Toolbar>("bar", root.transform);
        m.rolespine = Add<SkeletonGraphic>("role", root.transform);
        // Music is built inactive and activated only after both AudioSources exist, so its
        // start-up code finds them when it first runs.
        Music music = Add<Music>("Music", root.transform, false);
        music.audioloop = music.gameObject.AddComponent<AudioSource>();
        music.audioonce = music.gameObject.AddComponent<AudioSource>();
        music.gameObject.SetActive(true);
        m.ck = Add<ChouKa>("chouka", root.transform, false);
        m.rc = Add<RoleCultivate>("rc", root.transform, false);
        m.pack = Add<GiftPack>("pack", root.transform, false);
        m.popui = Add<PopUI>("PopUI", root.transform);
        m.popui.huoqutishi = Add<HuoquWupinTishi>("huoqutishi", m.popui.transform, false);
        // The popup for gained items holds three item views, each with its number, name, type
        // image and icon.
        m.popui.huoqutishi.cv = new CommodityView[3];
        for (int i = 0; i < 3; i++)
        {
            CommodityView cv = m.popui.huoqutishi.cv[i] = Add<CommodityView>("cv" + i, m.popui.huoqutishi.transform);
            cv.number = Add<Text>("number", cv.transform);
            cv.name = Add<Text>("name", cv.transform);
            cv.typeimg = Add<Image>("type", cv.transform);
            cv.icon = Add<Image>("icon", cv.transform);
        }

        MainPageView v = m.mainpage = Add<MainPageView>("mainpage", root.transform);
        // The fields are set by name through reflection; if a name does not match a public field,
        // GetField returns null and SetValue throws.
        foreach (string t in new[] { "nametxt", "zuanshi", "gongde", "tili", "jingli" })
            typeof(MainPageView).GetField(t).SetValue(v, Add<Text>(t, v.transform));
        foreach (string t in new[] { "roleIcon", "vipIMG", "maoxianHD", "renwuHD", "chouKaHD", "YCHD", "QDHD", "XXHD", "HuoDongHD" })
            typeof(MainPageView).GetField(t).SetValue(v, Add<Image>(t, v.transform));
        v.nvpuLight = Go("nvpuLight", v.transform);
        v.duiHuanInput = Add<InputField>("input", Go("bg", Go("duihuan", v.transform, false).transform).transform);
        v.renwu = Add<RenwuWindow>("renwu", v.transform, false);
        QianDaoWindow q = v.qiandao = Add<QianDaoWindow>("qiandao", v.transform, false);
        q.datetxt = Add<Text>("date", q.transform);
        q.qiandaoDays = Add<Text>("days", q.transform);
        q.dayPersent9 = Add<Image>("p9", q.transform);
        q.dayPersent18 = Add<Image>("p18", q.transform);
        q.qiandaobtn = Add<Button>("qiandaobtn", q.transform);
        q.qiandaobtnEff = Go("eff", q.transform);
        // The sign-in window gets no day items and exactly three chest buttons.
        q.items = new QianDaoItem[0];
        q.baoXiangBtns = new BaoXiangBtn[3];
        for (int i = 0; i < 3; i++)
        {
            BaoXiangBtn b = q.baoXiangBtns[i] = Add<BaoXiangBtn>("baoxiang" + i, q.transform);
            b.baoxiangimg = b.gameObject.AddComponent<Image>();
            b.baoxiangAnim = b.gameObject.AddComponent<Animator>();
            b.btn = b.gameObject.AddComponent<Button>();
            b.lingquEff = Go("eff", b.transform);
            b.canLingquEff = Go("can", b.transform);
        }

        GongaoXiaoxi g = m.gonggao = Add<GongaoXiaoxi>("gonggao", root.transform, false);
        g.lingquEff = Add<EffectObj>("lingquEff", g.transform);
        g.clearBtn = Go("clear", g.transform);
        g.lingquBtn = Go("lingquAll", g.transform);
        g.btnGroup = Add<SingleSelectBtnGroup>("tabs", g.transform);
        g.btnGroup.selectBtns = new SingleSelectBtn[2];
        for (int i = 0; i < 2; i++)
        {
            SingleSelectBtn b = g.btnGroup.selectBtns[i] = Add<SingleSelectBtn>("tab" + i, g.btnGroup.transform);
            b.group = g.btnGroup;
            b.viewimg = b.gameObject.AddComponent<Image>();
            b.onSelect = new UnityEngine.Events.UnityEvent();
            b.unSelect = new UnityEngine.Events.UnityEvent();
        }
        // Tab 0 shows and hides the notices, tab 1 the mail, through the group's listeners.
        g.btnGroup.selectBtns[0].onSelect.AddListener(g.selGongGao);
        g.btnGroup.selectBtns[0].unSelect.AddListener(g.unSelGongGao);
        g.btnGroup.selectBtns[1].onSelect.AddListener(g.selXiaoXi);
        g.btnGroup.selectBtns[1].unSelect.AddListener(g.unSelXiaoXi);
        // Mail rows need a description, a time and a claim button with its image; Mail and Mails
        // read these.
        g.youjianPack = List<PackElement_XiaoXi>("youjian", g.transform, e =>
        {
            e.rect = (RectTransform)e.transform;
            e.des = Add<Text>("des", e.transform);
            e.timedes = Add<Text>("time", e.transform);
            e.lingquBtn = Add<Button>("lingqu", e.transform);
            e.lingquBtnIMG = e.lingquBtn.gameObject.AddComponent<Image>();
        });
        // Notice rows need a title, a description and an image; the first test reads the title of
        // row (0, 0).
        g.gongGaoPack = List<PackElement_GongGao>("gonggao", g.transform, e =>
        {
            e.title = Add<Text>("title", e.transform);
            e.des = Add<Text>("des", e.transform);
            e.img = Add<Image>("img", e.transform);
        });
        root.SetActive(true);
        return m;
    }

    static PackElement_XiaoXi[] Mails()
    {
        // The pack has no elements until the list is built; rows whose data is null are skipped.
        PackElement[,] rows = Main.self.gonggao.youjianPack.elements;
        return rows == null ? new PackElement_XiaoXi[0] : rows.Cast<PackElement_XiaoXi>().Where(e => e.data != null).ToArray();
    }

    static string Shown()
    {
        // Returns null when no OK window is open.
        return GameObject.Find("okWindow/img/des")?.GetComponent<Text>().text;
    }

    /// <summary>The OK window shows the text; the player closes it.</summary>
    static void Seen(string text)
    {
        Assert.True(HeadlessLoop.RunUntil(() => Shown() == text, 10));
        Game.Do("press ok");
    }

    /// <summary>A player enters and the main page starts, up to the timed gift it shows.</summary>
    static Servers.Player Start(out Main m)
    {
        Servers.Player p = Game.Enter();
        Main main = m = BuildMain();
        // Waits until init has removed waitInit and exactly one mail, the welcome mail, is listed.
        Assert.True(HeadlessLoop.RunUntil(() => main.transform.Find("waitInit") == null && Mails().Length == 1, 10));
        // A new player is first shown the timed gift of 60 diamonds with 1440 minutes left, and
        // the OK press closes it.
        Seen("限时礼包:新手限时礼包 60钻石 剩余1440分钟");
        return p;
    }

    static void Redeem(Main m, string code)
    {
        // Opens the redeem box, types the code and submits it, as the player's buttons do.
        m.mainpage.DuiHuanMaOpenBtn();
        m.mainpage.duiHuanInput.text = code;
        m.mainpage.DuiHuanMaBtn();
    }

    static PackElement_XiaoXi Mail(string name)
    {
        // First throws if no mail starts with the name, which fails the test.
        return Mails().First(e => e.des.text.StartsWith(name));
    }

    [Fact]
    public void MainPageStartsWithMailAndNotices()
    {
        Servers.Player p = Start(out Main m);
        Assert.True(m.mainpage.qiandao.gameObject.activeSelf);   // not signed in today
        Assert.Equal(p.data.playerinfo.name, m.mainpage.nametxt.text);
        // A new player's stamina is full at 60 of 60.
        Assert.Equal("60/60", m.mainpage.tili.text);
        Assert.Contains("欢迎", Mails()[0].des.text);
        Assert.True(m.mainpage.XXHD.enabled);
        Assert.Equal("开服公告", m.gonggao.gongGaoPack.elements[0, 0].GetComponent<PackElement_GongGao>().title.text);
        Assert.Equal(1, DataManager.libao.lingquAwardKey);   // the timed gift on offer, kept by logic/timedHuoDong
        Assert.Equal(60, DataManager.libao.allcastZuanshi);
    }

    [Fact]
    public void GiftCodeLandsInTheMailboxAndItsClaimAddsTheAward()
    {
        Servers.Player p = Start(out Main m);
        int zuanshi = DataManager.playerinfo.zuanshi.value;
        // "abc" is refused as badly formed, "123" as unknown, and "20180511" is accepted and sends
        // a second mail.
        Redeem(m, "abc");
        Seen("格式错误");
        Redeem(m, "123");
        Seen("错误:兑换码不存在");
        Redeem(m, "20180511");
        Seen("兑换成功请在邮箱查看");
        Assert.True(HeadlessLoop.RunUntil(() => Mails().Length == 2, 10));
        m.mainpage.openGongGaoBtn();
        Mail("兑换码奖励").lingQuBtn();
        // Waits until the client has left the claiming state and the server's stored diamonds have
        // grown by 100.
        Assert.True(HeadlessLoop.RunUntil(() => !m.gonggao.isLingquState && p.data.playerinfo.zuanshi == zuanshi + 100, 10));
        Assert.Equal(zuanshi + 100, DataManager.playerinfo.zuanshi.value);
        // A claimed mail keeps its row but its claim button is disabled.
        Assert.False(Mail("兑换码奖励").lingquBtn.interactable);
        // The same code a second time is refused as already used.
        Redeem(m, "20180511");
        Seen("错误:兑换码已使用");
    }

    [Fact]
    public void ClaimingAVipMailThenDeletingLeavesTheListTheServerAnswers()
    {
        Servers.Player p = Start(out Main m);
        // This code's mail gives VIP: once claimed, the VIP key is 2 with 30 days left.
        Redeem(m, "20180512");
        Seen("兑换成功请在邮箱查看");
        m.mainpage.openGongGaoBtn();
        Assert.True(HeadlessLoop.RunUntil(() => Mails().Length == 2, 10));
        Mail("兑换码奖励").lingQuBtn();
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.vipInfo.vipkey == 2 && !m.gonggao.isLingquState, 10));
        Assert.Equal(30, DataManager.vipInfo.remainDays);
        // After deletion only the welcome mail remains, both in the list and in the server's
        // stored mail, so the claimed mail is the one removed.
        m.gonggao.clearAll();
        Assert.True(HeadlessLoop.RunUntil(() => Mails().Length == 1, 10));
        Assert.Equal("欢迎", Mails()[0].getData<XiaoXi>().itemData.name);
        Assert.Equal(new[] { "欢迎" }, p.mail.Select(x => x.name));
    }
}
