/*
 * Drives the event window, sharing, recharge and VIP, the live room and error reporting through
 * the same methods their buttons call, then checks the client's DataManager against the server's
 * record of the player (p.data). Each test starts with Game.Enter. Tests that need the main page
 * then call MainScene before OpenEvents or RechargeRow, because those read Main.self and its
 * panels. The static tishi is shared state: MainScene overwrites it on every call, and the
 * off-hours stamina test reads it. The xUnit collection keeps these tests from running in parallel
 * with others in "Net2", which matters because they share servers, Main.self and the room files.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using talrono.evderex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

// Events, share, recharge and VIP, the live room and error reporting, each from the method its button or
// calling window calls, on the main scene's objects that the job reads (the engine scenes are not written).
[Collection("Net2")]
public class EventTests
{
    /// <summary>
    /// Cached from Game; used to fake paid orders (Paid), to advance server days (DayPassed) and to
    /// reach the login and game ports.
    /// </summary>
    static readonly Servers servers = Game.servers;
    /// <summary>
    /// The award popup of the latest MainScene call; the off-hours claim reads its first row's
    /// count.
    /// </summary>
    static HuoquWupinTishi tishi;

    /// <summary>
    /// The main scene's objects these jobs read: Main (its Start, which sets Main.self and closes the wait
    /// window, waits on the whole scene, so both are done here as Start does them), the award popup, the main page's event mark, the pack, the
    /// diamond screen with its privilege panel.
    /// </summary>
    static void MainScene()
    {
        GameObject root = Go("Main", null, false);
        // Main.self is assigned here rather than left to Start, since the popup, pack and diamond
        // screen are reached through it.
        Main main = Main.self = root.AddComponent<Main>();
        PopWindow.hideWaitWindow();
        main.popui = root.AddComponent<PopUI>();
        main.popui.huoqutishi = tishi = Go("huoqutishi", null, false).AddComponent<HuoquWupinTishi>();
        // Three award rows; a claim that grants nothing still fills row 0, with "x0".
        tishi.cv = new CommodityView[3];
        for (int i = 0; i < 3; i++)
        {
            CommodityView cv = tishi.cv[i] = Add<CommodityView>("cv" + i, tishi.transform);
            cv.typeimg = Add<Image>("type", cv.transform);
            cv.icon = Add<Image>("icon", cv.transform);
            cv.number = Add<Text>("number", cv.transform);
            // The name text sits under a "namebg" child, unlike the other row fields, which hang
            // directly off the row.
            cv.name = Add<Text>("name", Go("namebg", cv.transform).transform);
        }
        main.mainpage = root.AddComponent<MainPageView>();
        main.mainpage.HuoDongHD = Add<Image>("HuoDongHD", root.transform);
        main.pack = root.AddComponent<GiftPack>();
        main.zuanshisc = root.AddComponent<ZuanshiSC>();
        main.zuanshisc.zuanshiTxt = Add<Text>("zuanshi", root.transform);
        // The privilege panel; its name and privilege texts are filled when a VIP recharge row is
        // clicked.
        TeQuanWindow tq = main.zuanshisc.tequan = Go("tequan", null, false).AddComponent<TeQuanWindow>();
        tq.namet = Add<Text>("name", tq.transform);
        tq.privileget = Add<Text>("privilege", tq.transform);
    }

    /// <summary>
    /// Yields null when no object exists at the path, so RunUntil predicates can poll before a
    /// window opens; "okWindow/img/des" is the OK window's message text.
    /// </summary>
    static string Shown(string path) { return GameObject.Find(path)?.GetComponent<Text>().text; }

    /// <summary>MainPageView.loadHD loads the huod scene; the scene gives the event window, built here.</summary>
    static HuoDongWindow OpenEvents()
    {
        // loadHD is a coroutine, so it needs a MonoBehaviour host; FuncTask.self runs it while
        // HeadlessLoop advances frames.
        FuncTask.self.StartCoroutine(Main.self.mainpage.loadHD());
        // GetSceneByName gives an invalid scene, whose name isn't "huod", until the scene is
        // loaded.
        Assert.True(HeadlessLoop.RunUntil(() => SceneManager.GetSceneByName("huod").name == "huod", 10));
        GameObject cv = Go("huodCV", null, false);
        cv.AddComponent<Canvas>();
        HuoDongWindow w = Add<HuoDongWindow>("HuoDongWindow", cv.transform);
        w.img = Add<Image>("img", w.transform);
        w.lingquBtn = Add<Button>("lingquBtn", w.transform);
        // Wired as the scene wires it, so Game.Do("press lingquBtn") reaches btnLingqu.
        w.lingquBtn.onClick.AddListener(w.btnLingqu);
        Add<Image>("gg", w.transform);
        ScrollStopWisePos s = Add<ScrollStopWisePos>("scroll", w.transform);
        ((RectTransform)s.transform).sizeDelta = new Vector2(414f, 200f);
        s.content = (RectTransform)Go("content", s.transform).transform;
        Transform bg = Go("bg", w.transform).transform;
        for (int i = 1; i <= 3; i++)
        {
            // buy1..buy3 map to pack slots 0..2: pressing buy1 clears canBuyHuodong[0] and
            // isBuyTodayHuoDong[0].
            Button b = Add<Button>("buy" + i, bg);
            LuaBehaviour lb = b.gameObject.AddComponent<LuaBehaviour>();
            lb.BindLuaFile = "logic/huodong";
            // b and lb are declared inside the loop body, so each listener captures its own button
            // and passes it to the Lua function.
            b.onClick.AddListener(() => lb.callLuaFunc(b));
        }
        // The canvas is activated only after every field is set, so the window's start-up code
        // sees them all.
        cv.SetActive(true);
        // Three children are the three event pages.
        Assert.True(HeadlessLoop.RunUntil(() => s.content.childCount == 3, 10));
        // the player swipes to the last page, the stamina page
        s.horizontalNormalizedPosition = 1f;
        // Ending a drag at normalized position 1 snaps to the last page, and the window then swaps
        // its image to "gg3".
        s.OnEndDrag(new PointerEventData(null));
        Assert.True(HeadlessLoop.RunUntil(() => w.img.sprite != null && w.img.sprite.name == "gg3", 10));
        return w;
    }

    [Fact]
    public void EventsClaimTheNoonStaminaAndBuyADailyPack()
    {
        Servers.Player p = Game.Enter();
        MainScene();
        HuoDongWindow w = OpenEvents();
        try
        {
            // The clock is forced to hour 12 inside try, so the finally restores the real clock
            // even when an assert fails; otherwise later tests would run at a fixed hour.
            Game.Clock(12);
            Game.Do("press lingquBtn");
            // The claim adds 60 to the starting 60 stamina: 60 + 60 = 120.
            Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.tili.value == 120, 10));
        }
        finally { Game.Clock(null); }
        Assert.True(p.data.isLingQuHuoDongOne);
        Assert.Equal(120, p.data.playerinfo.tili);
        Assert.False(w.lingquBtn.interactable);

        // the pack is paid for with its tier's recharge row (5): off device the pay SDK answers nothing
        Game.Do("press buy1");
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "no sdk pay", 10));
        // A few extra frames give any wrongly granted reward time to arrive before the asserts
        // that nothing changed.
        HeadlessLoop.RunFrames(5);
        Assert.True(DataManager.canBuyHuodong[0]);
        Assert.Equal(120, p.data.playerinfo.tili);
        // Marks recharge key 5 as paid on the server for this player, which is how the pack is
        // granted without a pay SDK.
        servers.Paid(p, 5, "0");
        Assert.True(HeadlessLoop.RunUntil(() => !DataManager.canBuyHuodong[0], 10));
        // The pack adds 60 stamina (120 + 60 = 180) and 1000 gongde.
        Assert.Equal(180, DataManager.playerinfo.tili.value);
        Assert.Equal(1000, DataManager.playerinfo.gongde.value);
        Assert.False(GameObject.Find("bg/buy1").GetComponent<Button>().interactable);
        // Index 0 is false once the first pack is bought today; the other two packs stay
        // available.
        Assert.Equal(new[] { false, true, true }, p.data.isBuyTodayHuoDong);
        // a second paid order of the pack the same day gives nothing
        servers.Paid(p, 5, "0");
        // Neither stamina nor diamonds move: a repeat purchase is not turned into diamonds either.
        Assert.Equal(180, p.data.playerinfo.tili);
        Assert.Equal(0, p.data.playerinfo.zuanshi);
    }

    [Fact]
    public void StaminaClaimedOutsideItsHoursGivesNothing()
    {
        Servers.Player p = Game.Enter();
        MainScene();
        OpenEvents();
        try
        {
            // Hour 15 lies outside the claim hours, so the server grants nothing and the popup
            // shows "x0".
            Game.Clock(15);
            Game.Do("press lingquBtn");
            Assert.True(HeadlessLoop.RunUntil(() => tishi.cv[0].number.text == "x0", 10));
        }
        finally { Game.Clock(null); }
        Assert.Equal(60, DataManager.playerinfo.tili.value);
        Assert.False(p.data.isLingQuHuoDongOne || p.data.isLingQuHuoDongTwo);
        Assert.Equal(60, p.data.playerinfo.tili);
    }

    [Fact]
    public void TheDaysFirstShareIsCountedAndRecordedOnce()
    {
        Servers.Player p = Game.Enter();
        // Loads the Lua events logic that the share path uses.
        LuaMGR.dofile("logic/huodong");
        SDKRec sdk = GameObject.Find("SDKRec").GetComponent<SDKRec>();
        // the share's text is fetched and handed on; the share plugin is the device's part (absent here)
        SDKRec.share();
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des")?.StartsWith("ex:") == true, 10));
        Assert.DoesNotContain(PopWindow.self.txtwindows, t => t.gameObject.activeSelf && t.txt.text.StartsWith("分享出错"));
        // the share SDK's answers (off device it gives none): two shares the same day
        sdk.ShareRe("ok");
        sdk.ShareRe("ok");
        Assert.True(DataManager.tadayHasShare);
        Assert.Equal(1, DataManager.shareTimes);
        // The server updates on its own thread, not on frames, so this polls with SpinWait for up
        // to 5000 ms.
        Assert.True(SpinWait.SpinUntil(() => p.data.tadayHasShare, 5000));
        Assert.Equal(1, p.data.sharetimes);
    }

    /// <summary>A row of the recharge page for the recharge key, as the diamond screen's pack fills it.</summary>
    static PackElement_CZ RechargeRow(int key, int index)
    {
        PackElement_CZ e = Go("cz" + key, null, false).AddComponent<PackElement_CZ>();
        e.namet = Add<Text>("name", e.transform);
        e.describet = Add<Text>("describe", e.transform);
        e.chaozhit = Add<Text>("chaozhi", e.transform);
        e.icon = Add<Image>("icon", e.transform);
        // Four number slots, each an image holding its own text.
        e.numbert = new Text[4];
        e.numberIMG = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            e.numberIMG[i] = Add<Image>("n" + i, e.transform);
            e.numbert[i] = Add<Text>("t", e.numberIMG[i].transform);
        }
        // index picks this row's slot in DataManager.isFirstCZ; row (5, 1) uses isFirstCZ[1].
        e.data = new CZData { config = rechargeConfigLoader.GetConfig(key), index = index };
        e.gameObject.SetActive(true);
        // Fills the texts from data; while the first buy is pending, the description ends with the
        // first-buy note.
        e.resetView(false);
        return e;
    }

    [Fact]
    public void RechargeGrantsOnlyAPaidOrderDoubledTheFirstTime()
    {
        Servers.Player p = Game.Enter();
        MainScene();
        PackElement_CZ row = RechargeRow(5, 1);
        Assert.EndsWith("首次购买翻倍", row.describet.text);
        row.onClickBtn();
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "no sdk pay", 10));
        // Extra frames so a wrongly granted payment would show before the zero checks.
        HeadlessLoop.RunFrames(5);
        Assert.Equal(0, DataManager.playerinfo.zuanshi.value);
        Assert.Equal(0, p.data.playerinfo.zuanshi);

        // the test build's bypass asks the server instead of paying: nothing is granted
        string child = UpdateAPK3.codeVersionInfo.appChild;
        try
        {
            UpdateAPK3.codeVersionInfo.appChild = "test";
            row.onClickBtn();
            }
        finally { UpdateAPK3.codeVersionInfo.appChild = child; }
        Assert.Equal(0, DataManager.playerinfo.zuanshi.value);
        Assert.Equal(0, p.data.playerinfo.zuanshi);

        servers.Paid(p, 5);
        // The first paid order of key 5 is doubled: 60 × 2 = 120 diamonds.
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.zuanshi.value == 120, 10));
        Assert.False(DataManager.isFirstCZ[1]);
        // After the first buy the row drops its first-buy note and shows the plain 60.
        Assert.Equal("获得60钻石", row.describet.text);
        Assert.True(p.data.hasDoFristCZ);
        servers.Paid(p, 5);
        // A second order is not doubled: 120 + 60 = 180.
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.zuanshi.value == 180, 10));
        Assert.Equal(180, p.data.playerinfo.zuanshi);
    }

    [Fact]
    public void APrivilegeOpensItsPanelAndItsVipLevelEndsWithItsDays()
    {
        Servers.Player p = Game.Enter();
        MainScene();
        // Key 2 is a privilege row; clicking it opens the privilege panel instead of paying
        // directly.
        RechargeRow(2, 0).onClickBtn();
        Assert.Equal("30天内每日领取100钻石", Main.self.zuanshisc.tequan.privileget.text);
        Main.self.zuanshisc.tequan.buyBtn();
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "no sdk pay", 10));
        servers.Paid(p, 2);
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.playerinfo.zuanshi.value == 600, 10));
        // Re-entering reloads the player, so vipInfo comes from the server rather than from local
        // state.
        Game.Reenter();
        Assert.Equal(2, DataManager.vipInfo.vipkey);
        Assert.Equal(30, DataManager.vipInfo.remainDays);
        // 30 server days use up the 30 days, and the VIP key falls back to 1.
        for (int i = 0; i < 30; i++)
            servers.DayPassed(p);
        Assert.True(HeadlessLoop.RunUntil(() => DataManager.vipInfo.vipkey == 1, 10));
        Assert.Equal(0, DataManager.vipInfo.remainDays);
    }

    /// <summary>Another player on a device of its own: a guest that enters the game on its own link.</summary>
    sealed class OtherPlayer : IDisposable
    {
        readonly TcpClient game;
        /// <summary>
        /// TickCount modulo 100000 gives up to five digits, so repeated runs make distinct names
        /// (TickCount 1234567 → "zb34567").
        /// </summary>
        public readonly string name = "zb" + Environment.TickCount % 100000;

        public OtherPlayer()
        {
            string pass;
            // The login connection is only needed to get the game pass; using closes it before the
            // game socket opens.
            using (var login = new TcpClient(servers.app.loginIP, servers.app.loginPort))
            {
                Stream s = login.GetStream();
                Send(s, eCommand.QuickLogin, new CommonCMD());
                // Quick login hands back a generated name and password, which the next request
                // logs in with.
                ResLogin q = Read<ResLogin>(s, eCommand.LOGIN);
                Send(s, eCommand.LOGIN, new Account { name = q.name, password = q.password });
                Read<ResLogin>(s, eCommand.LOGIN);
                Send(s, eCommand.reqSelectServer, new ReqSelectServer { serverID = 1 });
                pass = Read<ResSelectServer>(s, eCommand.resSelectServer).pass;
            }
            game = new TcpClient(servers.app.loginIP, Servers.GamePort);
            // A 10000 ms read timeout makes a missing reply throw instead of blocking the test.
            game.GetStream().ReadTimeout = 10000;
            Send(eCommand.reqGameServerPass, new ReqGameServerPass { pass = pass });
            Read<ResGameServerPass>(eCommand.resGameServerPass);
            Send(eCommand.reqCreatePlayer, new ReqCreatePlayer { name = name, iconres = "1", selNvPu = "1" });
            Read<ResCreatePlayer>(eCommand.resCreatePlayer);
        }

        static void Send<T>(Stream s, eCommand cmd, T msg)
        {
            var ms = new MemoryStream();
            Serializer.Serialize(ms, msg);
            // GetBuffer returns the whole internal buffer, which may be longer than the message,
            // so the real length is passed alongside it.
            byte[] b = MultiThreadNet.writeFrame((int)cmd, ms.GetBuffer(), (int)ms.Length);
            s.Write(b, 0, b.Length);
        }
        static T Read<T>(Stream s, eCommand cmd)
        {
            int id;
            byte[] body;
            // Frames with any other command id, such as room pushes, are read and dropped, so
            // callers must read replies in the order they arrive.
            while ((body = MultiThreadNet.readFrame(s, out id)) != null && id != (int)cmd) { }
            return Serializer.Deserialize<T>(new MemoryStream(body));
        }
        public void Send<T>(eCommand cmd, T msg) { Send(game.GetStream(), cmd, msg); }
        public T Read<T>(eCommand cmd) { return Read<T>(game.GetStream(), cmd); }
        public void Dispose() { game.Close(); }
    }

    [Fact]
    public void TheLiveRoomPassesEntryChatAndGiftsToTheOthersInIt()
    {
        Servers.Player p = Game.Enter();
        string zb = Path.Combine(Application.persistentDataPath, "zb.txt"), zb1 = Path.Combine(Application.persistentDataPath, "zb1.txt");
        // Deleting both files first means File.Exists(zb1) can only turn true from this run's room
        // entry.
        File.Delete(zb);
        File.Delete(zb1);
        using (var other = new OtherPlayer())
        {
            other.Send(eCommand.reqEnterRoom, new ReqEnterRoom { rolekey = 1 });
            Assert.Equal("小铃", other.Read<ResEnterRoom>(eCommand.resEnterRoom).zhuboName);

            // The other player is already in room 1, so it receives this player's entry.
            ZhiBoRecvProcess.reqEnterRoom(1);
            Assert.True(HeadlessLoop.RunUntil(() => File.Exists(zb1), 10));
            Assert.Equal(p.data.playerinfo.name, other.Read<ResOtherEnter>(eCommand.resOtherEnter).otherPlayerName);

            // the live view writes its requests to zb.txt and reads what others do from zb1.txt
            File.WriteAllText(zb + ".new", "{\"chatmsg\":\"hi\",\"gift\":{\"id\":2,\"number\":3,\"playerName\":\"me\"}}");
            // Writing to a side file and then moving it over zb.txt keeps the view from reading a
            // half-written request.
            File.Move(zb + ".new", zb, true);
            ResOtherChatMessage chat = other.Read<ResOtherChatMessage>(eCommand.resOtherChatMessage);
            Assert.Equal(p.data.playerinfo.name + ":hi", chat.name + ":" + chat.msg);
            // Read after the chat: the chat frame is expected first, and a gift frame arriving
            // before it would be dropped by the earlier Read.
            ResOtherSendGift gift = other.Read<ResOtherSendGift>(eCommand.resOtherSendGift);
            Assert.Equal("2x3", gift.giftKey + "x" + gift.giftNumber);
            other.Send(eCommand.reqSendChat, new ReqSendChat { msg = "yo" });
            Assert.True(HeadlessLoop.RunUntil(() => File.ReadAllText(zb1).Contains("\"msg\":\"yo\""), 10));
            Assert.Contains(other.name, File.ReadAllText(zb1));

            // the view leaves: its object's recvLeaveRoom
            Go("zhibo", null).AddComponent<ZhiBoRecvProcess>().recvLeaveRoom();
            // The server marks a player outside any room with -1.
            Assert.True(SpinWait.SpinUntil(() => p.room == -1, 5000));
            Thread.Sleep(200);   // the view's thread ends at its next pass (50 ms)
        }
    }

    [Fact]
    public void ErrorsAreReportedOnceAndTheServersErrorIsShown()
    {
        Servers.Player p = Game.Enter();
        // Adding the component hooks its LogCallback into Application.logMessageReceived, which
        // the finally removes so later tests' errors aren't reported.
        UnityErrorCatch c = Go("errorCatch", null).AddComponent<UnityErrorCatch>();
        try
        {
            Debug.LogError("bad row 7");
            // The same message twice must still produce a single report.
            Debug.LogError("bad row 7");
            Assert.True(SpinWait.SpinUntil(() => p.errors.Count > 0, 5000));
        }
        finally { Application.logMessageReceived -= c.LogCallback; }
        // Frames for any second report to arrive before Assert.Single checks there is exactly one.
        HeadlessLoop.RunFrames(5);
        Assert.StartsWith("local:Error\n bad row 7\n", Assert.Single(p.errors));

        Go("netErrorCatch", null).AddComponent<NetErrorCatch>();
        // One frame lets the net error catcher start before the request.
        HeadlessLoop.RunFrames(1);
        // Room 99 doesn't exist: the client first shows "enterProc", then the server's error text
        // after OK.
        ZhiBoRecvProcess.reqEnterRoom(99);
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "enterProc", 10));
        Game.Do("press ok");
        Assert.True(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") == "直播间不存在", 10));
        Game.Do("press ok");   // cmd 100 shows only its own text: no error window follows
        // Expected to time out: no further OK window appears within the limit.
        Assert.False(HeadlessLoop.RunUntil(() => Shown("okWindow/img/des") != null, 1));
    }
}
