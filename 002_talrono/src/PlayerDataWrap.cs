/*
 * Exposes the PlayerData class to Lua scripts through ToLua. Register builds a Lua class table
 * with a New constructor and ten named fields, each mapped to a getter and a setter callback.
 * Every callback follows the Lua C function contract: it reads its self object from stack slot 1
 * and any assigned value from slot 2, then returns how many results it pushed. Getters return 1
 * and setters return 0. Any .NET exception inside a callback is caught and handed back to Lua as a
 * Lua error rather than crossing the native boundary.
 */
using System;
using LuaInterface;

public class PlayerDataWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table with object as its base type. Every RegFunction and
		// RegVar below attaches to that table, so they must stay between this call and EndClass.
		L.BeginClass(typeof(PlayerData), typeof(object));
		// Lua code calls PlayerData.New() to construct an instance. __tostring lets tostring(obj)
		// in Lua use the shared ToLua string conversion.
		L.RegFunction("New", _CreatePlayerData);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar binds a field name to a getter and setter pair, so reading obj.tili in Lua
		// runs get_tili and assigning obj.tili = 5 runs set_tili.
		L.RegVar("name", get_name, set_name);
		L.RegVar("vipkey", get_vipkey, set_vipkey);
		L.RegVar("zuanshi", get_zuanshi, set_zuanshi);
		L.RegVar("gongde", get_gongde, set_gongde);
		L.RegVar("tiaozhanjuan", get_tiaozhanjuan, set_tiaozhanjuan);
		L.RegVar("renqijuan", get_renqijuan, set_renqijuan);
		L.RegVar("tili", get_tili, set_tili);
		L.RegVar("jingli", get_jingli, set_jingli);
		L.RegVar("volum1", get_volum1, set_volum1);
		L.RegVar("volum2", get_volum2, set_volum2);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback, which ahead-of-time compiled
	/// builds need before a managed method can be handed to the Lua runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatePlayerData(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments passed. Only New() with no arguments is
			// accepted, so PlayerData.New(1) takes the throw path.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				PlayerData playerData = new PlayerData();
				ToLua.PushObject(L, playerData);
				// One result, the new object, is left on the stack for the Lua caller.
				return 1;
			}
			// Any nonzero argument count raises a Lua error carrying this message.
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PlayerData.New");
		}
		catch (Exception ex)
		{
			// Converts the caught exception into a Lua error so it does not unwind through native
			// Lua frames.
			return LuaDLL.toluaL_exception(L, ex);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_name(IntPtr L)
	{
		// Declared outside the try so the catch can still pass along whatever was read from slot
		// 1, or null if reading it failed.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If slot 1 holds some other type, the cast throws InvalidCastException. If it holds
			// null, the cast succeeds but the field read below throws NullReferenceException. Both
			// cases land in the catch.
			PlayerData playerData = (PlayerData)obj;
			string result = playerData.name;
			// name is the only field pushed as a string. Every other getter pushes an integer.
			LuaDLL.lua_pushstring(L, result);
			return 1;
		}
		catch (Exception ex)
		{
			// Both obj and the nil-index message text are handed to toluaL_exception along with
			// the caught exception.
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index name on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vipkey(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.vipkey;
			// Integer fields are pushed with lua_pushinteger, so Lua sees whole numbers. The
			// remaining integer getters repeat this shape with only the field changed.
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index vipkey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_zuanshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.zuanshi;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index zuanshi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gongde(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.gongde;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index gongde on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tiaozhanjuan(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.tiaozhanjuan;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index tiaozhanjuan on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renqijuan(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.renqijuan;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index renqijuan on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tili(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.tili;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index tili on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_jingli(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.jingli;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index jingli on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_volum1(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.volum1;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index volum1 on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_volum2(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int v = playerData.volum2;
			LuaDLL.lua_pushinteger(L, v);
			return 1;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index volum2 on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_name(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			// Slot 2 holds the right-hand side of obj.name = value, and CheckString reads it as a
			// string.
			string text = ToLua.CheckString(L, 2);
			playerData.name = text;
			// Setters push nothing, so they report 0 results.
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index name on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vipkey(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			// luaL_checknumber raises a Lua error when slot 2 is not a number. The double is then
			// cast to int, truncating toward zero, so assigning 3.9 stores 3 and -2.5 stores -2.
			// Values outside the int range give an unspecified result under C#'s default unchecked
			// conversion.
			int vipkey = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.vipkey = vipkey;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index vipkey on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_zuanshi(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int zuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.zuanshi = zuanshi;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index zuanshi on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gongde(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			// This uses the same truncating conversion as vipkey, with no range or sign check, so
			// assigning -10 stores -10.
			int gongde = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.gongde = gongde;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index gongde on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tiaozhanjuan(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int tiaozhanjuan = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.tiaozhanjuan = tiaozhanjuan;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index tiaozhanjuan on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_renqijuan(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int renqijuan = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.renqijuan = renqijuan;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index renqijuan on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tili(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			// As with the other integer setters, a Lua string such as "7" reaches
			// luaL_checknumber, which accepts strings convertible to numbers under standard Lua
			// rules.
			int tili = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.tili = tili;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index tili on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_jingli(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int jingli = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.jingli = jingli;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index jingli on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_volum1(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			// The local is named volum but writes volum1; set_volum2 below handles the second
			// field in the same way.
			int volum = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.volum1 = volum;
			return 0;
		}
		catch (Exception ex)
		{
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index volum1 on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_volum2(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			PlayerData playerData = (PlayerData)obj;
			int volum2 = (int)LuaDLL.luaL_checknumber(L, 2);
			playerData.volum2 = volum2;
			return 0;
		}
		catch (Exception ex)
		{
			// Like every setter, the catch reuses the getter's nil-index wording, because a
			// missing target object fails the same way on write as on read.
			return LuaDLL.toluaL_exception(L, ex, obj, "attempt to index volum2 on a nil value");
		}
	}
}
