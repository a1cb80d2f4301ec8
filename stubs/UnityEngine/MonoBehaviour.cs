// Stands in for UnityEngine.MonoBehaviour and the coroutine machinery: engine messages (Awake, OnEnable,
// Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit, OnLevelWasLoaded) found by reflection on
// public or private methods and sent in the engine's order; StartCoroutine / StopCoroutine /
// StopAllCoroutines with the yield instructions (null, WaitForSeconds, WaitForEndOfFrame, WaitUntil,
// WaitWhile, CustomYieldInstruction, AsyncOperation, a Coroutine, a nested IEnumerator).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal enum Msg { Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, OnApplicationQuit, OnLevelWasLoaded }
        static readonly Dictionary<Type, MethodInfo[]> messageCache = new Dictionary<Type, MethodInfo[]>();

        internal bool awoken, enableSent, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        internal MethodInfo Message(Msg m)
        {
            Type type = GetType();
            if (!messageCache.TryGetValue(type, out MethodInfo[] found))
            {
                string[] names = Enum.GetNames(typeof(Msg));
                found = new MethodInfo[names.Length];
                for (int i = 0; i < names.Length; i++)
                {
                    int argc = i == (int)Msg.OnLevelWasLoaded ? 1 : 0;
                    for (Type t = type; t != null && t != typeof(MonoBehaviour) && found[i] == null; t = t.BaseType)
                        foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (mi.Name == names[i] && mi.GetParameters().Length == argc) { found[i] = mi; break; }
                }
                messageCache[type] = found;
            }
            return found[(int)m];
        }
        internal bool Has(Msg m) { return Message(m) != null; }

        // Sends one engine message; an exception is logged and the frame goes on, as in the engine.
        internal void Send(Msg m, params object[] args)
        {
            MethodInfo mi = Message(m);
            if (mi == null) return;
            object result;
            try { result = mi.Invoke(this, args.Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
            if (result is IEnumerator routine && !destroyed && gameObject.activeInHierarchy) StartCoroutine(routine);
        }

        // The GameObject became active in the hierarchy (or the behaviour was added to an active one).
        internal void Activate()
        {
            if (destroyed || !gameObject.activeInHierarchy) return;
            if (!awoken) { awoken = true; Send(Msg.Awake); }
            if (enabled && !enableSent && !destroyed && gameObject.activeInHierarchy) { enableSent = true; Send(Msg.OnEnable); }
        }
        internal void Deactivate()
        {
            if (enableSent) { enableSent = false; Send(Msg.OnDisable); }
            StopAllCoroutines();
        }
        internal override void EnabledChanged()
        {
            if (!awoken || destroyed || !gameObject.activeInHierarchy) return;
            if (enabled && !enableSent) { enableSent = true; Send(Msg.OnEnable); }
            else if (!enabled && enableSent) { enableSent = false; Send(Msg.OnDisable); }
        }
        internal void Teardown()
        {
            if (destroyed) return;
            if (enableSent) { enableSent = false; Send(Msg.OnDisable); }
            if (awoken) Send(Msg.OnDestroy);
            StopAllCoroutines();
            destroyed = true;
        }
        internal override void OnRemoved() { Teardown(); }
        internal override Component CloneComponent()
        {
            var c = (MonoBehaviour)base.CloneComponent();
            c.awoken = c.enableSent = c.started = false;
            c.routines = new List<Coroutine>();
            return c;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (destroyed || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            routines.Add(co);
            HeadlessLoop.coroutines.Add(co);
            co.Step();
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines() { foreach (Coroutine co in routines.ToArray()) co.Stop(); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float resumeAt;
        int yieldedInFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
            HeadlessLoop.coroutines.Remove(this);
        }

        // Runs the routine up to its next yield; a yielded IEnumerator runs nested, in place. As in the engine,
        // a nested routine that ends without yielding once lets its caller go on in the next frame, not this one.
        internal void Step()
        {
            bool nestedYielded = true;
            while (!done)
            {
                if (stack.Count == 0) { Stop(); return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (nestedYielded || stack.Count == 0) continue;
                    waitingFor = null;
                    yieldedInFrame = HeadlessLoop.FrameCount;
                    return;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); nestedYielded = false; continue; }
                waitingFor = y;
                yieldedInFrame = HeadlessLoop.FrameCount;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
        }

        // Called once per frame after Update (endOfFrame false) and once at the end of the frame (true).
        internal void Resume(bool endOfFrame)
        {
            if (done) return;
            bool ready;
            try { ready = endOfFrame ? waitingFor is WaitForEndOfFrame : IsReady(); }
            catch (Exception e) { Debug.LogException(e); Stop(); return; }
            if (ready) Step();
        }
        // Whatever it waits on, a routine resumes in a later frame than the one it yielded in.
        bool IsReady()
        {
            if (HeadlessLoop.FrameCount <= yieldedInFrame) return false;
            switch (waitingFor)
            {
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return Time.time >= resumeAt;
                case CustomYieldInstruction c: return !c.keepWaiting;
                case AsyncOperation op: return op.isDone;
                case Coroutine co: return co.done;
                default: return true;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // A yield instruction the routine waits on while keepWaiting is true (checked once a frame).
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    // Work that finishes later (bundle / scene loads); coroutines that yield it resume once isDone.
    public class AsyncOperation : YieldInstruction
    {
        volatile bool finished;
        public bool isDone { get { return finished; } }
        internal void Finish() { finished = true; }
    }

    public static class Time
    {
        internal static float now, delta, scale = 1f;
        public static float time { get { return now; } }
        public static float deltaTime { get { return delta; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }
}
