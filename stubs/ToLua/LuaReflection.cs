// Stands in for ToLua's runtime: EventObject (an event operand, "event + func" / "event - func") and the
// reflection handles LuaMethod, LuaProperty, LuaField and LuaConstructor, whose Call/Get/Set read their
// arguments from the Lua stack (the handle itself is argument 1) and push their results.
using System;
using System.Reflection;

namespace LuaInterface
{
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public Delegate func = null;
        public Type type;

        public EventObject(Type t)
        {
            type = t;
        }
    }

    public sealed class LuaMethod
    {
        MethodInfo method;

        public LuaMethod(MethodInfo md)
        {
            method = md;
        }

        /// <summary>Lua: method:Call(obj, args...) -- obj is left out for a static method.</summary>
        public int Call(IntPtr L)
        {
            int pos = 2;
            object target = method.IsStatic ? null : ToLua.CheckObject(L, pos++, method.DeclaringType);
            ParameterInfo[] ps = method.GetParameters();
            ToLua.CheckArgsCount(L, pos - 1 + ps.Length);
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) args[i] = ToLua.CheckVar(L, pos + i, ps[i].ParameterType);
            object ret = method.Invoke(target, args);
            if (method.ReturnType == typeof(void)) return 0;
            ToLua.Push(L, ret);
            return 1;
        }

        public void Destroy()
        {
            method = null;
        }
    }

    public sealed class LuaConstructor
    {
        ConstructorInfo ctor;

        public LuaConstructor(ConstructorInfo func)
        {
            ctor = func;
        }

        public int Call(IntPtr L)
        {
            ParameterInfo[] ps = ctor.GetParameters();
            ToLua.CheckArgsCount(L, 1 + ps.Length);
            object[] args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) args[i] = ToLua.CheckVar(L, 2 + i, ps[i].ParameterType);
            ToLua.Push(L, ctor.Invoke(args));
            return 1;
        }

        public void Destroy()
        {
            ctor = null;
        }
    }

    public sealed class LuaProperty
    {
        readonly PropertyInfo property;

        public LuaProperty(PropertyInfo prop)
        {
            property = prop;
        }

        /// <summary>Lua: prop:Get(obj) -- obj is nil for a static property.</summary>
        public int Get(IntPtr L)
        {
            object target = ToLua.CheckObject(L, 2, property.DeclaringType);
            ToLua.Push(L, property.GetValue(target, null));
            return 1;
        }

        /// <summary>Lua: prop:Set(obj, value).</summary>
        public int Set(IntPtr L)
        {
            object target = ToLua.CheckObject(L, 2, property.DeclaringType);
            property.SetValue(target, ToLua.CheckVar(L, 3, property.PropertyType), null);
            return 0;
        }
    }

    public sealed class LuaField
    {
        readonly FieldInfo field;

        public LuaField(FieldInfo info)
        {
            field = info;
        }

        public int Get(IntPtr L)
        {
            object target = ToLua.CheckObject(L, 2, field.DeclaringType);
            ToLua.Push(L, field.GetValue(target));
            return 1;
        }

        public int Set(IntPtr L)
        {
            object target = ToLua.CheckObject(L, 2, field.DeclaringType);
            field.SetValue(target, ToLua.CheckVar(L, 3, field.FieldType));
            return 0;
        }
    }
}
