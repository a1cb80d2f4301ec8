// Stands in for the engine's player loop. Not a Unity API: the host program drives frames with it.
//
//   HeadlessLoop.Platform = RuntimePlatform.WindowsPlayer;   // what Application.platform reports
//   var go = new GameObject("Main"); go.AddComponent<Main>();   // Awake + OnEnable run now
//   HeadlessLoop.Tick();                        // one frame
//   HeadlessLoop.RunFrames(120);                // n frames (stops early after Application.Quit)
//   HeadlessLoop.RunUntil(() => done, 30);      // frames until done() or 30 s of wall-clock time
//
// One frame, in the engine's order: finished background work is handed over (WWW, async loads);
// Time advances (FrameSeconds of game time per frame, times Time.timeScale); Start for behaviours
// not started yet; FixedUpdate (0..n times, 0.02 s steps); Update; coroutines waiting on null /
// WaitForSeconds / WaitUntil / WaitWhile / CustomYieldInstruction / AsyncOperation / Coroutine;
// Animator states advance;
// LateUpdate; the UI layout pass (dirty ContentSizeFitters); coroutines waiting on WaitForEndOfFrame;
// then objects passed to Destroy are destroyed (OnDisable, OnDestroy).
// With Paced = true a frame never ends before its game time has passed on the wall clock, so timers
// in the game keep step with real network traffic.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
    public static class HeadlessLoop
    {
        const float FrameSeconds = 1f / 60f;
        public static bool Paced;
        internal static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

        // The root of the data folders, a folder "data" next to the program: Application.dataPath =
        // DataRoot/Data (StreamingAssets below it), persistentDataPath = DataRoot/Persistent.
        internal static readonly string DataRoot = Path.Combine(AppContext.BaseDirectory, "data");

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly ConcurrentQueue<Action> mainThread = new ConcurrentQueue<Action>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrameAt, fixedAccumulator;
        const float FixedStep = 0.02f;

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }
        internal static void DestroyLater(Object obj) { toDestroy.Add(obj); }
        // Runs an action on the frame loop's thread at the start of the next frame (safe from any thread).
        internal static void Post(Action action) { mainThread.Enqueue(action); }

        public static void Tick()
        {
            while (mainThread.TryDequeue(out Action a))
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }

            if (Paced)
            {
                double wait = lastFrameAt + FrameSeconds - clock.Elapsed.TotalSeconds;
                if (wait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            lastFrameAt = clock.Elapsed.TotalSeconds;
            Time.delta = FrameSeconds * Time.scale;
            Time.now += Time.delta;
            FrameCount++;

            behaviours.RemoveAll(b => b.destroyed);
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
                if (!mb.started && mb.awoken && Live(mb)) { mb.started = true; mb.Send(MonoBehaviour.Msg.Start); }

            for (fixedAccumulator += Time.delta; fixedAccumulator >= FixedStep; fixedAccumulator -= FixedStep)
                Send(all, MonoBehaviour.Msg.FixedUpdate);
            Send(all, MonoBehaviour.Msg.Update);
            foreach (Coroutine co in coroutines.ToArray()) co.Resume(false);
            Animator.AdvanceAll(Time.delta);
            Send(all, MonoBehaviour.Msg.LateUpdate);
            UI.ContentSizeFitter.RunLayout();
            foreach (Coroutine co in coroutines.ToArray()) co.Resume(true);

            for (int i = 0; i < toDestroy.Count; i++)
                if (toDestroy[i]) toDestroy[i].DestroyNow();
            toDestroy.Clear();
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }
        static void Send(MonoBehaviour[] all, MonoBehaviour.Msg m)
        {
            foreach (MonoBehaviour mb in all)
                if (mb.started && Live(mb) && mb.Has(m)) mb.Send(m);
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n && !QuitRequested; i++) Tick();
        }

        // Runs frames until done() holds, Application.Quit is called or timeoutSeconds of wall-clock
        // time pass; returns done().
        public static bool RunUntil(Func<bool> done, double timeoutSeconds)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (QuitRequested || sw.Elapsed.TotalSeconds > timeoutSeconds) return false;
                Tick();
            }
            return true;
        }

        // Application-wide messages (OnApplicationQuit, OnLevelWasLoaded) to every live behaviour.
        internal static void Broadcast(MonoBehaviour.Msg m, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.destroyed && mb.awoken) mb.Send(m, args);
        }
    }
}
