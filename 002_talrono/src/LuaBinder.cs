using System;
using LuaInterface;

/// <summary>
/// Registers the project's Lua bindings (every *Wrap class) in the state, in the form ToLua generates:
/// global classes first, then the LuaInterface module.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		L.BeginModule(null);
		DataManagerWrap.Register(L);
		GameConfigWrap.Register(L);
		PlayerDataWrap.Register(L);
		PlayerInfoWrap.Register(L);
		lucallWrap.Register(L);
		libaoDataWrap.Register(L);
		L.BeginModule("LuaInterface");
		LuaInterface_EventObjectWrap.Register(L);
		LuaInterface_LuaConstructorWrap.Register(L);
		LuaInterface_LuaFieldWrap.Register(L);
		LuaInterface_LuaMethodWrap.Register(L);
		LuaInterface_LuaPropertyWrap.Register(L);
		L.EndModule();
		L.EndModule();
	}
}
