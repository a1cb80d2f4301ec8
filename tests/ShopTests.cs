/*
 * Drives the card draw, the shop, the bag and resource buying through the methods their buttons
 * call, against players kept in Game.servers. Each test enters a player. Some tests edit the
 * stored record under the servers lock and re-enter, so the client loads that record. The test
 * then rebuilds the scene with Scene(), calls a button method and polls HeadlessLoop.RunUntil
 * until the client's DataManager and the stored data agree. The static ui and Main.self are shared
 * by all tests. The xunit collection keeps these tests from running in parallel with the others in
 * "Net2".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The card draw, the shop, the bag and buying resources, each from the method its button calls (the main
// scene is an engine scene: the objects the job reads are built here as the scene gives them).
[Collection("Net2")]
public class ShopTests
{
    /// <summary>
    /// Stored takes this object's lock, so every read or write of a stored player goes through it.
    /// </summary>
    static readonly Servers servers = Game.servers;
    /// <summary>
    /// Scene() replaces this instance, and Make reads the static field, so a Make after Scene()
    /// builds into the new scene.
    /// </summary>
    static Scene ui = new Scene();

    /// <summary>A window as its prefab gives it (tests/Scene.cs).</summary>
    static T Make<T>(Transform parent = null) where T : Component { return ui.Make<T>(parent); }

    /// <summary>The parts of the main scene these jobs read: Main's bar, diamond screen, pop-ups and icons, and the select window.</summary>
    static Main Scene()
    {
        ui.Clear();
        // Every array field gets 12 parts. Made runs before a component is filled, so each Pack
        // already has a ScrollRect, with horizontal scrolling off, when its own fields are set.
        ui = new Scene { Length = n => 12, Made = c => { if (c is Pack) c.gameObject.AddComponent<ScrollRect>().horizontal = false; } };
        var go = new GameObject("Main");
        // Main is built inactive, so adding it does not run its Awake; its own start is not part
        // of these jobs.
        go.SetActive(false);
        ui.roots.Add(go);
        Main m = Main.self = go.AddComponent<Main>();
        m.bar = Make<Toolbar>();
        m.zuanshisc = Make<ZuanshiSC>();
        // A template made under a parent is made anew and opened. It is not stored as a root
        // window, so the later Make<PackElement_commodity> calls each get their own object.
        m.zuanshisc.scPack.itemtemplate = Make<PackElement_SC>(m.zuanshisc.transform).gameObject;
        Game.Go("nameimg", m.zuanshisc.scPack.itemtemplate.GetComponent<PackElement_SC>().cv.transform);
        m.popui = Make<PopUI>();
        // Roots are built closed; the pop-up window is opened here because the draw's messages are
        // shown through it.
        m.popui.gameObject.SetActive(true);
        m.commonIcon = Make<StaticIconRes>();
        Make<Music>().gameObject.SetActive(true);
        m.pack = Make<GiftPack>();
        m.pack.p.itemtemplate = Make<PackElement_pack>(m.pack.transform).gameObject;
        TaobaoCity tb = m.taobao = Make<TaobaoCity>();
        tb.tiantingPack.itemtemplate = Make<PackElement_commodity>(tb.transform).gameObject;
        tb.shenMiPack.itemtemplate = Make<PackElement_commodity>(tb.transform).gameObject;
        tb.pifuPack.itemtemplate = Make<PackElement_PiFuTB>(tb.transform).gameObject;
        // Fill leaves events empty and the buttons ungrouped, so the shop's two tabs are put in
        // one group and given their listeners here.
        tb.pifubtn.group = tb.tqbtn.group;
        tb.tqbtn.onSelect.AddListener(tb.tqBtn);
        tb.tqbtn.unSelect.AddListener(tb.tqBtnClose);
        tb.pifubtn.onSelect.AddListener(tb.btnPifuOpen);
        tb.pifubtn.unSelect.AddListener(tb.btnPifuClose);
        m.ck = Make<ChouKa>();
        Make<RenwuWindow>().listenRenwuInfo();   // as Main.Start does: a draw can finish an achievement
        Game.SelectWindow();
        return m;
    }

    /// <summary>
    /// Runs read while holding the servers lock. Callers also pass assignments
    /// (`p.data.playerinfo.zuanshi = 300`) or blocks that return a value, so Func&lt;T&gt; serves
    /// for writes too.
    /// </summary>
    static T Stored<T>(Func<T> read)
    {
        lock (servers)
            return read();
    }

    /// <summary>Items in the pack and shards on the roles: the client's and the stored player's.</summary>
    static int Owned() { return DataManager.mypack.Values.Sum(d => d.commodityNumber) + DataManager.myroles.Values.Sum(r => r.suipianCount); }
    /// <summary>
    /// Counts items in the stored pack plus shards on the stored roles, the same measure as the
    /// client-side overload, so the two can be compared for equality.
    /// </summary>
    static int Owned(Servers.Player p) { return Stored(() => p.data.pack.commoditys.Sum(c => c.number) + p.data.rolelist.rolelist.Sum(r => r.suiPianCount)); }

    /// <summary>
    /// Returns null while the select window is hidden, else its question text; tests poll until it
    /// equals the prompt they expect.
    /// </summary>
    static string Asked() { return PopWindow.self.selectWindow.activeSelf ? PopWindow.self.selectWindow.transform.Find("img/des").GetComponent<Text>().text : null; }

    [Fact]
    public void CardDrawFreeThenTen()
    {
        Servers.Player p = Game.Enter();
        ChouKa ck = Scene().ck;
        ck.show(false);
        // A new player's first single draw is free, and the button shows that as coloured text.
        Assert.Equal("<color=#00FFCAFF>免费</color>", ck.mainFeiTimetxt.text);
        ck.buyOnce();
        // Waits for the stored player to own something and for the client's count to match it.
        Assert.True(HeadlessLoop.RunUntil(() => Owned(p) > 0 && Owned() == Owned(p), 10));

        Stored(() => p.data.playerinfo.zuanshi = 300);
        Game.Reenter();
        // The free draw starts a wait of about four hours: 4 * 3600 = 14400 seconds, and the range
        // 14370..14400 allows 30 seconds of elapsed time.
        Assert.InRange(DataManager.ChouKaRemainSecond, 4 * 3600 - 30, 4 * 3600);
        int before = Owned();
        Assert.Equal(Owned(p), before);
        ck = Scene().ck;
        ck.show(false);
        Assert.EndsWith("后免费", ck.mainFeiTimetxt.text);
        ck.buyTence();
        // A ten-draw adds at least ten owned items on top of before; the 300 diamonds set above
        // are all spent, as the zero balances below check.
        Assert.True(HeadlessLoop.RunUntil(() => Owned(p) >= before + 10 && Owned() == Owned(p), 10));
        Assert.Equal(0, DataManager.playerinfo.zuanshi.value);
        Assert.Equal("(1/4)", ck.tenTimesShow.text);
        Assert.Equal(0, Stored(() => p.data.playerinfo.zuanshi));
        Assert.Equal(1, Stored(() => p.data.tenceTimes));
    }

    [Fact]
    public void DrawWithTooFewDiamondsChangesNothingAndOffersARecharge()
    {
        Servers.Player p = Game.Enter();
        Main m = Scene();
        m.ck.show(false);
        m.ck.buyOnce();
        // The first draw is free and must land before the second, which has no diamonds to pay
        // with.
        Assert.True(HeadlessLoop.RunUntil(() => Owned() > 0, 10));
        int owned = Owned();
        m.ck.buyOnce();
        Assert.True(HeadlessLoop.RunUntil(() => Asked() == "钻石不足，是否购买", 5));
        Player.Press(PopWindow.self.selectWindow.transform.Find("ok").gameObject);
        // Pressing OK on the prompt opens the diamond screen on its recharge page.
        Assert.True(HeadlessLoop.RunUntil(() => m.zuanshisc.gameObject.activeSelf && m.zuanshisc.czPage.activeSelf, 5));
        Assert.Equal("(0/40)", m.ck.oneTimesShow.text);
        // The refused draw leaves the stored items and the stored single-draw count unchanged.
        Assert.Equal(owned, Owned(p));
        Assert.Equal(0, Stored(() => p.data.onceTimes));
    }

    [Fact]
    public void ShopListsRefreshesAndSells()
    {
        Servers.Player p = Game.Enter();
        Stored(() => { p.data.playerinfo.gongde = 1000; return p.data.playerinfo.zuanshi = 10; });
        Game.Reenter();
        TaobaoCity tb = Scene().taobao;
        tb.show(null, TaobaoCity.showtype.yunying);
        Assert.True(HeadlessLoop.RunUntil(() => tb.tiantingPack.hasInit && tb.buyinfo.buyNumber == 1, 10));
        // The client's commodity list must hold the stored offers' keys in the same order.
        Assert.Equal(Stored(() => p.offers.ToArray()), DataManager.commodityListTQ.Select(c => c.key).ToArray());
        Assert.Equal("免费", tb.refreshUseZuanshi.text);
        commodityConfig first = DataManager.commodityListTQ[0];
        Assert.Equal(first.name, tb.showinfo.name.text);
        tb.btnBuy();
        // Buying the first commodity costs its priceIn in gongde: from 1000 down to 1000 - priceIn
        // on both sides.
        Assert.True(HeadlessLoop.RunUntil(() => Stored(() => p.data.playerinfo.gongde) == 1000 - first.priceIn, 5));
        Assert.Equal(1000 - first.priceIn, DataManager.playerinfo.gongde.value);
        tb.show(null, TaobaoCity.showtype.renwu);
        Assert.True(HeadlessLoop.RunUntil(() => tb.showinfo.name.text == "雨伞", 5));
        tb.show(null, TaobaoCity.showtype.gift);

        tb.refreshTQbtn();
        Assert.True(HeadlessLoop.RunUntil(() => tb.refreshUseZuanshi.text == "4", 5));
        Assert.Equal("换一批(1/40)", tb.refreshTimes.text);
        Assert.Equal(8, DataManager.playerinfo.zuanshi.value);
        // After re-entry the balance and the bought item come from the stored record, so both must
        // have been saved.
        Game.Reenter();
        Assert.Equal(8, DataManager.playerinfo.zuanshi.value);
        Assert.Equal(1, DataManager.mypack[first.key].commodityNumber);
    }

    [Fact]
    public void BagShowsGiftsTaskItemsAndLikesAndSells()
    {
        Servers.Player p = Game.Enter();
        // Gives 3 of item 301 and 1 of item 303; the lambda returns 0 only to fit Stored's
        // Func<T>.
        Stored(() => { servers.Award(p, 301, 3); servers.Award(p, 303, 1); return 0; });
        Game.Reenter();
        GiftPack gp = Scene().pack;
        gp.show(40, (c, n) => { });
        Assert.True(HeadlessLoop.RunUntil(() => gp.p.hasInit && gp.use.namet.text == "玫瑰", 5));
        Assert.Equal("x3", gp.use.numbert.text);
        gp.showSuipian();
        Assert.True(HeadlessLoop.RunUntil(() => gp.use.namet.text == "雨伞", 5));
        gp.showLike(new List<commodityConfig> { commodityConfigLoader.GetConfig(302) });
        Assert.True(HeadlessLoop.RunUntil(() => gp.use.namet.text == "巧克力" && gp.use.numbert.text == "x1", 5));

        // Sells 2 of the 3 roses straight through the message. The stored gongde is then 20, and
        // re-entry shows 1 rose left.
        MyPackMSG.sendSell(301, 2);
        Assert.True(HeadlessLoop.RunUntil(() => Stored(() => p.data.playerinfo.gongde) == 20, 5));
        Game.Reenter();
        Assert.Equal(1, DataManager.mypack[301].commodityNumber);
        Assert.Equal(20, DataManager.playerinfo.gongde.value);
    }

    [Fact]
    public void BuyingResourcesSyncsStaminaAndEnergyAndRefusesWithoutDiamonds()
    {
        Servers.Player p = Game.Enter();
        Stored(() => p.data.playerinfo.zuanshi = 150);
        Game.Reenter();
        Main m = Scene();
        m.bar.items[0].onbtn();
        ZuanshiSC zs = m.zuanshisc;
        Assert.True(zs.scPage.activeSelf);
        Stored(() => p.data.playerinfo.tili += 5);
        zs.buyTiliBtn();
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.tili.value == 125, 5));
        zs.buyGongdeBtn();
        Assert.True(HeadlessLoop.RunUntil(() => Stored(() => p.data.playerinfo.gongde) == 10000, 5));
        Stored(() => p.data.playerinfo.jingli -= 1);
        zs.buyJingliBtn();
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.jingli.value == 119, 5));
        // The three purchases used all 150 diamonds. The challenge-ticket buy below is refused
        // with the recharge prompt, and the ticket counts stay at 5 on both sides.
        Assert.Equal("0", zs.zuanshiTxt.text);
        zs.buyTiaoZhanQuanBtn();
        Assert.True(HeadlessLoop.RunUntil(() => Asked() == "钻石不足，是否购买", 5));
        Assert.Equal(5, DataManager.playerinfo.tiaozhanjuan.value);
        Assert.Equal(5, Stored(() => p.data.playerinfo.tiaoZhanJuan));
        Assert.Equal(0, Stored(() => p.data.playerinfo.zuanshi));
    }

    [Fact]
    public void SkinBoughtInTheShopIsTheRolesAfterReentry()
    {
        Servers.Player p = Game.Enter();
        Stored(() =>
        {
            servers.Award(p, 201, 10);
            p.data.rolelist.rolelist[0].roleStar = 0;
            p.data.rolelist.rolelist[0].lv = 10;
            // Role 201 at level 10 with 150 diamonds; the skin bought below costs 100, leaving 50.
            return p.data.playerinfo.zuanshi = 150;
        });
        Game.Reenter();
        TaobaoCity tb = Scene().taobao;
        tb.showPifu(null, DataManager.myroles[201]);
        Assert.True(HeadlessLoop.RunUntil(() => tb.selpifu != null && tb.showinfo.name.text == "林夕·夏装", 5));
        tb.btnBuy();
        Assert.True(HeadlessLoop.RunUntil(() => Stored(() => p.data.playerinfo.zuanshi) == 50, 5));
        Assert.Equal(50, DataManager.playerinfo.zuanshi.value);
        Game.Reenter();
        Assert.Contains(1, DataManager.myroles[201].ownPifuIndexList);
    }

    [Fact]
    public void CurrencyPackKeepsTheDaysLimit()
    {
        Servers.Player p = Game.Enter();
        Stored(() => p.data.playerinfo.zuanshi = 100);
        Game.Reenter();
        ZuanshiSC zs = Scene().zuanshisc;
        zs.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => zs.scPack.hasInit && zs.scPack.elements[0, 0].data != null, 5));
        var e = (PackElement_SC)zs.scPack.elements[0, 0];
        Assert.Equal("体力包", e.namet.text);
        e.onCLickBtn();
        Assert.Equal("今日限购2/3次", e.numbelimit.text);
        Assert.Equal(90, DataManager.playerinfo.tili.value);
        Assert.True(HeadlessLoop.RunUntil(() => Stored(() => p.data.playerinfo.tili) == 90, 5));
        Assert.Equal(80, Stored(() => p.data.playerinfo.zuanshi));
        Game.Reenter();
        Assert.Equal(2, FuFeiMSG.getHasBuyTimes(601));
        Assert.Equal(80, DataManager.playerinfo.zuanshi.value);
    }
}
