using System;
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Stages on the main scene (an engine scene): stage select, entering and playing a stage, the score,
// sweep and the main page's test buttons, each from the method its button calls, against the stand-in
// game server.
[Collection("Net2")]
public class StageTests
{
    // ---- the scene's objects (tests/Scene.cs), each part in a panel of its own, as code that hides a part's parent expects

    static global::Scene ui;
    static T Make<T>(string name = null) where T : Component
    {
        T t = ui.Make<T>(null, name);
        t.gameObject.SetActive(true);
        return t;
    }

    /// <summary>The main scene's Main (inactive: its own start is the main page's job) with the stage windows.</summary>
    static Main Scene()
    {
        ui = new global::Scene { Panels = true, Length = n => n == "views" || n == "lingjiangBtns" ? 3 : n == "awardlist" || n == "awards" ? 5 : 8 };
        var go = new GameObject("Main");
        go.SetActive(false);
        Main m = go.AddComponent<Main>();
        Main.self = m;
        Make<Music>();
        m.bar = Make<Toolbar>();
        m.popui = Make<PopUI>();
        m.tollgatemgr = Make<TollgateMGR>();
        m.tollgatemgr.gameObject.SetActive(false);
        m.tollgate = Make<Tollgate>();
        m.tollgate.scoreFlyEff.rect = (RectTransform)m.tollgate.scoreFlyEff.transform;   // the prefab's values
        m.tollgate.scoreFlyEff.speed = 0.3f;
        m.tollgate.gameObject.SetActive(false);
        m.sc = Make<Score>();
        m.sc.gameObject.SetActive(false);
        m.gameclick = Make<gameClick>();
        m.gameclick.gameObject.SetActive(false);
        m.gamehit = Make<gameHit>();
        m.gamehit.gameObject.SetActive(false);
        m.pack = Make<GiftPack>();   // the bag: a grid of slots cloned from its template
        m.pack.p.gameObject.AddComponent<ScrollRect>();
        m.pack.p.templateResPath = string.Empty;
        m.pack.p.itemtemplate = Make<PackElement_pack>("slot").gameObject;
        m.pack.p.itemtemplate.GetComponent<PackElement_pack>().mypack = m.pack;
        m.pack.gameObject.SetActive(false);
        m.cam = Make<Camera>();
        var yd = new GameObject("yd");
        yd.AddComponent<RectTransform>();
        m.yd = yd.AddComponent<Yindao>();
        m.ydct = (CubeTransparent)ui.Make(typeof(CubeTransparent), yd.transform, "ydct");   // the guide
        m.ydct.center.gameObject.AddComponent<Image>();
        new GameObject("save").transform.SetParent(m.ydct.transform.parent, false);
        ui.Fights(m);   // a stage's pk page
        return m;
    }

    /// <summary>A new player enters, on a device that holds no stage grades for the account (guest names repeat across runs).</summary>
    static Servers.Player Enter()
    {
        Servers.Player p = Game.Enter();
        HeadlessLoop.Paced = false;
        for (int i = 0; i < 8; i++)
            PlayerPrefs.DeleteKey("unlock" + DataManager.playerinfo.account + i);
        return p;
    }

    /// <summary>The run scene's race (an engine scene): its carLand as the scene gives it, when the scene loads.</summary>
    static void OnRunScene(Action<CarRun> loaded)
    {
        UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> h = null;
        h = (sc, mode) =>
        {
            if (sc.name != "run")
                return;
            UnityEngine.SceneManagement.SceneManager.sceneLoaded -= h;
            CarRun car = Make<CarRun>("carLand");
            car.carui.run = car.carui.endwindow.cr = car.mycar.cr = car;
            car.lands = new System.Collections.Generic.List<Transform> { new GameObject("land").transform };
            loaded(car);
        };
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += h;
    }

    static void Reenter()
    {
        Game.Reenter();
        HeadlessLoop.Paced = false;
    }

