/*
 * Binds a GameObject to a Lua script and forwards lifecycle events and button presses, by name, to
 * functions in the shared LuaMGR state. The script file is run lazily, once, on the first
 * forwarded call. The bool flags choose which lifecycle events are forwarded.
 */
using LuaInterface;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using LuaState = LuaInterface.LuaState;
public class LuaBehaviour : MonoBehaviour
{
    public string BindLuaFile;
    public bool hasDoFile;

    public bool awakefunc;
    public bool startfunc;
    public bool updatefunc;
    public bool enablefunc;

    public DateTime fileprewriteTime;
    public float fileCheckTimer;
    public float fileCheckInterval = 0.2f;
    // Use this for initialization
    void Awake()
    {
        if (awakefunc)
            callFunc("awake", transform);
    }

    void Start()
    {
    }

    void test()
    {
        PlayerData pd = new PlayerData();
        pd.gongde = 100;
        pd.jingli = 20;
        pd.zuanshi = 1232;
        callFunc("show", transform);
    }

    void reload()
    {
        awakefunc = true;
        startfunc = true;
        updatefunc = true;
        enablefunc = true;

    }


    private void OnEnable()
    {
        if (enablefunc)
            callFunc("enable", transform);
        // Records the bound script's last write time, looked up in the Lua folder under
        // Application.dataPath.
        fileprewriteTime = File.GetLastWriteTime(Application.dataPath + "/Lua/" + BindLuaFile + ".lua");
    }

    public void callFunc(string name, params object[] p)
    {
        // hasDoFile makes DoFile run only once per component; every later call goes straight to
        // LuaMGR.callFunc, which looks the function up by name in the global Lua state.
        if (!hasDoFile)
        {
            hasDoFile = true;
            LuaMGR.luaState.DoFile(BindLuaFile + ".lua");
        }

        LuaMGR.callFunc(name, p);
    }

    public void callFunc1(string name, object o)
    {
        callFunc(name, new object[] { o });
    }

    /// <summary>
    /// Uses the button's object name as the Lua function name and passes the button as its only
    /// argument.
    /// </summary>
    public void callLuaFunc(Button btn)
    {
        callFunc(btn.name, btn);
    }
}
