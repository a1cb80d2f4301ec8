using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The card draw, the shop, the bag and buying resources, each from the method its button calls (the main
// scene is an engine scene: the objects the job reads are built here as the scene gives them).
[Collection("Net2")]
public class ShopTests
{
    static readonly Servers servers = Game.servers;
    static readonly List<GameObject> scene = new List<GameObject>();
    static ShopTests() { Application.logMessageReceived += (c, st, t) => { if (t == LogType.Exception) Console.Error.WriteLine("DBG " + st); }; }

    /// <summary>
    /// A T on a new inactive object, as its prefab gives it: set runs first, then every reference field
    /// still empty gets a part of the field's name (a child with the component, a [Serializable] group
    /// filled the same way, blank art, 12-long arrays, empty strings and events).
    /// </summary>
    static T Make<T>(Transform parent = null, Action<T> set = null) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.AddComponent<RectTransform>();
        go.SetActive(false);
        if (parent == null)
            scene.Add(go);
        else
            go.transform.SetParent(parent, false);
        go.AddComponent<Canvas>();
        T t = go.AddComponent<T>();
        set?.Invoke(t);
        Fill(t, go.transform, 0);
        return t;
    }

    static void Fill(object o, Transform at, int depth)
    {
        foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object v = f.GetValue(o);
            if (!f.IsDefined(typeof(HideInInspector)) && (v == null || v is UnityEngine.Object u && !u))
                f.SetValue(o, Part(f.FieldType, f.Name, at, depth));
        }
    }

    static object Part(Type t, string name, Transform at, int depth)
    {
        if (t == typeof(string))
            return string.Empty;
        if (t == typeof(Sprite))
            return new Sprite();
        if (t.IsArray && t.GetArrayRank() == 1 && typeof(UnityEngine.Object).IsAssignableFrom(t.GetElementType()))
        {
            Array a = Array.CreateInstance(t.GetElementType(), 12);
            for (int i = 0; i < a.Length; i++)
                a.SetValue(Part(t.GetElementType(), name + i, at, depth), i);
            return a;
        }
        if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform))
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            go.transform.SetParent(at, false);
            return t == typeof(GameObject) ? go : (object)go.transform;
        }
        bool engine = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(MonoBehaviour) && (engine ? depth < 3 : depth < 2))
        {
            var c = (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(Part(typeof(GameObject), name, at, depth), null);
            if (c is Pack)
                c.gameObject.AddComponent<ScrollRect>().horizontal = false;
            if (c is Image i)
                i.sprite = new Sprite();
            Fill(c, c.transform, depth + 1);
            return c;
        }
        if (t.IsClass && t.GetConstructor(Type.EmptyTypes) != null && (t.IsDefined(typeof(SerializableAttribute)) && t.Assembly == typeof(Main).Assembly || typeof(UnityEngine.Events.UnityEventBase).IsAssignableFrom(t)))
        {
            object o = Activator.CreateInstance(t);
            if (!(o is UnityEngine.Events.UnityEventBase))
                Fill(o, ((GameObject)Part(typeof(GameObject), name, at, depth)).transform, depth);
            return o;
        }
        return null;
    }

    /// <summary>The parts of the main scene these jobs read: Main's bar, diamond screen, pop-ups and icons, and the select window.</summary>
    static Main Scene()
    {
        foreach (GameObject g in scene)
            UnityEngine.Object.DestroyImmediate(g);
        scene.Clear();
        var go = new GameObject("Main");
        go.SetActive(false);
        scene.Add(go);
        Main m = Main.self = go.AddComponent<Main>();
        m.bar = Make<Toolbar>();
        m.zuanshisc = Make<ZuanshiSC>();
        m.popui = Make<PopUI>();
        m.popui.gameObject.SetActive(true);
        m.commonIcon = Make<StaticIconRes>();
        Make<Music>().gameObject.SetActive(true);
        m.pack = Make<GiftPack>();
        m.pack.p.itemtemplate = Make<PackElement_pack>(m.pack.transform).gameObject;
        TaobaoCity tb = m.taobao = Make<TaobaoCity>();
        tb.tiantingPack.itemtemplate = Make<PackElement_commodity>(tb.transform, e => e.city = tb).gameObject;
        tb.shenMiPack.itemtemplate = Make<PackElement_commodity>(tb.transform, e => e.city = tb).gameObject;
        tb.pifuPack.itemtemplate = Make<PackElement_PiFuTB>(tb.transform).gameObject;
        tb.pifubtn.group = tb.tqbtn.group;
        tb.tqbtn.onSelect.AddListener(tb.tqBtn);
        tb.tqbtn.unSelect.AddListener(tb.tqBtnClose);
        tb.pifubtn.onSelect.AddListener(tb.btnPifuOpen);
        tb.pifubtn.unSelect.AddListener(tb.btnPifuClose);
        m.ck = Make<ChouKa>();
        GameObject sel = (GameObject)Part(typeof(GameObject), "selectWindow", PopWindow.self.transform, 0);
        sel.SetActive(false);
        ((Text)Part(typeof(Text), "des", ((GameObject)Part(typeof(GameObject), "img", sel.transform, 0)).transform, 0)).text = string.Empty;
        Part(typeof(Button), "ok", sel.transform, 0);
        Part(typeof(Button), "cancel", sel.transform, 0);
        PopWindow.self.selectWindow = sel;
        return m;
    }

    static T Stored<T>(Func<T> read)
    {
        lock (servers)
            return read();
    }

    /// <summary>Items in the pack and shards on the roles: the client's and the stored player's.</summary>
    static int Owned() { return DataManager.mypack.Values.Sum(d => d.commodityNumber) + DataManager.myroles.Values.Sum(r => r.suipianCount); }
    static int Owned(Servers.Player p) { return Stored(() => p.data.pack.commoditys.Sum(c => c.number) + p.data.rolelist.rolelist.Sum(r => r.suiPianCount)); }

    static string Asked() { return PopWindow.self.selectWindow.activeSelf ? PopWindow.self.selectWindow.transform.Find("img/des").GetComponent<Text>().text : null; }

    [Fact]
    public void CardDrawFreeThenTen()
    {
        Servers.Player p = Game.Enter();
        ChouKa ck = Scene().ck;
        ck.show(false);
        Assert.Equal("<color=#00FFCAFF>免费</color>", ck.mainFeiTimetxt.text);
        ck.buyOnce();
        Assert.True(HeadlessLoop.RunUntil(() => Owned(p) > 0 && Owned() == Owned(p), 10));

        Stored(() => p.data.playerinfo.zuanshi = 300);
        Game.Reenter();
        Assert.InRange(DataManager.ChouKaRemainSecond, 4 * 3600 - 30, 4 * 3600);
        int before = Owned();
        Assert.Equal(Owned(p), before);
        ck = Scene().ck;
        ck.show(false);
        Assert.EndsWith("后免费", ck.mainFeiTimetxt.text);
        ck.buyTence();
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
        Assert.True(HeadlessLoop.RunUntil(() => Owned() > 0, 10));
        int owned = Owned();
        m.ck.buyOnce();
        Assert.True(HeadlessLoop.RunUntil(() => Asked() == "钻石不足，是否购买", 5));
        Player.Press(PopWindow.self.selectWindow.transform.Find("ok").gameObject);
        Assert.True(HeadlessLoop.RunUntil(() => m.zuanshisc.gameObject.activeSelf && m.zuanshisc.czPage.activeSelf, 5));
        Assert.Equal("(0/40)", m.ck.oneTimesShow.text);
        Assert.Equal(owned, Owned(p));
        Assert.Equal(0, Stored(() => p.data.onceTimes));
    }
}
