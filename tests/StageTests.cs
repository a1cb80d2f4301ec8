using System;
using System.Reflection;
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
    static StageTests() { Application.logMessageReceived += (c, s, t) => { if (t == LogType.Exception) Console.WriteLine("STACK " + s); }; }
    // ---- the scene's objects: a window as its prefab gives it, each reference field a child holding the part

    static T Make<T>(string name = null) where T : Component { return (T)Make(typeof(T), null, name ?? typeof(T).Name, 3); }

    static Component Make(Type t, Transform parent, string name, int depth)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.SetActive(false);
        if (parent != null)   // each part in a panel of its own, as code that hides a part's parent expects
        {
            var panel = new GameObject(name + "Panel");
            panel.AddComponent<RectTransform>();
            panel.transform.SetParent(parent, false);
            go.transform.SetParent(panel.transform, false);
        }
        Component c = typeof(Transform).IsAssignableFrom(t) ? go.transform : (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
        Fill(c, go.transform, depth);
        go.SetActive(true);
        return c;
    }

    static object Fill(object o, Transform at, int depth)
    {
        if (depth > 0 && o.GetType().Assembly == typeof(Main).Assembly)
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.GetValue(o) == null && !f.IsNotSerialized)
                    f.SetValue(o, Part(f.FieldType, at, f.Name, depth - 1));
        return o;
    }

    static object Part(Type t, Transform parent, string name, int depth)
    {
        if (t == typeof(GameObject))
            return Make(typeof(Transform), parent, name, 0).gameObject;
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Main))
            return Make(t, parent, name, depth);
        if (t.IsSZArray && (t.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(t.GetElementType())))
        {
            Array a = Array.CreateInstance(t.GetElementType(), name == "views" || name == "lingjiangBtns" ? 3 : name == "awardlist" || name == "awards" ? 5 : 8);
            for (int i = 0; i < a.Length; i++)
                a.SetValue(Part(t.GetElementType(), parent, name + i, depth), i);
            return a;
        }
        if (t.IsSerializable && t.IsClass && t.Assembly == typeof(Main).Assembly && t.GetConstructor(Type.EmptyTypes) != null)
            return Fill(Activator.CreateInstance(t), parent, depth + 1);   // a serialized plain class: its parts sit on the owner
        return t.IsSZArray ? Array.CreateInstance(t.GetElementType(), 16) : null;
    }

    /// <summary>The main scene's Main (inactive: its own start is the main page's job) with the stage windows.</summary>
    static Main Scene()
    {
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
        m.pack = Make<GiftPack>();
        m.pack.gameObject.SetActive(false);
        m.cam = Make<Camera>();
        var yd = new GameObject("yd");
        new GameObject("save").transform.SetParent(yd.transform, false);
        m.ydct = (CubeTransparent)Make(typeof(CubeTransparent), yd.transform, "ydct", 3);
        return m;
    }

    /// <summary>A player's taps, one every few frames, until done: OK on a message, the mini-game's own taps, else the page.</summary>
    static bool Tap(Main m, Func<bool> done, int frames = 6000)
    {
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
            else
            {
                Input.Tap();
                if (m.tollgate.gameObject.activeSelf)
                    m.tollgate.next();
            }
        }
        return done();
    }

    static string Text(GameObject go) { return go.GetComponent<Text>().text; }

    [Fact]
    public void StageSelectOpensTheEnterWindowWithTheDaysSweeps()
    {
        Servers.Player p = Game.Enter();
        HeadlessLoop.Paced = false;
        Main m = Scene();
        DataManager.opendTollgateIndex = 1;   // the day's stages were opened after the entry (05:15)
        DataManager.tollgateRefreshTime = DateTime.Now.AddMinutes(-1);
        DataManager.needRefreshOpenTollgate = true;
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd && DataManager.opendTollgateIndex == 5, 10));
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
        Servers.Player p = Game.Enter();
        HeadlessLoop.Paced = false;
        Main m = Scene();
        TollgateMGR.show(false);
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgatemgr.hasInitEnd, 10));
        m.tollgatemgr.selectTollgateBtn(0);
        m.tollgatemgr.EnterTollgateBtn();
        m.tollgatemgr.enterWindow.EnterBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.tollgate.gameObject.activeSelf && m.tollgate.title.text == "初遇", 10));
        Assert.Equal(50, p.data.playerinfo.tili);
        Assert.True(Tap(m, () => m.sc.hasShow() && m.sc.okbtn.activeSelf));
        Assert.True(m.sc.wanmei.activeSelf);
        Assert.Equal((int)TollgateScoreType.beautiful, p.tollgates.tollgateInfo.Find(t => t.tollgateindex == 0).score);
    }
}
