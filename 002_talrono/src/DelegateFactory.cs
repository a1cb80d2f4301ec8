using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Makes C# delegates that call Lua functions, for the delegate types the bindings take from Lua
/// (PlayerInfo.loadPlayerIcon's System.Action), in the form ToLua generates.
/// </summary>
public class DelegateFactory
{
	public delegate Delegate DelegateCreate(LuaFunction func);
	static readonly Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();

	public static void Init()
	{
		dict.Add(typeof(System.Action), System_Action);
	}

	public static Delegate CreateDelegate(Type t, LuaFunction func)
	{
		DelegateCreate Create = null;

		if (!dict.TryGetValue(t, out Create))
		{
			throw new LuaException(string.Format("Delegate {0} not register", t.FullName));
		}

		return Create(func);
	}

	class System_Action_Event : LuaDelegate
	{
		public System_Action_Event(LuaFunction func) : base(func) { }

		public void Call()
		{
			func.Call();
		}
	}

	// ToLua.CheckDelegate hands nil over as a null delegate, so func is always a function here.
	static System.Action System_Action(LuaFunction func)
	{
		System_Action_Event target = new System_Action_Event(func);
		System.Action d = target.Call;
		return d;
	}
}