    /// <summary>A player's taps, one every few frames, until done: OK on a message, the mini-game's own taps, else the page.</summary>
    static bool Tap(Main m, Func<bool> done, int frames = 6000)
    {
        bool used = false;
        for (int i = 0; i < frames && !done(); i++)
        {
            HeadlessLoop.Tick();
            if (i % 10 != 0)
                continue;
            if (GameObject.Find("okWindow") != null)
                Game.Do("press ok");
            else if (m.gameclick.gameObject.activeSelf)
            {
                // tap to start, tap the role as often as it counts until the time is up, tap the result away
                if (m.gameclick.clickNumber == 0 && !m.gameclick.timeStateShow.activeSelf && !m.gameclick.resultView.gameObject.activeSelf)
                    for (int n = 0; n < DataManager.gameconfig.maxClickNumber; n++)
                        m.gameclick.OnClickRoleEvent();
                Input.Tap();
            }
            else if (m.gamehit.gameObject.activeSelf)
            {
                // start (the start page's button closes it), hit every figure until the time is up, tap the result away
                if (m.gamehit.startPage.activeSelf)
                {
                    m.gamehit.startPage.SetActive(false);
                    m.gamehit.startBtn();
                    for (int n = 0; n < gameHit.maxHitTimes; n++)
                        m.gamehit.addHit(true);
                }
                Input.Tap();
            }
            else if (m.fightconfig.gameObject.activeSelf)
            {
                // the team: at the guide's first fight (step 2) the three cards it lends, then OK
                if (m.fightconfig.p.hasInit && !m.fightconfig.fs[0].hasRole())
                    foreach (int lent in new[] { 3, 0, 6 })
                        m.fightconfig.addRoleToSite(lent);
                m.fightconfig.okbtn();
            }
            else if (m.fight.gameObject.activeSelf)
                Input.Tap();   // the guide's tap that starts the fight
            else if (m.pack.gameObject.activeSelf)
            {
                if (m.pack.use.gameObject.activeSelf && !used)
                    m.pack.use.useBtn();   // hand over the item the page asks for (the bag shows it first), once
                used |= m.pack.use.gameObject.activeSelf;
            }
            else if (m.tollgate.select.activeSelf)
            {
                // a choice: a hint first, then the best option (its score is in the option's page)
                m.tollgate.lingGanBtn();
                HeadlessLoop.RunUntil(() => m.tollgate.linggan.animObj.gameObject.activeSelf, 5);
                m.tollgate.onSelectItem(0);
            }
            else
            {
                Input.Tap();
                if (m.tollgate.gameObject.activeSelf)
                    m.tollgate.next();
            }
        }
        return done();
    }

    /// <summary>Until the message window shows the text; the player presses OK on the others (missing art, ...).</summary>
    static bool Shown(string text)
    {
        return HeadlessLoop.RunUntil(() =>
        {
            GameObject d = GameObject.Find("okWindow/img/des");
            if (d != null && d.GetComponent<Text>().text != text)
                Game.Do("press ok");
            return d != null && d.GetComponent<Text>().text == text;
        }, 10);
    }

