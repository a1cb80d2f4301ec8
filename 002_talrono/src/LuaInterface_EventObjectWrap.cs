/*
 * Exposes EventObject to Lua with __add and __sub metamethods, so a script can write event +
 * handler or event - handler. Each operator checks that the first operand is an EventObject, turns
 * the second into a delegate of the event's own type, stores it with the matching EventOp, and
 * pushes the same object back as the single result. Any exception becomes a Lua error through
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class LuaInterface_EventObjectWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaInterface.EventObject), typeof(System.Object), null);
		L.RegFunction("__add", op_Addition);
		L.RegFunction("__sub", op_Subtraction);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Subtraction(IntPtr L)
	{
		try
		{
			LuaInterface.EventObject arg0 = (LuaInterface.EventObject)ToLua.CheckObject(L, 1, typeof(LuaInterface.EventObject));
			arg0.func = ToLua.CheckDelegate(arg0.type, L, 2);
			arg0.op = EventOp.Sub;
			ToLua.Push(L, arg0);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Addition(IntPtr L)
	{
		try
		{
			LuaInterface.EventObject arg0 = (LuaInterface.EventObject)ToLua.CheckObject(L, 1, typeof(LuaInterface.EventObject));
			arg0.func = ToLua.CheckDelegate(arg0.type, L, 2);
			arg0.op = EventOp.Add;
			ToLua.Push(L, arg0);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
