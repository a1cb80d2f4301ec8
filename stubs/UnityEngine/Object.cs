// Stands in for UnityEngine.Object, Component and Behaviour: identity, the "destroyed object equals null"
// comparison, Instantiate (deep copy of an object tree), Destroy / DestroyImmediate / DontDestroyOnLoad
// and FindObject(s)OfType, plus the editor attributes the scripts carry (they only need to exist).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = System.Threading.Interlocked.Increment(ref nextId);
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value ?? ""; } }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // Destroy takes effect at the end of the current frame (HeadlessLoop runs it).
        public static void Destroy(Object obj) { if (!IsNull(obj)) HeadlessLoop.DestroyLater(obj); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // DontDestroyOnLoad here moves the whole root of a child object into the
            // DontDestroyOnLoad scene. Unity instead warns that DontDestroyOnLoad only works for
            // root GameObjects or for components on root GameObjects.
            if (go != null) go.transform.root.gameObject.sceneData = SceneManagement.SceneManager.dontDestroyScene;
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, true); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null) return (T)original.CloneAsset();
            GameObject copy = GameObject.CloneTree(go, parent, worldPositionStays);
            if (original is GameObject) return (T)(Object)copy;
            int index = go.components.IndexOf((Component)(Object)original);
            return (T)(Object)copy.components[index];
        }
        // Non-scene objects (assets) are copied memberwise.
        internal virtual Object CloneAsset()
        {
            Object o = (Object)MemberwiseClone();
            o.SetFreshId();
            return o;
        }
        internal void SetFreshId() { id = System.Threading.Interlocked.Increment(ref nextId); destroyed = false; }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }
        // Objects on active GameObjects only, as the engine does (disabled behaviours included).
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in GameObject.live)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed) found.Add(t);
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform) { Debug.LogError("Can't destroy Transform component of '" + name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); return; }
            gameObject.RemoveComponent(this);
        }
        // The memberwise copy Instantiate starts from; components with inner state reset it.
        internal virtual Component CloneComponent()
        {
            var c = (Component)MemberwiseClone();
            c.SetFreshId();
            return c;
        }
        // Called by the GameObject when this component goes away (OnDisable / OnDestroy for behaviours).
        internal virtual void OnRemoved() { destroyed = true; }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                EnabledChanged();
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
        internal virtual void EnabledChanged() { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    /// <summary>
    /// This stub drops the header text. Unity's HeaderAttribute derives from PropertyAttribute and
    /// keeps the text in a public header field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    /// <summary>
    /// RequireComponent has only the one-type constructor here. Unity also takes two or three
    /// types, stored in m_Type1 and m_Type2.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public Type m_Type0; public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; } }
}

// The AOT marker Unity's IL2CPP reads on static callbacks handed to native code (the generated Lua wraps
// carry it). It only needs to exist: nothing is compiled ahead of time here.
[AttributeUsage(AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type type) { } }
