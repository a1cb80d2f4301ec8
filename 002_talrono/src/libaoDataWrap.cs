using System;
using LuaInterface;

/// <summary>
/// Binds libaoData to Lua, so the value DataManager.libao gives Lua has its fields. libaoData is a
/// struct: Lua holds a copy, a setter writes the changed copy back into its userdata (SetBack), and
/// the copy is stored with DataManager.libao = copy.
/// </summary>
public class libaoDataWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(libaoData), null);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("lingquAwardKey", get_lingquAwardKey, set_lingquAwardKey);
		L.RegVar("allcastZuanshi", get_allcastZuanshi, set_allcastZuanshi);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lingquAwardKey(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			libaoData libao = (libaoData)obj;
			LuaDLL.lua_pushinteger(L, libao.lingquAwardKey);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index lingquAwardKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_allcastZuanshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			libaoData libao = (libaoData)obj;
			LuaDLL.lua_pushinteger(L, libao.allcastZuanshi);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index allcastZuanshi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lingquAwardKey(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			libaoData libao = (libaoData)obj;
			libao.lingquAwardKey = (int)LuaDLL.luaL_checknumber(L, 2);
			ToLua.SetBack(L, 1, libao);
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index lingquAwardKey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_allcastZuanshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			libaoData libao = (libaoData)obj;
			libao.allcastZuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			ToLua.SetBack(L, 1, libao);
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index allcastZuanshi on a nil value");
		}
	}
}
