// Stands in for UnityEngine.GameObject: a named node that owns a Transform and a list of components, with
// activation (SetActive / activeSelf / activeInHierarchy driving Awake / OnEnable / OnDisable), component
// lookup, GameObject.Find by name or "a/b" path, CreatePrimitive and the copy made by Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Cube = 3 }

    public sealed class GameObject : Object
    {
        // Every GameObject not yet destroyed, in creation order (FindObjectsOfType and the frame loop walk it).
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal SceneData sceneData;
        bool selfActive = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool rect)
        {
            this.name = name;
            sceneData = SceneManager.activeData;
            live.Add(this);
            Transform t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.selfActive) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores this silently, unlike Unity, which throws when a
            // destroyed GameObject is used.
            if (selfActive == value || destroyed) return;
            bool was = activeInHierarchy;
            selfActive = value;
            if (was != activeInHierarchy) PropagateActive(value);
        }

        // Sends Awake / OnEnable (or OnDisable) down the part of the tree whose activeInHierarchy just changed.
        internal void PropagateActive(bool active)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (active) mb.Activate(); else mb.Deactivate();
                }
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.PropagateActive(active);
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // No collider is added, unlike Unity, which gives a primitive cube a BoxCollider.
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().mesh = new Mesh();
            go.AddComponent<MeshRenderer>();
            return go;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        internal Component AddComponent(Type type)
        {
            // Only the first type of each RequireComponent is honoured, unlike Unity, which also
            // adds the second and third.
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            if (type == typeof(RectTransform))
            {
                if (transform is RectTransform) return transform;
                var rt = new RectTransform();
                rt.gameObject = this;
                rt.TakePlaceOf(transform);
                components[0] = rt;
                return rt;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                HeadlessLoop.Register(mb);
                if (activeInHierarchy) mb.Activate();
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (!components.Remove(c)) return;
            c.OnRemoved();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }
        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        internal T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }
        // Active objects only: this one and its descendants.
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }
        internal T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        // By name, or by path "a/b/c" ("/a/b" starts at a root object); active objects only.
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool fromRoot = name.StartsWith("/");
            string first = fromRoot ? parts[1] : parts[0];
            string rest = string.Join("/", parts, fromRoot ? 2 : 1, parts.Length - (fromRoot ? 2 : 1));
            foreach (GameObject go in live.ToArray())
            {
                if (go.destroyed || go.name != first || !go.activeInHierarchy) continue;
                if (fromRoot && go.transform.parent != null) continue;
                Transform hit = rest.Length == 0 ? go.transform : go.transform.Find(rest);
                if (hit != null && hit.gameObject.activeInHierarchy) return hit.gameObject;
            }
            return null;
        }

        // The whole tree goes: first OnDisable down the tree (as on deactivation), then OnDestroy, parents
        // before children.
        internal override void DestroyNow()
        {
            if (destroyed) return;
            var tree = new List<GameObject>();
            CollectTree(this, tree);
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) mb.Deactivate();
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) mb.Teardown(); else c.destroyed = true;
                go.destroyed = true;
                live.Remove(go);
            }
            transform.DetachFromParent();
        }
        static void CollectTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children) CollectTree(child.gameObject, tree);
        }

        // The copy Instantiate makes: same tree, components copied memberwise, references that point inside
        // the original tree re-pointed at the matching copies, then Awake / OnEnable for the active part.
        internal static GameObject CloneTree(GameObject original, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyNode(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            if (parent != null) copy.transform.SetParentSilently(parent, worldPositionStays);
            foreach (Object o in map.Values)
                if (o is MonoBehaviour mb) HeadlessLoop.Register(mb);
            if (copy.activeInHierarchy) copy.PropagateActive(true);
            return copy;
        }
        static GameObject CopyNode(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform);
            go.selfActive = src.selfActive;
            map[src] = go;
            go.transform.CopyPlacement(src.transform);
            map[src.transform] = go.transform;
            for (int i = 1; i < src.components.Count; i++)
            {
                // Every field is copied, private ones included, unlike Unity's Instantiate, which
                // copies only serialized fields and leaves the rest at their defaults.
                Component c = src.components[i].CloneComponent();
                c.gameObject = go;
                go.components.Add(c);
                map[src.components[i]] = c;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyNode(child.gameObject, map);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            // Only direct fields, Object arrays and List<Object> fields are re-pointed, and
            // readonly fields are skipped. References held inside nested classes or other
            // collections still point at the original tree, unlike Unity, which re-points
            // references wherever serialization reaches.
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v == null || f.IsInitOnly) continue;
                    if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(c, n); }
                    else if (v is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        var na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) na.SetValue(n, i);
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)
                             && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out Object n) ? n : e);
                        f.SetValue(c, nl);
                    }
                }
        }
    }
}
