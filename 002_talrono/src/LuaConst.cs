/*
 * Holds static path and switch settings for the Lua runtime: source folders under the Unity data
 * path, a folder under the persistent data path, and flags for the socket library and the
 * debugger.
 */
using UnityEngine;

public static class LuaConst {
    public static string luaDir = Application.dataPath + "/Lua";                   //Lua逻辑代码目录
    public static string toluaDir = Application.dataPath + "/ToLua/Lua";           //ToLua代码目录
    public static string osDir = string.Empty;                        //热更新资源目录
    /// <summary>
    /// Field initializers run in declaration order when the class first loads, so luaResDir uses
    /// osDir's value at that moment and zbsDir uses luaResDir's; assigning osDir later changes
    /// neither of them.
    /// </summary>
    public static string luaResDir = string.Format("{0}/{1}/Lua", Application.persistentDataPath, osDir); //手机Lua存放目录
    public static string zbsDir = luaResDir + "/mobdebug/";                          //直接指定到mobdebug的目录
    public static bool openLuaSocket = false;     //是否打开Lua Socket库
    public static bool openLuaDebugger = false;         //是否打开Lua调试器
}
