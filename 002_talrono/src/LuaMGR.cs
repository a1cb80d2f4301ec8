/*
 * Owns the single shared LuaState and its helpers for the whole program. Init builds and starts
 * the state once. After that, addLuaLooper, registCoroutine, callFunc and the profiler methods all
 * use it. Destroy tears the state down and sets it to null, so calls made after Destroy find no
 * state. OnSceneLoaded forwards the scene name to a Lua level-load function when one is set, and
 * it refreshes the delegate map.
 */
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public static class LuaMGR
{
    public static LuaState luaState = null;
    private static LuaLooper loop = null;
    private static LuaFunction levelLoadFunc;
    private static LuaTable profiler;
    private static bool openLuaSocket;
    private static bool beZbStart;

    static bool hasInit;
    public static void Init()
    {
        // hasInit makes repeated Init calls do nothing, so the state and its libraries are created
        // only once.
        if (hasInit)
            return;
        hasInit = true;
        LuaFileUtils file = LuaFileUtils.Instance;

        luaState = new LuaState();
        luaM lf = new luaM(luaState);

        lf.OpenLibs();
        if (LuaConst.openLuaSocket)
        {
            lf.OpenLuaSocket();
        }

        if (LuaConst.openLuaDebugger)
        {
            lf.OpenZbsDebugger("localhost");
        }

        // Empties the Lua stack after the libraries are opened, then binds the C# wrappers and
        // delegate factories before Start runs the state.
        luaState.LuaSetTop(0);

        LuaBinder.Bind(luaState);
        DelegateFactory.Init();
        luaState.Start();
    }

    public static void addLuaLooper(GameObject obj)
    {
        loop = obj.AddComponent<LuaLooper>();
        loop.luaState = luaState;
    }

    public static void registCoroutine(MonoBehaviour mb)
    {
        LuaCoroutine.Register(luaState, mb);
    }

    static UnityAction<Scene, LoadSceneMode> sceneLoadedAction;
    static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (levelLoadFunc != null)
        {
            levelLoadFunc.BeginPCall();
            levelLoadFunc.Push(scene.name);
            levelLoadFunc.PCall();
            levelLoadFunc.EndPCall();
        }

        if (luaState != null)
        {
            luaState.RefreshDelegateMap();
        }
    }

    public static void refreshDelegateMap()
    {
        luaState.RefreshDelegateMap();
    }
    /// <summary>
    /// 销毁Lua时调用
    /// </summary>
    public static void Destroy()
    {
        if (luaState != null)
        {
            SceneManager.sceneLoaded -= OnSceneLoaded;
            luaState.Call("OnApplicationQuit", false);
            // 回收Profiler中的Lua内存面板
            DetachProfiler();
            // luaState is set to null before the looper and state are disposed, so the null checks
            // elsewhere see no state during teardown; the local copy keeps the state for the final
            // Dispose.
            LuaState state = luaState;
            luaState = null;

            if (levelLoadFunc != null)
            {
                levelLoadFunc.Dispose();
                levelLoadFunc = null;
            }

            if (loop != null)
            {
                loop.Destroy();
                loop = null;
            }

            state.Dispose();
        }
    }

    public static void callFunc(string name, params object[] p)
    {
        // Looks up a global Lua function by name, and nothing is called when none exists.
        // Arguments are pushed in order between BeginPCall and EndPCall, and PCall runs the
        // function in protected mode.
        LuaFunction func = luaState.GetFunction(name, true);

        if (func != null)
        {
            func.BeginPCall();
            for (int i = 0; i < p.Length; i++)
                func.Push(p[i]);
            func.PCall();
            func.EndPCall();
        }
    }

    public static void dofile(string fileName)
    {
        luaState.DoFile(fileName);
    }

    /// <summary>
    /// 获取lua looper
    /// </summary>
    /// <returns></returns>
    public static LuaLooper GetLooper()
    {
        return loop;
    }

    /// <summary>
    /// 连接性能分析器
    /// </summary>
    public static void AttachProfiler()
    {
        // Requires the profiler module only on the first attach; later calls do nothing while
        // profiler is set.
        if (profiler == null)
        {
            profiler = luaState.Require<LuaTable>("UnityEngine.Profiler");
            profiler.Call("start", profiler);
        }
    }

    /// <summary>
    /// 断开性能分析器
    /// </summary>
    public static void DetachProfiler()
    {
        // Stops and disposes the profiler table and clears LuaProfiler data; does nothing if no
        // profiler was attached.
        if (profiler != null)
        {
            profiler.Call("stop", profiler);
            profiler.Dispose();
            LuaProfiler.Clear();
        }
    }
}