    [Fact]
    public void StageSelectOpensTheEnterWindowWithTheDaysSweeps()
    {
        Servers.Player p = Enter();
        Main m = Scene();
        DataManager.opendTollgateIndex = 1;   // the day's stages were opened after the entry (05:15)
        DataManager.tollgateRefreshTime = DateTime.Now.AddMinutes(-1);
        DataManager.needRefreshOpenTollgate = true;
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd && DataManager.opendTollgateIndex == 13, 10));
        m.tollgatemgr.selectTollgateBtn(0);
        m.tollgatemgr.EnterTollgateBtn();
        TollgateEnterWindow w = m.tollgatemgr.enterWindow;
        Assert.True(HeadlessLoop.RunUntil(() => w.saoDangTimes.text != string.Empty, 10));
        Assert.Equal("第1关", w.indextitle.text);
        Assert.Equal("(已用次数：0/2)", w.saoDangTimes.text);
    }

    [Fact]
    public void PlayingAStageRunsItsPagesAndMiniGameToTheScore()
    {
        Servers.Player p = Enter();
        Main m = Scene();
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd, 10));
        m.tollgatemgr.selectTollgateBtn(0);
        m.tollgatemgr.EnterTollgateBtn();
        m.tollgatemgr.enterWindow.EnterBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgate.gameObject.activeSelf && m.tollgate.title.text == "初遇", 10));
        Assert.Equal(50, p.data.playerinfo.tili);
        Assert.Equal(50, DataManager.playerinfo.tili.value);   // pushed (193) with the entry
        // a new player's first stage is the guide's (step 2): its fight is played with the three cards it lends
        Assert.True(Tap(m, () => m.sc.hasShow() && m.sc.okbtn.activeSelf));
        Assert.True(m.sc.wanmei.activeSelf);
        Assert.Equal((int)TollgateScoreType.beautiful, p.tollgates.tollgateInfo.Find(t => t.tollgateindex == 0).score);
        Assert.False(DataManager.myroles.ContainsKey(3) || DataManager.myroles.ContainsKey(0) || DataManager.myroles.ContainsKey(6));
        m.sc.closeBtn();
        Assert.Equal(3, DataManager.yindaoStep);
        Assert.True(HeadlessLoop.RunUntil(() => p.data.yindaoStep == 3, 10));
    }

    [Fact]
    public void TheScoreIsStoredAwardedAndRanked()
    {
        Servers.Player p = Enter();
        Main m = Scene();
        m.sc.show(0, UnLockType.good, 1000, TollgateType.dianping);
        Assert.True(HeadlessLoop.RunUntil(() => m.sc.okbtn.activeSelf && m.sc.order.gameObject.activeSelf, 10));
        Assert.Equal("+1", m.sc.zuanshi.text);
        Assert.Equal("旧照片", m.sc.awardsViews[0].name.text);
        Assert.Equal(p.data.playerinfo.name + "\n成绩：1000次", m.sc.order.name[0].text);
        Assert.Equal("我的排名：1", m.sc.order.order.text);
        Assert.Equal(1, DataManager.desTollgateIndex);
        Assert.Equal(1, p.data.playerinfo.zuanshi);
        // the next init carries it; a device without the stage's grade takes it from resTollgateInfo
        PlayerPrefs.DeleteKey("unlock" + DataManager.playerinfo.account + 0);
        Reenter();
        Assert.Equal(1, DataManager.desTollgateIndex);
        Assert.Equal(1, DataManager.mypack[1201].commodityNumber);
        Assert.True(HeadlessLoop.RunUntil(() => TollgateMGR.loadUnlock(0) == UnLockType.good, 10));
    }

    [Fact]
    public void SweepsAStagePerfectlyClearedUntilTheDaysCountIsUsed()
    {
        Servers.Player p = Enter();
        p.tollgates.tollgateInfo.Add(new TollgateInfo { tollgateindex = 0, score = (int)TollgateScoreType.beautiful });
        p.data.tollgateIndex = 1;
        p.data.playerinfo.saodangJuan = 5;
        Reenter();
        Assert.True(HeadlessLoop.RunUntil(() => TollgateMGR.loadUnlock(0) == UnLockType.beautiful, 10));   // synced (48/49)
        Main m = Scene();
        TollgateMGR.show(false);
        TollgateEnterWindow w = m.tollgatemgr.enterWindow;
        for (int i = 0; i < 3; i++)
        {
            Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasShow() && m.tollgatemgr.hasInitEnd, 10));
            m.tollgatemgr.selectTollgateBtn(0);
            m.tollgatemgr.EnterTollgateBtn();
            Assert.True(HeadlessLoop.RunUntil(() => w.saoDangTimes.text == "(已用次数：" + i + "/2)", 10));
            w.SaodangBtn();
            if (i < 2)
            {
                Assert.True(HeadlessLoop.RunUntil(() => m.sc.hasShow() && m.sc.okbtn.activeSelf, 10));
                m.sc.closeBtn();
            }
        }
        Assert.True(Shown("本关扫荡次数已经用完"));
        Assert.Equal(2, p.sweeps[0]);
        Assert.Equal(3, p.data.playerinfo.saodangJuan);
        Assert.Equal(40, DataManager.playerinfo.tili.value);
        Assert.Equal(2, DataManager.mypack[1201].commodityNumber);
    }

    [Fact]
    public void AStageWithTheShootingGameAndAChoiceSpendsAHint()
    {
        Servers.Player p = Enter();
        p.tollgates.tollgateInfo.Add(new TollgateInfo { tollgateindex = 0, score = (int)TollgateScoreType.good });
        p.data.tollgateIndex = 1;
        p.data.playerinfo.linggan = 2;
        Reenter();
        Assert.True(HeadlessLoop.RunUntil(() => TollgateMGR.loadUnlock(0) == UnLockType.good, 10));
        Main m = Scene();
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd, 10));
        m.tollgatemgr.selectTollgateBtn(1);
        m.tollgatemgr.EnterTollgateBtn();
        m.tollgatemgr.enterWindow.EnterBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgate.gameObject.activeSelf && m.tollgate.title.text == "追踪", 10));
        Assert.True(Tap(m, () => m.sc.hasShow() && m.sc.okbtn.activeSelf));
        Assert.Equal(-82.7f, m.tollgate.linggan.animObj.anchoredPosition.y);   // the hint marks the worst option, the third
        Assert.Equal(1, p.data.playerinfo.linggan);
        Assert.Equal((int)TollgateScoreType.beautiful, p.tollgates.tollgateInfo.Find(t => t.tollgateindex == 1).score);
    }

    [Fact]
    public void AStageWithTheCarRaceRunsItInTheRunScene()
    {
        Servers.Player p = Enter();
        p.tollgates.tollgateInfo.Add(new TollgateInfo { tollgateindex = 0, score = (int)TollgateScoreType.good });
        p.tollgates.tollgateInfo.Add(new TollgateInfo { tollgateindex = 1, score = (int)TollgateScoreType.good });
        p.data.tollgateIndex = 2;
        Reenter();
        Assert.True(HeadlessLoop.RunUntil(() => TollgateMGR.loadUnlock(1) == UnLockType.good, 10));
        Main m = Scene();
        CarRun car = null;
        OnRunScene(c => car = c);
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd, 10));
        m.tollgatemgr.selectTollgateBtn(2);
        m.tollgatemgr.EnterTollgateBtn();
        m.tollgatemgr.enterWindow.EnterBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgate.gameObject.activeSelf && m.tollgate.title.text == "飙车", 10));
        Assert.True(Tap(m, () => car != null));
        Assert.Equal(10000, car.maxWalkLen);
        Assert.True(HeadlessLoop.RunUntil(() => car.walkLen >= 5000, 30));   // the race runs, faster each second
        var other = new GameObject("car");
        other.SetActive(false);   // an oncoming car; the crash that takes the last blood ends it
        other.AddComponent<CarOther>().type = cartype.car;
        car.mycar.curblood = 100;
        car.mycar.onHitOther(other.AddComponent<Collider>());
        Assert.Equal("跑了：" + (int)car.walkLen + "米", car.carui.endwindow.showtxt.text);
        car.carui.endwindow.closeBtn();
        Assert.True(Tap(m, () => m.sc.hasShow() && m.sc.okbtn.activeSelf));
        Assert.True(p.bestScores[2] >= 5000);
    }

    [Fact]
    public void TheMainPagesTestButtonsOpenTheMiniGames()
    {
        Enter();
        Main m = Scene();
        m.testHit();
        Assert.True(HeadlessLoop.RunUntil(() => m.gamehit.gameObject.activeSelf && m.gamehit.saytxt.text == "打跑跟踪的人", 10));
        Assert.True(Tap(m, () => m.gameObject.activeSelf));   // the main page again (its own showing is the main page's job)
        m.testClick();
        Assert.True(HeadlessLoop.RunUntil(() => m.gameclick.gameObject.activeSelf && m.gameclick.describeTxt.text == "打死张三", 10));
        Assert.True(Tap(m, () => m.gameObject.activeSelf));
        CarRun car = null;
        OnRunScene(c => car = c);
        m.testRun();
        Assert.True(HeadlessLoop.RunUntil(() => car != null && car.walkLen > 0, 10));
        Assert.False(m.gameObject.activeSelf || m.cam.gameObject.activeSelf);
        Assert.Equal(10000, car.maxWalkLen);
        var other = new GameObject("car");
        other.SetActive(false);
        other.AddComponent<CarOther>().type = cartype.car;
        car.mycar.curblood = 100;
        car.mycar.onHitOther(other.AddComponent<Collider>());
        car.carui.endwindow.closeBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.gameObject.activeSelf && UnityEngine.SceneManagement.SceneManager.GetSceneByName("run").name == null, 10));
        // this main scene goes with the test: its race handler (never removed, as one main scene lives on) goes too
        UnityEngine.SceneManagement.SceneManager.sceneLoaded -= (UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>)
            Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode>), m, "onRunLoad");
    }

    [Fact]
    public void APagesStarBoxGivesItsAwardOnceItsStarsAreThere()
    {
        Servers.Player p = Enter();
        for (int i = 0; i < 5; i++)   // 5 stages cleared perfectly: 20 stars, the 16-star box
            p.tollgates.tollgateInfo.Add(new TollgateInfo { tollgateindex = i, score = (int)TollgateScoreType.beautiful });
        p.data.tollgateIndex = 5;
        Reenter();
        Assert.True(HeadlessLoop.RunUntil(() => TollgateMGR.loadUnlock(4) == UnLockType.beautiful, 10));
        Main m = Scene();
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd, 10));
        Assert.Equal("20", m.tollgatemgr.lingjiangValue.text);
        Assert.True(m.tollgatemgr.hasCanLingquBX(0));
        Assert.False(m.tollgatemgr.hasCanLingquBX(1));
        m.tollgatemgr.onGetJiangli16();
        m.tollgatemgr.onGetJiangli24();   // a box not reached: the server gives nothing
        Assert.True(HeadlessLoop.RunUntil(() => m.popui.huoqutishi.hasShow() && p.data.pack.commoditys.Count > 0, 10));
        Assert.Equal(16, p.data.pack.commoditys.Find(c => c.commodityKey == 1204).number);
        Assert.Null(p.data.pack.commoditys.Find(c => c.commodityKey == 1205));
        Assert.Equal(new[] { true, false, false }, p.data.pageAwards[0].states);
    }

    [Fact]
    public void EnteringAStageNotUnlockedIsRefusedAndTheStagesResynced()
    {
        Servers.Player p = Enter();
        Scene();
        TollgateEnterWindow.EnterTollgate(3);   // a device out of step with the store
        Assert.True(Shown("关卡记录重置:关卡未解锁"));
        Assert.Equal(60, p.data.playerinfo.tili);
        Assert.False(Main.self.tollgate.gameObject.activeSelf);
    }

    [Fact]
    public void AShoppingStageTakesTheTaskItemFromTheBag()
    {
        Servers.Player p = Enter();
        for (int i = 0; i < 3; i++)
            p.tollgates.tollgateInfo.Add(new TollgateInfo { tollgateindex = i, score = (int)TollgateScoreType.good });
        p.data.tollgateIndex = 3;
        p.data.pack.commoditys.Add(new PackCommodity { commodityKey = 1203, number = 2 });
        Reenter();
        Assert.True(HeadlessLoop.RunUntil(() => TollgateMGR.loadUnlock(2) == UnLockType.good, 10));
        Main m = Scene();
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd, 10));
        m.tollgatemgr.selectTollgateBtn(3);
        m.tollgatemgr.EnterTollgateBtn();
        m.tollgatemgr.enterWindow.EnterBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgate.gameObject.activeSelf && m.tollgate.title.text == "购物", 10));
        string seen = null;
        Assert.True(Tap(m, () => (seen = m.tollgate.content.text.Contains("全买到了") ? m.tollgate.content.text : seen) != null && m.sc.hasShow() && m.sc.okbtn.activeSelf));
        Assert.Equal(1, p.data.pack.commoditys.Find(c => c.commodityKey == 1203).number);
        Assert.Equal(1, DataManager.mypack[1203].commodityNumber);
    }
}
