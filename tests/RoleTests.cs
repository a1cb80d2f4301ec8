using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The role jobs of the main scene (README "Roles"): each from the method its button calls, against the
// stand-in game server, on the objects the main scene's prefabs would give.
[Collection("Net2")]
public class RoleTests
{
    // ---- the scene's objects: a window is its component with every object reference it names filled
    // in by a child object (one object per component type, as the scene has one of each window).

    readonly Dictionary<Type, Component> scene = new Dictionary<Type, Component>();

    T Make<T>(Transform parent = null) where T : Component { return (T)Make(typeof(T), parent, 0); }

    Component Make(Type t, Transform parent, int depth)
    {
        if (scene.TryGetValue(t, out Component c))
            return c;
        var go = new GameObject(t.Name);
        go.AddComponent<RectTransform>();
        if (parent != null)
            go.transform.SetParent(parent, false);
        else
            go.SetActive(false);
        c = t == typeof(RectTransform) || t == typeof(Transform) ? go.transform : Add(go, t);
        scene[t] = c;
        for (Type b = t; depth < 6 && b != null && b.Assembly != typeof(Component).Assembly; b = b.BaseType)
            foreach (FieldInfo f in b.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                if (f.GetValue(c) == null || f.GetValue(c) is Array a && a.Length == 0)
                    f.SetValue(c, Value(f.FieldType, go.transform, depth + 1));
        return c;
    }

    object Value(Type t, Transform parent, int depth)
    {
        if (t.IsArray && t.GetArrayRank() == 1 && Value(t.GetElementType(), parent, depth) != null)
        {
            Array a = Array.CreateInstance(t.GetElementType(), t == typeof(Sprite[]) ? 12 : 6);
            for (int i = 0; i < a.Length; i++)
                a.SetValue(t.GetElementType() == typeof(GameObject) || typeof(Component).IsAssignableFrom(t.GetElementType()) ? Fresh(t.GetElementType(), parent, depth) : Value(t.GetElementType(), parent, depth), i);
            return a;
        }
        if (t == typeof(GameObject))
            return Fresh(t, parent, depth);
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Main))
            return Make(t, parent, depth);
        if (t == typeof(Sprite))
            return Activator.CreateInstance(t);
        return null;
    }

    // A new object of its own (array slots: six equipment images are six objects).
    object Fresh(Type t, Transform parent, int depth)
    {
        var go = new GameObject(t.Name);
        go.AddComponent<RectTransform>();
        go.transform.SetParent(parent, false);
        if (t == typeof(GameObject))
            return go;
        return t == typeof(RectTransform) ? go.transform : Add(go, t);
    }

    static Component Add(GameObject go, Type t)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
    }

    /// <summary>The main scene's Main (never started: the scene is loaded) with the windows the role jobs use.</summary>
    Main MainScene()
    {
        var go = new GameObject("Main");
        go.SetActive(false);
        Main m = go.AddComponent<Main>();
        Main.self = m;
        m.bar = Make<Toolbar>();
        m.popui = Make<PopUI>();
        m.rc = Make<RoleCultivate>();
        Make<Music>().gameObject.SetActive(true);
        m.rc.hechengWindow.flyStars = m.rc.hechengWindow.flyStars[..5];   // five stars
        m.rc.hechengWindow.flyStarsSetEff = m.rc.hechengWindow.flyStarsSetEff[..5];
        m.bar.gameObject.SetActive(true);
        m.popui.gameObject.SetActive(true);
        return m;
    }

    static Servers.Player Owner(params int[] shards)
    {
        Servers.Player p = Game.Enter();
        lock (Game.servers)
        {
            for (int i = 0; i < shards.Length; i += 2)
                Game.servers.Award(p, shards[i], shards[i + 1]);
            Game.servers.Award(p, -1, 20000);
        }
        Game.Reenter();
        return p;
    }

    [Fact]
    public void FusionSpendsTheShardsAndMakesTheCard()
    {
        Servers.Player p = Owner(201, 40, 202, 5);
        Main m = MainScene();
        var card = Make<PackElement_Card>();
        card.gameObject.SetActive(true);
        // too few shards: no merge button, and the server refuses a merge all the same
        card.data = DataManager.myroles[202];
        card.resetView(false);
        Assert.False(card.hechengBtn.activeSelf);
        MSGRole.reqHecheng(202);
        card.data = DataManager.myroles[201];
        card.resetView(false);
        Assert.True(card.hechengBtn.activeSelf);
        m.rc.hechengWindow.gameObject.SetActive(false);
        card.heChengBtn();
        Assert.True(HeadlessLoop.RunUntil(() => m.rc.hechengWindow.gameObject.activeSelf, 10));
        Assert.Equal(1, DataManager.myroles[201].roleStar);
        var stored = p.data.rolelist.rolelist.Find(r => r.key == 201);
        Assert.Equal((1, 10, 19000), (stored.roleStar, stored.suiPianCount, p.data.playerinfo.gongde));
        Assert.Equal((-1, 5), (p.data.rolelist.rolelist.Find(r => r.key == 202).roleStar, p.data.rolelist.rolelist.Find(r => r.key == 202).suiPianCount));
    }
}
