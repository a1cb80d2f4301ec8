using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main page after init (issue 10): Main.Start with the Lua it loads, the notices and the mail, the gift code.
// The main scene is an engine scene: each test builds the objects these jobs read, as the scene gives them.
[Collection("Net2")]
public class MainPageTests
{
    static GameObject Go(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component { return Go(name, parent, active).AddComponent<T>(); }

    /// <summary>A list as the scene has it: a scroll view with its content and an inactive row template.</summary>
    static Pack List<E>(string name, Transform parent, System.Action<E> row) where E : PackElement
    {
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
        GameObject root = Go("Main", null, false);
        root.AddComponent<Canvas>();
        Main m = root.AddComponent<Main>();
        Go("waitInit", root.transform);
        Go("TEST", root.transform, false);
        root.AddComponent<LuaBehaviour>().BindLuaFile = "logic/main";
        m.zhandoulitxt = Add<Text>("zhandouli", root.transform);
        m.bar = Add<Toolbar>("bar", root.transform);
        m.rolespine = Add<SkeletonGraphic>("role", root.transform);
        Music music = Add<Music>("Music", root.transform, false);
        music.audioloop = music.gameObject.AddComponent<AudioSource>();
        music.audioonce = music.gameObject.AddComponent<AudioSource>();
        music.gameObject.SetActive(true);
        m.ck = Add<ChouKa>("chouka", root.transform, false);
        m.rc = Add<RoleCultivate>("rc", root.transform, false);
        m.pack = Add<GiftPack>("pack", root.transform, false);
        m.popui = Add<PopUI>("PopUI", root.transform);
        m.popui.huoqutishi = Add<HuoquWupinTishi>("huoqutishi", m.popui.transform, false);
        m.popui.huoqutishi.cv = new CommodityView[3];
        for (int i = 0; i < 3; i++)
        {
            CommodityView cv = m.popui.huoqutishi.cv[i] = Add<CommodityView>("cv" + i, m.popui.huoqutishi.transform);
            cv.number = Add<Text>("number", cv.transform);
            cv.name = Add<Text>("name", cv.transform);
        }

        MainPageView v = m.mainpage = Add<MainPageView>("mainpage", root.transform);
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
        g.youjianPack = List<PackElement_XiaoXi>("youjian", g.transform, e =>
        {
            e.rect = (RectTransform)e.transform;
            e.des = Add<Text>("des", e.transform);
            e.timedes = Add<Text>("time", e.transform);
            e.lingquBtn = Add<Button>("lingqu", e.transform);
            e.lingquBtnIMG = e.lingquBtn.gameObject.AddComponent<Image>();
        });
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
        return Main.self.gonggao.youjianPack.elements.Cast<PackElement_XiaoXi>().Where(e => e.data != null).ToArray();
    }

    static string Shown()
    {
        return GameObject.Find("okWindow/img/des")?.GetComponent<Text>().text;
    }

    [Fact]
    public void MainPageStartsWithMailAndNotices()
    {
        Servers.Player p = Game.Enter();
        Main m = BuildMain();
        Assert.True(HeadlessLoop.RunUntil(() => m.transform.Find("waitInit") == null && m.mainpage.qiandao.gameObject.activeSelf && Mails().Length == 1, 10));
        Assert.Equal(p.data.playerinfo.name, m.mainpage.nametxt.text);
        Assert.Equal("60/60", m.mainpage.tili.text);
        Assert.Contains("欢迎", Mails()[0].des.text);
        Assert.True(m.mainpage.XXHD.enabled);
        Assert.Equal("开服公告", m.gonggao.gongGaoPack.elements[0, 0].GetComponent<PackElement_GongGao>().title.text);
        // the timed gift on offer, from logic/timedHuoDong's tryShowLibao
        Assert.True(HeadlessLoop.RunUntil(() => Shown() == "限时礼包:新手限时礼包 60钻石 剩余1440分钟", 10));
    }
}
