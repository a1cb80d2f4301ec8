/*
 * Connects Lua scripts to the static lucall methods. Register builds a global table named lucall
 * whose entries are the static callbacks below. Each callback reads its arguments off the Lua
 * stack, converts them to C# types, calls the lucall method of the same name and pushes any result
 * back. Every callback returns how many values it pushed, 0 or 1, and that count is what Lua takes
 * as the call's results. Any C# exception, including a failed argument check, is caught and raised
 * as a Lua error in the calling script. Register has to run on the LuaState before any script
 * indexes lucall.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Binds the static lucall functions to Lua as the global library "lucall", in the form ToLua
/// generates: overloads are told apart by argument count and type.
/// </summary>
public class lucallWrap
{
	/// <summary>
	/// Each string below is the name scripts call, matched by exact spelling. Renaming one breaks
	/// every script that uses it, even if the C# method keeps its name; getMianField and setVolumn
	/// must stay spelled as they are.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Every RegFunction call must stay between BeginStaticLibs and EndStaticLibs, which open
		// and close the lucall table the functions are added to.
		L.BeginStaticLibs("lucall");
		L.RegFunction("setBtnClick", setBtnClick);
		L.RegFunction("setPointDown", setPointDown);
		L.RegFunction("setTxt", setTxt);
		L.RegFunction("setIMG", setIMG);
		L.RegFunction("setObjSliderEvent", setObjSliderEvent);
		L.RegFunction("getObjSliderValue", getObjSliderValue);
		L.RegFunction("setObjSliderValue", setObjSliderValue);
		L.RegFunction("setVolumn", setVolumn);
		L.RegFunction("setVolumnbg", setVolumnbg);
		L.RegFunction("popOKWindow", popOKWindow);
		L.RegFunction("cloneObjUI", cloneObjUI);
		L.RegFunction("clearChild", clearChild);
		L.RegFunction("addScene", addScene);
		L.RegFunction("removeScene", removeScene);
		L.RegFunction("getTime", getTime);
		L.RegFunction("sendMSG", sendMSG);
		L.RegFunction("setrec", setrec);
		L.RegFunction("saveValue", saveValue);
		L.RegFunction("getValue", getValue);
		L.RegFunction("callFunc", callFunc);
		L.RegFunction("getMianField", getMianField);
		L.RegFunction("getField", getField);
		L.RegFunction("getType", getType);
		L.RegFunction("getConfig", getConfig);
		L.RegFunction("setCommodity", setCommodity);
		L.RegFunction("pay", pay);
		L.RegFunction("inithd", inithd);
		L.RegFunction("restartGame", restartGame);
		L.RegFunction("fenxiang", fenxiang);
		L.EndStaticLibs();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke.
	/// Ahead-of-time compiled platforms need this to call back into managed code.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setBtnClick(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments the script passed, and the branches below
			// choose the lucall overload by that count.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				// CheckLuaFunction raises a Lua error unless argument 2 is a function. The
				// LuaFunction it returns keeps a reference to the Lua function for as long as
				// lucall holds it.
				LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
				lucall.setBtnClick(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
			{
				// This branch is reached only when the third argument is a Lua number. The number
				// test comes before the plain count == 3 branch, so lucall.setBtnClick(btn, f, 2)
				// picks the int overload and not the Transform one.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
				// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.9
				// from Lua arrives as 2.
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 3);
				lucall.setBtnClick(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 3)
			{
				// Any third argument that is not a number ends up here. CheckObject raises a Lua
				// error unless it is a Transform, so a nil third argument fails instead of falling
				// back to the two-argument form.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
				UnityEngine.Transform arg2 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 3);
				lucall.setBtnClick(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Only two or three arguments are accepted. luaL_throw raises a Lua error carrying
				// this message.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: lucall.setBtnClick");
			}
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught C# exception into a Lua error, so the message
			// reaches the script instead of unwinding through native Lua frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setPointDown(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
				lucall.setPointDown(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				// Same count dispatch as setBtnClick, but with no int overload: with three
				// arguments the third must be a Transform.
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
				UnityEngine.Transform arg2 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 3);
				lucall.setPointDown(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: lucall.setPointDown");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setTxt(IntPtr L)
	{
		try
		{
			// CheckArgsCount raises a Lua error unless exactly two arguments were passed, so an
			// extra trailing argument is rejected rather than ignored.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			lucall.setTxt(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setIMG(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				lucall.setIMG(arg0, arg1);
				return 0;
			}
			else if (count == 3)
			{
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				// The three-argument form adds a Lua function after the Transform and the string.
				LuaFunction arg2 = ToLua.CheckLuaFunction(L, 3);
				lucall.setIMG(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: lucall.setIMG");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setObjSliderEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument 1 must be a GameObject here, while getObjSliderValue and setObjSliderValue
			// take a Transform. Passing the other type raises a Lua error.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject<UnityEngine.GameObject>(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			lucall.setObjSliderEvent(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getObjSliderValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			float o = lucall.getObjSliderValue(arg0);
			// lua_pushnumber widens the float to Lua's double, so 0.1f reaches Lua as about
			// 0.100000001490116.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setObjSliderValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			// The Lua double is narrowed to float, so digits beyond float precision are lost.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			lucall.setObjSliderValue(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setVolumn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			lucall.setVolumn(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setVolumnbg(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Takes the same single number as setVolumn, narrowed to float; only the lucall method
			// it reaches differs.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			lucall.setVolumnbg(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int popOKWindow(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			lucall.popOKWindow(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int cloneObjUI(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckObject<UnityEngine.GameObject>(L, 1);
			UnityEngine.Transform arg1 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 2);
			// The third argument is read as a Vector2 rather than through a Check call like the
			// first two.
			UnityEngine.Vector2 arg2 = ToLua.ToVector2(L, 3);
			UnityEngine.GameObject o = lucall.cloneObjUI(arg0, arg1, arg2);
			// The cloned GameObject goes back to Lua as userdata, and the 1 returned tells Lua
			// there is one result.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int clearChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			lucall.clearChild(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int addScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			lucall.addScene(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int removeScene(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			lucall.removeScene(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getTime(IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 0) rejects any argument, so a script calling getTime with a value
			// gets an error rather than having it ignored.
			ToLua.CheckArgsCount(L, 0);
			float o = lucall.getTime();
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int sendMSG(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			// Argument 2 is taken as raw bytes, so a binary body built in Lua passes through
			// without text conversion. Argument 1 is truncated to int.
			byte[] arg1 = ToLua.CheckByteBuffer(L, 2);
			lucall.sendMSG(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setrec(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument 1 is truncated to int, and argument 2 must be a Lua function.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			lucall.setrec(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int saveValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			lucall.saveValue(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getValue(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				// With one argument the single-string overload of lucall.getValue is called. Any
				// count other than 1 or 2 reaches the throw below.
				string arg0 = ToLua.CheckString(L, 1);
				string o = lucall.getValue(arg0);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 2)
			{
				// Both strings go to the two-argument overload of lucall.getValue.
				string arg0 = ToLua.CheckString(L, 1);
				string arg1 = ToLua.CheckString(L, 2);
				string o = lucall.getValue(arg0, arg1);
				LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: lucall.getValue");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int callFunc(IntPtr L)
	{
		try
		{
			// callFunc has no fixed count. Argument 1 may be any value, read with ToVarObject,
			// argument 2 must be a string, and every argument from 3 on is gathered into arg2.
			int count = LuaDLL.lua_gettop(L);
			object arg0 = ToLua.ToVarObject(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			// For lucall.callFunc(obj, "f", 1, 2), count is 4, so 4 - 2 = 2 values are read
			// starting at index 3. With only two arguments, 0 values are read. With fewer than
			// two, CheckString on index 2 has already raised an error.
			object[] arg2 = ToLua.ToParamsObject(L, 3, count - 2);
			lucall.callFunc(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getMianField(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			object o = lucall.getMianField(arg0);
			// ToLua.Push picks the Lua representation from the object's runtime type, so one
			// function can return numbers, strings or userdata.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getField(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Argument 1 must be a System.Type userdata, such as the value getType pushes, which
			// is how these two functions pair up.
			System.Type arg0 = (System.Type)ToLua.CheckObject<System.Type>(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			object o = lucall.getField(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			// The Type is pushed as an object that getField accepts as its first argument.
			System.Type o = lucall.getType(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getConfig(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			string o = lucall.getConfig(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int setCommodity(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			// Both numbers are truncated toward zero on the cast to int.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 3);
			lucall.setCommodity(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int pay(IntPtr L)
	{
		try
		{
			// Exactly four arguments are required, an int and then three strings, in this order.
			ToLua.CheckArgsCount(L, 4);
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			string arg2 = ToLua.CheckString(L, 3);
			string arg3 = ToLua.CheckString(L, 4);
			lucall.pay(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int inithd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckObject<UnityEngine.Transform>(L, 1);
			// Argument 2 is read as an array of LuaFunction, and argument 1 must be a Transform.
			LuaFunction[] arg1 = ToLua.CheckObjectArray<LuaFunction>(L, 2);
			lucall.inithd(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int restartGame(IntPtr L)
	{
		try
		{
			// Takes no arguments; any argument raises a Lua error.
			ToLua.CheckArgsCount(L, 0);
			lucall.restartGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int fenxiang(IntPtr L)
	{
		try
		{
			// Like restartGame, this takes no arguments and returns none.
			ToLua.CheckArgsCount(L, 0);
			lucall.fenxiang();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
