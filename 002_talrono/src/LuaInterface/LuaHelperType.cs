/*
 * Delegate shapes for native Lua callbacks that receive a raw state pointer.
 */
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr luaState);
    public delegate void LuaHookFunc(IntPtr L, ref Lua_Debug ar);
}
