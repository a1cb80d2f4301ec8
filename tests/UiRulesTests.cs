/*
 * Tests game UI rules against the static game state: the toolbar's resource slots, buying stamina
 * with diamonds, the stage outcome lookup and the star rating animation. The helpers build bare
 * GameObjects and wire the child components each test reads. Each test calls player() first, which
 * replaces DataManager's config and player, so no values carry between tests. The purchase test
 * connects Net2 to a loopback TcpListener, pumps Net2.zhiboUpdate until the link is up, then reads
 * the header of the request the button sends.
 */
using System;
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static (DataManager, Net2, the headless frame loop), so tests that set it up
// must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[Collection("Net2")]
public class UiRulesTests
{
    /// <summary>
    /// Each call makes a new root GameObject with the given name and returns the component added to
    /// it.
    /// </summary>
    static T add<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static BarResItem barItem()
    {
        BarResItem item = add<BarResItem>("item");
        item.numbertxt = add<Text>("num");
        item.icon = add<Image>("icon");
        return item;
    }

    /// <summary>
    /// Config prices one purchase at 50 diamonds for 60 stamina, with a cap of 60.
    /// </summary>
    static PlayerInfo player(int tili, int zuanshi)
    {
        DataManager.gameconfig = new GameConfig() { maxTili = 60, buyTiliOnceZuanshi = 50, buyTiliOnceNumber = 60 };
        PlayerInfo p = DataManager.playerinfo = new PlayerInfo();
        p.tili.value = tili;
        p.zuanshi.value = zuanshi;
        return p;
    }

    [Fact]
    public void ToolbarShowsTheWindowsResourcesWithStaminaAgainstItsCap()
    {
        player(30, 500);
        Toolbar bar = add<Toolbar>("bar");
        bar.items = new[] { barItem(), barItem(), barItem() };
        bar.icons = new Sprite[10];
        bar.backBtn = add<Button>("back");
        bar.bg = new GameObject("bg");
        // Calling hideBack first means the last assertion checks the back button state that show()
        // leaves, not the default.
        bar.hideBack();
        RectTransform window = new GameObject("window").AddComponent<RectTransform>();

        // The tili slot shows value over the cap (30 and 60 give "30/60"), the none slot is hidden
        // and zuanshi shows its bare value.
        bar.show(window, ResValueType.tili, ResValueType.none, ResValueType.zuanshi);

        Assert.Same(window, bar.transform.parent);
        Assert.Equal("30/60", bar.items[0].numbertxt.text);
        Assert.False(bar.items[1].gameObject.activeSelf);
        Assert.Equal("500", bar.items[2].numbertxt.text);
        Assert.True(bar.backBtn.gameObject.activeSelf);
    }

    /// <summary>
    /// The select window gets a child "img" holding the Text "des", the path the low-diamond test
    /// reads.
    /// </summary>
    static ZuanshiSC shop()
    {
        PopWindow pop = add<PopWindow>("pop");
        pop.txtwindows = new PopTxt[0];
        pop.selectWindow = new GameObject("select");
        pop.selectWindow.SetActive(false);
        new GameObject("img").transform.SetParent(pop.selectWindow.transform, false);
        add<Text>("des").transform.SetParent(pop.selectWindow.transform.Find("img"), false);
        ZuanshiSC sc = add<ZuanshiSC>("sc");
        sc.zuanshiTxt = add<Text>("zuanshi");
        return sc;
    }

    [Fact]
    public void BuyingStaminaSpendsDiamondsAndSendsTheRequest()
    {
        PlayerInfo p = player(5, 120);
        ZuanshiSC sc = shop();
        // Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        waitConnect wc = Net2.linkToServer("127.0.0.1", ((IPEndPoint)l.LocalEndpoint).Port, 5);
        NetworkStream server = l.AcceptTcpClient().GetStream();
        // The connect state only changes while zhiboUpdate is pumped, so the loop calls it until
        // the link is up or the limit of 5 runs out.
        Assert.True(HeadlessLoop.RunUntil(() => { Net2.zhiboUpdate(); return wc.state == ConnectState.CONNECTED; }, 5));

        sc.buyTiliBtn();

        // The request header is 16 bytes, and the command id is a big-endian Int32 at offset 8.
        byte[] head = new byte[16];
        // A 5000 ms timeout makes a missing request fail the test instead of hanging it.
        server.ReadTimeout = 5000;
        server.ReadExactly(head, 0, 16);
        Assert.Equal((int)eCommand.reqBuytili, BinaryPrimitives.ReadInt32BigEndian(head.AsSpan(8)));
        // 120 minus 50 gives 70 diamonds, and 5 plus 60 gives 65 stamina.
        Assert.Equal((70, 65, "70"), (p.zuanshi.value, p.tili.value, sc.zuanshiTxt.text));
        // Net2 is static, so its link is closed here rather than left for later tests.
        Net2.closeLink();
        l.Stop();
    }

    [Fact]
    public void BuyingWithTooFewDiamondsChangesNothingAndOffersRecharge()
    {
        // 49 diamonds is one short of the 50 a purchase costs.
        PlayerInfo p = player(5, 49);
        ZuanshiSC sc = shop();

        sc.buyTiliBtn();

        Assert.Equal((49, 5), (p.zuanshi.value, p.tili.value));
        Assert.True(PopWindow.self.selectWindow.activeSelf);
        Assert.Equal("钻石不足，是否购买", PopWindow.self.selectWindow.transform.Find("img/des").GetComponent<Text>().text);
    }

    [Fact]
    public void ShoppingStageOutcomeFollowsTheItemsPlaceInTheStageList()
    {
        // The traced outcomes: 301, the first key, maps to 4; 302 maps to 2; 304, the last key,
        // maps to 0; and 999, which is absent, also maps to 0.
        int[] keys = { 301, 302, 303, 304 };
        Assert.Equal(4, UseCommodity.getTollgateTaskIndexByScore(UseCommodity.getTaskScore(keys, 301)));
        Assert.Equal(2, UseCommodity.getTollgateTaskIndexByScore(UseCommodity.getTaskScore(keys, 302)));
        Assert.Equal(0, UseCommodity.getTollgateTaskIndexByScore(UseCommodity.getTaskScore(keys, 304)));
        Assert.Equal(0, UseCommodity.getTollgateTaskIndexByScore(UseCommodity.getTaskScore(keys, 999)));
    }

    [Fact]
    public void RatingLightsItsStarsAndAFightWinLightsNone()
    {
        GameObject wanmei = new GameObject("wanmei");
        // The parent starts inactive, so the animation only starts once it is activated, after
        // starCount is set.
        wanmei.SetActive(false);
        GameObject animObj = new GameObject("anim");
        animObj.transform.SetParent(wanmei.transform, false);
        WanMeiScoreAnim anim = animObj.AddComponent<WanMeiScoreAnim>();
        anim.stars = new[] { new GameObject("s1"), new GameObject("s2"), new GameObject("s3"), new GameObject("s4") };
        Func<int> lit = () => Array.FindAll(anim.stars, s => s.activeSelf).Length;

        anim.starCount = 3;
        wanmei.SetActive(true);
        HeadlessLoop.RunFrames(60);
        Assert.Equal(3, lit());

        // The parent is toggled again without setting starCount, and this time no star should
        // light.
        wanmei.SetActive(false);
        wanmei.SetActive(true);
        HeadlessLoop.RunFrames(60);
        Assert.Equal(0, lit());
    }
}
