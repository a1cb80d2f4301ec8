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
	public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();
	static DelegateFactory factory = new DelegateFactory();

	public static void Init()
	{
		Register();
	}

	public static void Register()
	{
		dict.Clear();
		dict.Add(typeof(System.Action), factory.System_Action);
	}

	public static Delegate CreateDelegate(Type t, LuaFunction func = null)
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

	public System.Action System_Action(LuaFunction func)
	{
		if (func == null)
		{
			System.Action fn = delegate() { };
			return fn;
		}

		System_Action_Event target = new System_Action_Event(func);
		System.Action d = target.Call;
		return d;
	}
}
