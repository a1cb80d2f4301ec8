using LuaInterface;
using UnityEngine;

/// <summary>
/// Opens the extra Lua libraries of the game's LuaState. pb, struct and lpeg, LuaSocket and the ZeroBrane
/// debugger (mobdebug, which needs LuaSocket) are native tolua libraries that this Lua build does not
/// have: each call says so in the log.
/// </summary>
public class luaM
{
    public luaM(LuaState state)
    {
    }

    public void OpenLibs()
    {
        Debug.Log("luaM.OpenLibs: pb, struct and lpeg are not in this Lua build; only Lua's standard libraries are open");
    }

    public void OpenLuaSocket()
    {
        Debug.LogWarning("luaM.OpenLuaSocket: LuaSocket is not in this Lua build");
    }

    public void OpenZbsDebugger(string ip = "localhost")
    {
        Debug.LogWarning("luaM.OpenZbsDebugger(" + ip + "): the ZeroBrane debugger needs LuaSocket, which is not in this Lua build");
    }
}
