// Stands in for ToLua's runtime (LuaInterface.ToLua, ObjectTranslator, StackTraits, LuaException,
// LuaDelegate): moving values between the Lua stack and C#, with C# objects held in Lua as userdata
// through an object-to-userdata map.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string msg) : base(msg) { }
    }

    /// <summary>Base of the delegate targets DelegateFactory creates: the Lua function a delegate calls.</summary>
    public class LuaDelegate
    {
        public LuaFunction func;

        public LuaDelegate(LuaFunction func)
        {
            this.func = func;
        }
    }

    /// <summary>The C# objects Lua holds: a userdata stores the index of its object here.</summary>
    public class ObjectTranslator
    {
        readonly List<object> objects = new List<object> { null };
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> indexes = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        public int Add(object obj)
        {
            int index;
            if (free.Count > 0)
            {
                index = free.Pop();
                objects[index] = obj;
            }
            else
            {
                index = objects.Count;
                objects.Add(obj);
            }
            if (!obj.GetType().IsValueType) indexes[obj] = index;
            return index;
        }

        public bool TryGetIndex(object obj, out int index)
        {
            return indexes.TryGetValue(obj, out index);
        }

        public object GetObject(int index)
        {
            return index > 0 && index < objects.Count ? objects[index] : null;
        }

        /// <summary>Puts a changed copy of a value-type object in its slot.</summary>
        public void SetBack(int index, object obj)
        {
            if (GetObject(index) != null) objects[index] = obj;
        }

        /// <summary>Frees the slot; the object keeps the index of a newer userdata if it has one.</summary>
        public void Remove(int index)
        {
            object obj = GetObject(index);
            if (obj == null) return;
            objects[index] = null;
            free.Push(index);
            int cur;
            if (indexes.TryGetValue(obj, out cur) && cur == index) indexes.Remove(obj);
        }
    }

    public static class StackTraits<T>
    {
        public static T Check(IntPtr L, int pos)
        {
            return (T)ToLua.CheckVar(L, pos, typeof(T));
        }
    }

    public static class ToLua
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            try
            {
                object obj = ToObject(L, 1);
                LuaDLL.lua_pushstring(L, obj != null ? obj.ToString() : LuaDLL.luaL_typename(L, 1));
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        /// <summary>The C# object of a userdata made here; null for anything else.</summary>
        public static object ToObject(IntPtr L, int stackPos)
        {
            int index = UserdataIndex(L, stackPos);
            return index > 0 ? LuaState.Get(L).translator.GetObject(index) : null;
        }

        static unsafe int UserdataIndex(IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TUSERDATA || (ulong)LuaDLL.lua_rawlen(L, stackPos) != sizeof(int)) return -1;
            return *(int*)LuaDLL.lua_touserdata(L, stackPos);
        }

        /// <summary>The userdata at stackPos holds o from now on (a struct's setter writes its changed copy back).</summary>
        public static void SetBack(IntPtr L, int stackPos, object o)
        {
            LuaState.Get(L).translator.SetBack(UserdataIndex(L, stackPos), o);
        }

        /// <summary>Removes the object of the userdata at 1 from the map; the userdata then holds nothing.</summary>
        public static unsafe void Destroy(IntPtr L)
        {
            int index = UserdataIndex(L, 1);
            if (index <= 0) return;
            LuaState.Get(L).translator.Remove(index);
            *(int*)LuaDLL.lua_touserdata(L, 1) = -1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int Collect(IntPtr L)
        {
            try
            {
                int index = UserdataIndex(L, 1);
                LuaState state = LuaState.Get(L);
                if (index > 0 && state != null) state.translator.Remove(index);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return 0;
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL || t == LuaTypes.LUA_TNONE) return null;
            object obj = ToObject(L, stackPos);
            if (obj != null && type.IsInstanceOfType(obj)) return obj;
            throw LuaDLL.ArgError(L, stackPos, type.Name);
        }

        public static T CheckObject<T>(IntPtr L, int stackPos)
        {
            return (T)CheckObject(L, stackPos, typeof(T));
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL || t == LuaTypes.LUA_TNONE) return null;
            if (t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER) return LuaDLL.lua_tostring(L, stackPos);
            throw LuaDLL.ArgError(L, stackPos, "string");
        }

        /// <summary>A Lua string's bytes.</summary>
        public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL) return null;
            if (t == LuaTypes.LUA_TSTRING) return LuaDLL.lua_tobytes(L, stackPos);
            return (byte[])CheckObject(L, stackPos, typeof(byte[]));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL || t == LuaTypes.LUA_TNONE) return null;
            if (t != LuaTypes.LUA_TFUNCTION) throw LuaDLL.ArgError(L, stackPos, "function");
            LuaDLL.lua_pushvalue(L, stackPos);
            return new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), LuaState.Get(L));
        }

        public static LuaTable CheckLuaTable(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL || t == LuaTypes.LUA_TNONE) return null;
            if (t != LuaTypes.LUA_TTABLE) throw LuaDLL.ArgError(L, stackPos, "table");
            LuaDLL.lua_pushvalue(L, stackPos);
            return new LuaTable(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), LuaState.Get(L));
        }

        /// <summary>A Lua function becomes a delegate of the given type through DelegateFactory.</summary>
        public static Delegate CheckDelegate(Type t, IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) == LuaTypes.LUA_TUSERDATA) return (Delegate)CheckObject(L, stackPos, t);
            LuaFunction func = CheckLuaFunction(L, stackPos);
            if (func == null) return null;
            Delegate d = DelegateFactory.CreateDelegate(t, func);
            LuaState.Get(L).AddDelegate(func, d);
            return d;
        }

        public static Delegate CheckDelegate<T>(IntPtr L, int stackPos)
        {
            return CheckDelegate(typeof(T), L, stackPos);
        }

        public static string[] CheckStringArray(IntPtr L, int stackPos)
        {
            return (string[])CheckVar(L, stackPos, typeof(string[]));
        }

        public static bool[] CheckBoolArray(IntPtr L, int stackPos)
        {
            return (bool[])CheckVar(L, stackPos, typeof(bool[]));
        }

        public static T[] CheckObjectArray<T>(IntPtr L, int stackPos)
        {
            return (T[])CheckVar(L, stackPos, typeof(T[]));
        }

        /// <summary>A Lua table {x, y} (or a pushed Vector2) as a Vector2.</summary>
        public static Vector2 ToVector2(IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TTABLE) return (Vector2)CheckObject(L, stackPos, typeof(Vector2));
            LuaDLL.lua_getfield(L, stackPos, "x");
            LuaDLL.lua_getfield(L, stackPos, "y");
            Vector2 v = new Vector2((float)LuaDLL.luaL_checknumber(L, -2), (float)LuaDLL.luaL_checknumber(L, -1));
            LuaDLL.lua_pop(L, 2);
            return v;
        }

        /// <summary>Any Lua value as C#: numbers as double, tables and functions as references.</summary>
        public static object ToVarObject(IntPtr L, int stackPos)
        {
            switch (LuaDLL.lua_type(L, stackPos))
            {
                case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, stackPos) != 0;
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumberx(L, stackPos, out _);
                case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, stackPos);
                case LuaTypes.LUA_TTABLE: return CheckLuaTable(L, stackPos);
                case LuaTypes.LUA_TFUNCTION: return CheckLuaFunction(L, stackPos);
                case LuaTypes.LUA_TUSERDATA: return ToObject(L, stackPos);
                case LuaTypes.LUA_TLIGHTUSERDATA: return LuaDLL.lua_touserdata(L, stackPos);
                default: return null;
            }
        }

        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[Math.Max(count, 0)];
            for (int i = 0; i < list.Length; i++) list[i] = ToVarObject(L, stackPos + i);
            return list;
        }

        /// <summary>The Lua value as the C# type the receiving member declares.</summary>
        internal static object CheckVar(IntPtr L, int stackPos, Type t)
        {
            LuaTypes lt = LuaDLL.lua_type(L, stackPos);
            if (t == typeof(object)) return ToVarObject(L, stackPos);
            if ((lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE) && !t.IsValueType) return null;
            if (t == typeof(bool)) return LuaDLL.luaL_checkboolean(L, stackPos);
            if (t == typeof(string)) return CheckString(L, stackPos);
            if (t == typeof(long)) return LuaDLL.tolua_checkint64(L, stackPos);
            if (t.IsEnum) return lt == LuaTypes.LUA_TNUMBER ? Enum.ToObject(t, LuaDLL.tolua_checkint64(L, stackPos)) : CheckObject(L, stackPos, t);
            if (t.IsPrimitive) return Convert.ChangeType(LuaDLL.luaL_checknumber(L, stackPos), t);
            if (t == typeof(LuaFunction)) return CheckLuaFunction(L, stackPos);
            if (t == typeof(LuaTable)) return CheckLuaTable(L, stackPos);
            if (t == typeof(byte[]) && lt == LuaTypes.LUA_TSTRING) return LuaDLL.lua_tobytes(L, stackPos);
            if (typeof(Delegate).IsAssignableFrom(t)) return CheckDelegate(t, L, stackPos);
            if (t.IsArray && lt == LuaTypes.LUA_TTABLE)
            {
                Type et = t.GetElementType();
                int top = LuaDLL.lua_gettop(L);
                int n = (int)LuaDLL.lua_rawlen(L, stackPos);
                Array arr = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++)
                {
                    LuaDLL.lua_rawgeti(L, stackPos, i + 1);
                    arr.SetValue(CheckVar(L, top + 1, et), i);
                    LuaDLL.lua_settop(L, top);
                }
                return arr;
            }
            return CheckObject(L, stackPos, t);
        }

        /// <summary>Any C# value: primitives and strings as Lua values, Lua references as themselves, the rest as userdata.</summary>
        public static void Push(IntPtr L, object obj)
        {
            switch (obj)
            {
                case null: LuaDLL.lua_pushnil(L); break;
                case bool b: LuaDLL.lua_pushboolean(L, b); break;
                case string s: LuaDLL.lua_pushstring(L, s); break;
                case float or double or decimal: LuaDLL.lua_pushnumber(L, Convert.ToDouble(obj)); break;
                // Enum values reach Lua as plain integers in this stub, whereas ToLua pushes an
                // enum as userdata carrying its enum type's metatable.
                case Enum: LuaDLL.lua_pushinteger(L, Convert.ToInt64(obj)); break;
                case LuaFunction f: f.Push(); break;
                case LuaTable tb: tb.Push(); break;
                default:
                    if (obj.GetType().IsPrimitive && !(obj is IntPtr)) LuaDLL.lua_pushinteger(L, Convert.ToInt64(obj));
                    else PushObject(L, obj);
                    break;
            }
        }

        /// <summary>
        /// The object's userdata: the same one while Lua keeps it alive, with the class table of the
        /// nearest registered type as metatable. A null object is nil.
        /// </summary>
        public static unsafe void PushObject(IntPtr L, object obj)
        {
            if (obj == null)
            {
                LuaDLL.lua_pushnil(L);
                return;
            }
            LuaState state = LuaState.Get(L);
            bool byRef = !obj.GetType().IsValueType;
            int index;
            if (byRef && state.translator.TryGetIndex(obj, out index))
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, state.uboxRef);
                if (LuaDLL.lua_rawgeti(L, -1, index) == LuaTypes.LUA_TUSERDATA)
                {
                    LuaDLL.lua_remove(L, -2);
                    return;
                }
                LuaDLL.lua_pop(L, 2);
            }
            index = state.translator.Add(obj);
            *(int*)LuaDLL.lua_newuserdatauv(L, (UIntPtr)sizeof(int), 0) = index;
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, state.GetMetaReference(obj.GetType()));
            LuaDLL.lua_setmetatable(L, -2);
            if (byRef)
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, state.uboxRef);
                LuaDLL.lua_pushvalue(L, -2);
                LuaDLL.lua_rawseti(L, -2, index);
                LuaDLL.lua_pop(L, 1);
            }
        }

        public static void PushSealed<T>(IntPtr L, T obj)
        {
            PushObject(L, obj);
        }

        public static void PushValue<T>(IntPtr L, T value) where T : struct
        {
            PushObject(L, value);
        }

        // Members of objects whose type has no wrap: arrays index from 0 and have Length.
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int ObjIndex(IntPtr L)
        {
            try
            {
                Array arr = ToObject(L, 1) as Array;
                if (arr != null && LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) Push(L, arr.GetValue((int)LuaDLL.luaL_checknumber(L, 2)));
                else if (arr != null && LuaDLL.lua_tostring(L, 2) == "Length") LuaDLL.lua_pushinteger(L, arr.Length);
                else LuaDLL.lua_pushnil(L);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int ObjNewIndex(IntPtr L)
        {
            try
            {
                Array arr = ToObject(L, 1) as Array;
                if (arr == null || LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TNUMBER)
                    throw new LuaException(string.Format("field or property {0} does not exist", LuaDLL.lua_tostring(L, 2)));
                arr.SetValue(CheckVar(L, 3, arr.GetType().GetElementType()), (int)LuaDLL.luaL_checknumber(L, 2));
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        internal static int ObjLen(IntPtr L)
        {
            try
            {
                object obj = ToObject(L, 1);
                LuaDLL.lua_pushinteger(L, obj is Array a ? a.Length : 0);
                return 1;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }
    }
}
