using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of an engine scene as its prefabs give them, for the tests of its jobs. A window is a component
/// on a new object, built inactive; each public field still empty gets a part named after it: a child object
/// holding the part's component (a game window filled the same way, six deep), a [Serializable] plain class
/// (its parts on the owner), an array of Length parts (of sprites 12), blank sprites, empty strings and events.
/// A field naming a window being built (its owner) or a root window made before refers to it: one object each.
/// </summary>
public class Scene
{
    public readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>An array field's length, by its name.</summary>
    public Func<string, int> Length = name => 8;
    /// <summary>Each part in a panel of its own (code that hides a part's parent expects one).</summary>
    public bool Panels;
    /// <summary>Runs on each component made, before it is filled.</summary>
    public Action<Component> Made;
    readonly Dictionary<Type, Component> windows = new Dictionary<Type, Component>();
    readonly Dictionary<Type, Component> building = new Dictionary<Type, Component>();
    const int Depth = 6;

    static bool Game(Type t) { return t.Assembly == typeof(Main).Assembly; }

    /// <summary>A window: under parent, opened once made; else a root of the scene (one a type), closed until the test opens it.</summary>
    public T Make<T>(Transform parent = null, string name = null) where T : Component
    {
        if (parent == null && windows.TryGetValue(typeof(T), out Component c))
            return (T)c;
        c = Make(typeof(T), parent, name ?? typeof(T).Name, 0);
        if (parent == null)
            windows[typeof(T)] = c;
        return (T)c;
    }

    /// <summary>A part of type t under parent (RectTransform: a bare child), made anew.</summary>
    public Component Make(Type t, Transform parent, string name) { return Make(t, parent, name, 0); }

    /// <summary>A window made otherwise (Main) that the windows' fields refer to.</summary>
    public T Add<T>(T c) where T : Component { windows[typeof(T)] = c; return c; }

    Component Make(Type t, Transform parent, string name, int depth)
    {
        if (building.TryGetValue(t, out Component c))
            return c;
        if (parent != null && Panels)
            parent = global::Game.Go(name + "Panel", parent).transform;
        GameObject go = global::Game.Go(name, parent, false);
        if (parent == null)
            roots.Add(go);
        c = typeof(Transform).IsAssignableFrom(t) ? go.transform : (Component)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(t).Invoke(go, null);
        if (c is Image i)
            i.sprite = new Sprite();
        Made?.Invoke(c);
        if (Game(t))
        {
            building[t] = c;
            Fill(c, go.transform, depth);
            building.Remove(t);
        }
        if (parent != null)
            go.SetActive(true);
        return c;
    }

    /// <summary>Fills o's empty public fields (null, destroyed, no entries) with parts under at.</summary>
    public void Fill(object o, Transform at, int depth = 0)
    {
        foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object v = f.GetValue(o);
            if (!f.IsDefined(typeof(HideInInspector)) && (v == null || v is UnityEngine.Object u && !u || v is Array a && a.Length == 0))
                f.SetValue(o, Part(f.FieldType, f.Name, at, depth));
        }
    }

    object Part(Type t, string name, Transform at, int depth)
    {
        if (t == typeof(string))
            return string.Empty;
        if (!t.IsSZArray)
            return Element(t, name, at, depth);
        Array a = Array.CreateInstance(t.GetElementType(), t == typeof(Sprite[]) ? 12 : Length(name));
        for (int i = 0; i < a.Length; i++)
            a.SetValue(Element(t.GetElementType(), name + i, at, depth), i);
        return a;
    }

    object Element(Type t, string name, Transform at, int depth)
    {
        if (windows.TryGetValue(t, out Component w))
            return w;
        if (t == typeof(Sprite))
            return new Sprite { name = name };
        if (t == typeof(GameObject))
            return Make(typeof(Transform), at, name, depth).gameObject;
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Main) && (Game(t) ? depth < Depth : depth <= Depth))
            return Make(t, at, name, depth + 1);
        if (t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && (Game(t) && t.IsDefined(typeof(SerializableAttribute)) || t.Namespace == "UnityEngine.Events"))
        {
            object o = Activator.CreateInstance(t);
            if (Game(t) && depth < Depth)
                Fill(o, at, depth + 1);
            return o;
        }
        return null;
    }

    /// <summary>Main's team set and its fight (a stage's pk page, the challenge), wired as the main scene wires them.</summary>
    public void Fights(Main m)
    {
        m.fight = Make<Fight>();
        m.fightconfig = Make<FightSet>();
        // the set's tabs: the challenge's (0) attack, the stage's (1) adventure, the main page's (2) defence
        SingleSelectBtn[] tabs = m.fightconfig.selectGroup.selectBtns;
        foreach (SingleSelectBtn b in tabs)
            b.group = m.fightconfig.selectGroup;
        tabs[0].onSelect.AddListener(m.fightconfig.onSelJinGong);
        tabs[1].onSelect.AddListener(m.fightconfig.onSelMaoXian);
        tabs[2].onSelect.AddListener(m.fightconfig.onSelFangShou);
        m.fight.zhandouKaishiEffect.AddComponent<Animator>().Play("kaishi");   // the effect's controller plays its start clip
        for (int i = 0; i < 6; i++)   // the six fighters as the editor's PresetFight.preSetFight left them in the prefab
        {
            m.fight.roles[i].anim = (Animator)Make(typeof(Animator), m.fight.roles[i].transform, "anim");
            m.fight.roles[i].moveRect = (RectTransform)m.fight.roles[i].transform;
        }
        Pack p = m.fightconfig.p;
        p.gameObject.AddComponent<ScrollRect>();
        p.itemtemplate = Make(typeof(PackElement_Card), p.transform, "card").gameObject;
    }

    /// <summary>Opens the roots (Awake sees their references), all but those given.</summary>
    public void Open(params Component[] closed)
    {
        foreach (GameObject r in roots)
            r.SetActive(!closed.Any(x => x.gameObject == r));
    }

    public void Clear()
    {
        foreach (GameObject r in roots)
            UnityEngine.Object.DestroyImmediate(r);
        roots.Clear();
        windows.Clear();
    }
}
