/*
 * Exposes the PlayerInfo class to Lua scripts through the ToLua binding layer. Register must be
 * run against a LuaState to install a constructor, three methods, a tostring hook and
 * getter/setter pairs for its fields. Each entry is a static callback that Lua invokes with a raw
 * state pointer. The callback reads its arguments from the Lua stack, checks their types, forwards
 * them to a PlayerInfo instance or static member, pushes any result and returns how many values it
 * pushed. Every callback catches exceptions and turns them into Lua errors through
 * toluaL_exception, and the wrapper keeps no state of its own.
 */
using System;
using LuaInterface;

public class PlayerInfoWrap
{
	public static void Register(LuaState L)
	{
		// Opens the Lua class table for PlayerInfo with System.Object as its base. Every
		// RegFunction and RegVar call below attaches to this table until EndClass closes it, so
		// they must stay between the two calls.
		L.BeginClass(typeof(PlayerInfo), typeof(System.Object), null);
		L.RegFunction("loadPlayerIcon", new LuaCSFunction(loadPlayerIcon));
		L.RegFunction("init", new LuaCSFunction(init));
		L.RegFunction("addZuanshi", new LuaCSFunction(addZuanshi));
		// Lua scripts construct instances with PlayerInfo.New(), which routes to
		// _CreatePlayerInfo; only the zero-argument form is accepted.
		L.RegFunction("New", new LuaCSFunction(_CreatePlayerInfo));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so reading player.account in Lua goes through
		// get_account and assigning to it goes through set_account.
		L.RegVar("account", new LuaCSFunction(get_account), new LuaCSFunction(set_account));
		L.RegVar("tdgAcount", new LuaCSFunction(get_tdgAcount), new LuaCSFunction(set_tdgAcount));
		L.RegVar("tili", new LuaCSFunction(get_tili), new LuaCSFunction(set_tili));
		L.RegVar("gongde", new LuaCSFunction(get_gongde), new LuaCSFunction(set_gongde));
		L.RegVar("zuanshi", new LuaCSFunction(get_zuanshi), new LuaCSFunction(set_zuanshi));
		L.RegVar("renQiJuan", new LuaCSFunction(get_renQiJuan), new LuaCSFunction(set_renQiJuan));
		L.RegVar("tiaozhanjuan", new LuaCSFunction(get_tiaozhanjuan), new LuaCSFunction(set_tiaozhanjuan));
		L.RegVar("saodaoJuan", new LuaCSFunction(get_saodaoJuan), new LuaCSFunction(set_saodaoJuan));
		L.RegVar("jingli", new LuaCSFunction(get_jingli), new LuaCSFunction(set_jingli));
		L.RegVar("linggan", new LuaCSFunction(get_linggan), new LuaCSFunction(set_linggan));
		L.RegVar("fightorder", new LuaCSFunction(get_fightorder), new LuaCSFunction(set_fightorder));
		L.RegVar("iconRes", new LuaCSFunction(get_iconRes), new LuaCSFunction(set_iconRes));
		L.RegVar("name", new LuaCSFunction(get_name), new LuaCSFunction(set_name));
		L.RegVar("roleID", new LuaCSFunction(get_roleID), new LuaCSFunction(set_roleID));
		L.RegVar("crateTime", new LuaCSFunction(get_crateTime), new LuaCSFunction(set_crateTime));
		// maxTili is given a null setter, so Lua can read it but not assign it; its getter reads a
		// static member rather than an instance field.
		L.RegVar("maxTili", new LuaCSFunction(get_maxTili), null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a native callback so it can be handed to the Lua
	/// runtime under ahead-of-time compilation; every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreatePlayerInfo(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which are the arguments passed
			// to New. A call such as PlayerInfo.New(5) gives a count of 1 and falls to the error
			// branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				PlayerInfo obj = new PlayerInfo();
				// Pushes the new object as the single result; returning 1 tells Lua how many
				// results were pushed.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Reports the argument mismatch back to Lua as an error carrying this message, and
				// passes its int through to satisfy the callback signature.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: PlayerInfo.New");
			}
		}
		catch (Exception e)
		{
			// Converts the caught C# exception into a Lua error so that it does not cross back
			// into the native Lua runtime.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int loadPlayerIcon(System.IntPtr L)
	{
		try
		{
            // loadPlayerIcon is static, so there is no receiver. Lua calls it as
            // PlayerInfo.loadPlayerIcon(image, str, fn) with the Image at index 1, and a wrong
            // argument count fails before any argument is read.
            ToLua.CheckArgsCount(L, 3);
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)ToLua.CheckObject<UnityEngine.UI.Image>(L, 1);
			System.String arg1 = ToLua.CheckString(L, 2);
			// CheckDelegate turns the Lua value at index 3 into a System.Action, so a Lua function
			// can be passed as the callback.
			System.Action arg2 = (System.Action)ToLua.CheckDelegate<System.Action>(L, 3);
            PlayerInfo.loadPlayerIcon(arg0, arg1, arg2);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int init(System.IntPtr L)
	{
		try
		{
            // Index 1 holds the PlayerInfo receiving the call (colon syntax, as in player:init(x),
            // supplies it) and index 2 holds the argument.
            ToLua.CheckArgsCount(L, 2);
			PlayerInfo obj = (PlayerInfo)ToLua.CheckObject<PlayerInfo>(L, 1);
			// This argument is talrono.evderex.PlayerInfo, a different type from the global
			// PlayerInfo wrapped here, so the full namespace is needed to tell the two apart.
			talrono.evderex.PlayerInfo arg0 = (talrono.evderex.PlayerInfo)ToLua.CheckObject<talrono.evderex.PlayerInfo>(L, 2);
            obj.init(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addZuanshi(System.IntPtr L)
	{
		try
		{
            ToLua.CheckArgsCount(L, 3);
			PlayerInfo obj = (PlayerInfo)ToLua.CheckObject<PlayerInfo>(L, 1);
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 3.7 arrives as 3 and -2.5 arrives as -2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			System.String arg1 = ToLua.CheckString(L, 3);
			System.Boolean o = obj.addZuanshi(arg0, arg1);
			// The bool returned by addZuanshi is pushed as a Lua boolean, which is why one result
			// is reported.
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_account(System.IntPtr L)
	{
		// o is declared before the try so the catch block can still pass whatever was read from
		// index 1 to toluaL_exception.
		object o = null;

		try
		{
			// ToObject reads index 1 without checking its type. When it yields null, the cast
			// still succeeds and the field access on the next lines throws, and the catch reports
			// that failure with the nil-index message.
			o = ToLua.ToObject(L, 1);
			// A receiver of some other type makes this cast throw an InvalidCastException, which
			// the same catch handles.
			PlayerInfo obj = (PlayerInfo)o;
			System.String ret = obj.account;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Passing o and a message that names the field lets toluaL_exception report which
			// member was being read.
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index account on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tdgAcount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			TDGAAccount ret = obj.tdgAcount;
			// Unlike the string getters, tdgAcount is pushed as a wrapped C# object rather than as
			// a Lua primitive.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tdgAcount on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tili(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// The eight ResValueRef fields, from tili through linggan, are all read this way and
			// pushed as objects; their getters differ only in the field name and the error text.
			ResValueRef ret = obj.tili;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tili on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_gongde(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.gongde;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gongde on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_zuanshi(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.zuanshi;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index zuanshi on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_renQiJuan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.renQiJuan;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index renQiJuan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_tiaozhanjuan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.tiaozhanjuan;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tiaozhanjuan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_saodaoJuan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.saodaoJuan;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index saodaoJuan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_jingli(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.jingli;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index jingli on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_linggan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef ret = obj.linggan;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index linggan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fightorder(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.Int32 ret = obj.fightorder;
			// fightorder is an int and goes out through lua_pushinteger, so Lua sees a plain
			// number.
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fightorder on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_iconRes(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.String ret = obj.iconRes;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index iconRes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.String ret = obj.name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.String ret = obj.roleID;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index roleID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_crateTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.Int64 ret = obj.crateTime;
			// crateTime is a long and is pushed with tolua's int64 helper rather than as a plain
			// number; set_crateTime reads it back with the matching tolua_checkint64.
			LuaDLL.tolua_pushint64(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crateTime on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_maxTili(System.IntPtr L)
	{
		try
		{
			// No receiver is read from the stack because maxTili is a static member of PlayerInfo,
			// so every instance Lua indexes returns the same value.
			LuaDLL.lua_pushinteger(L, PlayerInfo.maxTili);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_account(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Setters receive the receiver at index 1 and the assigned value at index 2, so
			// player.account = "x" arrives here with "x" in slot 2.
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// The value is checked before the assignment, so a rejected value throws into the
			// catch and leaves account unchanged.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.account = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index account on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tdgAcount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// CheckObject verifies that the value is a TDGAAccount before assigning it; a
			// mismatched value throws, and tdgAcount keeps its previous value.
			TDGAAccount arg0 = (TDGAAccount)ToLua.CheckObject<TDGAAccount>(L, 2);
			obj.tdgAcount = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tdgAcount on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tili(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// All eight ResValueRef setters check the incoming type this way. A value that is not
			// a ResValueRef fails the check, and the field keeps its old value.
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.tili = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tili on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_gongde(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.gongde = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index gongde on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_zuanshi(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.zuanshi = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index zuanshi on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_renQiJuan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.renQiJuan = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index renQiJuan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_tiaozhanjuan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.tiaozhanjuan = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index tiaozhanjuan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_saodaoJuan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.saodaoJuan = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index saodaoJuan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_jingli(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.jingli = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index jingli on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_linggan(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			ResValueRef arg0 = (ResValueRef)ToLua.CheckObject<ResValueRef>(L, 2);
			obj.linggan = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index linggan on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fightorder(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// This uses the same truncating cast as addZuanshi, so assigning 2.9 from Lua stores
			// 2.
			System.Int32 arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.fightorder = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index fightorder on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iconRes(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// The setters for iconRes, name and roleID share this string path with set_account.
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.iconRes = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index iconRes on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.name = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index name on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_roleID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			System.String arg0 = ToLua.CheckString(L, 2);
			obj.roleID = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index roleID on a nil value");
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_crateTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PlayerInfo obj = (PlayerInfo)o;
			// tolua_checkint64 reads the 64-bit value from index 2, mirroring the push in
			// get_crateTime.
			System.Int64 arg0 = LuaDLL.tolua_checkint64(L, 2);
			obj.crateTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index crateTime on a nil value");
		}
	}
}
