// Stands in for ToLua's runtime (LuaInterface.LuaState): one Lua 5.4 state, the class tables the
// generated wraps fill (Begin/EndModule, Begin/EndClass, Begin/EndStaticLibs, Reg*), running files and
// finding functions.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Lua side of the class tables. A registered C# function is called through a closure made by
        // wrap: it raises the message a function hands back with the error mark as a Lua error, since a
        // Lua error raised natively would jump over the C# frames. Class tables are their own
        // metatables and the metatables of their objects' userdata; ".get"/".set" hold the property
        // functions and constants, ".base" the base class table.
        const string Helpers = @"
local ERR, GC = ...
local rawget, rawset, error, type, tostring, select, getmetatable, setmetatable = rawget, rawset, error, type, tostring, select, getmetatable, setmetatable
local function check(...)
  if ... == ERR then error((select(2, ...)), 2) end
  return ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function index(self, k)
  local c = getmetatable(self)
  while c do
    local v = rawget(c, k)
    if v ~= nil then return v end
    v = rawget(c, '.get')[k]
    if v ~= nil then
      if type(v) == 'function' then return v(self) end
      return v
    end
    c = rawget(c, '.base')
  end
end
local function newindex(self, k, v)
  local c = getmetatable(self)
  while c do
    local s = rawget(c, '.set')[k]
    if s then return s(self, v) end
    if rawget(c, '.get')[k] ~= nil then error('field or property ' .. tostring(k) .. ' is read-only', 2) end
    c = rawget(c, '.base')
  end
  if type(self) == 'table' then return rawset(self, k, v) end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local function newclass(T, base)
  rawset(T, '.get', {}) rawset(T, '.set', {}) rawset(T, '.base', base)
  rawset(T, '__index', index) rawset(T, '__newindex', newindex) rawset(T, '__gc', GC)
  return setmetatable(T, T)
end
return wrap, newclass, setmetatable({}, {__mode = 'v'})";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal IntPtr L;
        internal readonly ObjectTranslator translator = new ObjectTranslator();
        internal int uboxRef, tracebackRef;
        int errRef, wrapRef, newclassRef, objMetaRef;
        readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<string, LuaFunction> funcMap = new Dictionary<string, LuaFunction>();
        readonly List<KeyValuePair<WeakReference, LuaFunction>> delegateMap = new List<KeyValuePair<WeakReference, LuaFunction>>();

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            states[L] = this;
            LuaDLL.luaL_openlibs(L);
            LuaDLL.lua_getfield(L, LuaDLL.LUA_REGISTRYINDEX, "_LOADED");
            LuaDLL.lua_getfield(L, -1, "debug");
            LuaDLL.lua_getfield(L, -1, "traceback");
            tracebackRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            LuaDLL.lua_settop(L, 0);

            byte[] chunk = System.Text.Encoding.UTF8.GetBytes(Helpers);
            LuaDLL.luaL_loadbuffer(L, chunk, chunk.Length, "=tolua");
            LuaDLL.lua_createtable(L, 0, 0);
            LuaDLL.lua_pushvalue(L, -1);
            errRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            PushFunction(ToLua.Collect);
            if (LuaDLL.lua_pcall(L, 2, 3, 0) != 0) throw new LuaException(LuaDLL.lua_tostring(L, -1));
            uboxRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            newclassRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            wrapRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);

            // The metatable of objects whose type has no wrap.
            LuaDLL.lua_createtable(L, 0, 0);
            LuaDLL.lua_pushnil(L);
            NewClass();
            RegFunction("__index", ToLua.ObjIndex);
            RegFunction("__newindex", ToLua.ObjNewIndex);
            RegFunction("__len", ToLua.ObjLen);
            RegFunction("__tostring", ToLua.op_ToString);
            objMetaRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        /// <summary>The state a Lua thread pointer (the main one or a coroutine's) belongs to.</summary>
        public static LuaState Get(IntPtr L)
        {
            LuaState state;
            if (!states.TryGetValue(L, out state))
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_MAINTHREAD);
                IntPtr main = LuaDLL.lua_tothread(L, -1);
                LuaDLL.lua_pop(L, 1);
                states.TryGetValue(main, out state);
            }
            return state;
        }

        /// <summary>Makes require find files in LuaFileUtils' search paths.</summary>
        public void Start()
        {
            PushGlobal("package");
            LuaDLL.lua_pushstring(L, string.Join(";", LuaFileUtils.Instance.SearchPaths));
            LuaDLL.lua_setfield(L, -2, "path");
            LuaDLL.lua_pop(L, 1);
            Debug.Log("LuaState start");
        }

        public void DoFile(string fileName)
        {
            byte[] buffer = LuaFileUtils.Instance.ReadFile(fileName);
            if (buffer == null) throw new LuaException(string.Format("cannot open {0}: not found in {1}", fileName, string.Join(";", LuaFileUtils.Instance.SearchPaths)));
            string chunkName = "@" + (fileName.EndsWith(".lua") ? fileName : fileName + ".lua");
            int oldTop = BeginCall();
            if (LuaDLL.luaL_loadbuffer(L, buffer, buffer.Length, chunkName) != 0) ThrowError(oldTop);
            if (LuaDLL.lua_pcall(L, 0, 0, oldTop + 1) != 0) ThrowError(oldTop);
            LuaDLL.lua_settop(L, oldTop);
        }

        public T Require<T>(string fileName)
        {
            int oldTop = BeginCall();
            PushGlobal("require");
            LuaDLL.lua_pushstring(L, fileName);
            if (LuaDLL.lua_pcall(L, 1, 1, oldTop + 1) != 0) ThrowError(oldTop);
            object o = ToLua.ToVarObject(L, -1);
            LuaDLL.lua_settop(L, oldTop);
            return (T)o;
        }

        /// <summary>
        /// The function at a dotted global path ("huodong.init"), or null. The same LuaFunction is
        /// returned while the path holds the same Lua function.
        /// </summary>
        public LuaFunction GetFunction(string funcName, bool beLogMiss = true)
        {
            int oldTop = LuaDLL.lua_gettop(L);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            foreach (string key in funcName.Split('.'))
            {
                if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE) break;
                LuaDLL.lua_pushstring(L, key);
                LuaDLL.lua_rawget(L, -2);
                LuaDLL.lua_remove(L, -2);
            }
            LuaFunction func = null;
            if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TFUNCTION)
            {
                if (funcMap.TryGetValue(funcName, out func))
                {
                    func.Push();
                    bool same = LuaDLL.lua_rawequal(L, -1, -2) != 0;
                    LuaDLL.lua_pop(L, 1);
                    if (!same)
                    {
                        func.Dispose();
                        func = null;
                    }
                }
                if (func == null)
                {
                    func = new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), this);
                    funcMap[funcName] = func;
                }
            }
            else if (beLogMiss)
            {
                Debug.LogWarning(string.Format("Lua function {0} not exists", funcName));
            }
            LuaDLL.lua_settop(L, oldTop);
            return func;
        }

        public void Call(string funcName, bool beLogMiss)
        {
            LuaFunction func = GetFunction(funcName, beLogMiss);
            if (func != null) func.Call();
        }

        public void LuaSetTop(int newTop)
        {
            LuaDLL.lua_settop(L, newTop);
        }

        /// <summary>Releases the Lua functions whose delegates C# no longer holds.</summary>
        public void RefreshDelegateMap()
        {
            delegateMap.RemoveAll(kv =>
            {
                if (kv.Key.IsAlive) return false;
                kv.Value.Dispose();
                return true;
            });
        }

        internal void AddDelegate(LuaFunction func, Delegate d)
        {
            delegateMap.Add(new KeyValuePair<WeakReference, LuaFunction>(new WeakReference(d), func));
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero) return;
            LuaDLL.lua_close(L);
            states.Remove(L);
            L = IntPtr.Zero;
            funcMap.Clear();
            delegateMap.Clear();
        }

        /// <summary>Pushes the module table: the globals for null, else a table in the current module.</summary>
        public void BeginModule(string name)
        {
            if (name == null)
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
                return;
            }
            LuaDLL.lua_pushstring(L, name);
            if (LuaDLL.lua_rawget(L, -2) != LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_createtable(L, 0, 0);
                LuaDLL.lua_pushstring(L, name);
                LuaDLL.lua_pushvalue(L, -2);
                LuaDLL.lua_rawset(L, -4);
            }
        }

        public void EndModule()
        {
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>Pushes the class table of type t (named name, else the type's name) in the current module.</summary>
        public void BeginClass(Type t, Type baseType, string name = null)
        {
            int baseRef;
            PushModuleTable(name ?? t.Name, baseType != null && metaRefs.TryGetValue(baseType, out baseRef) ? baseRef : 0);
            LuaDLL.lua_pushvalue(L, -1);
            metaRefs[t] = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        public void EndClass()
        {
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>Pushes the table of a static class in the current module.</summary>
        public void BeginStaticLibs(string name)
        {
            PushModuleTable(name, 0);
        }

        public void EndStaticLibs()
        {
            LuaDLL.lua_pop(L, 1);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            LuaDLL.lua_pushstring(L, name);
            PushFunction(func, true);
            LuaDLL.lua_rawset(L, -3);
        }

        /// <summary>A property of the open table: get on read, set on assignment; no set makes it read-only.</summary>
        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            SetMember(".get", name, get);
            if (set != null) SetMember(".set", name, set);
        }

        public void RegConstant(string name, double d)
        {
            LuaDLL.lua_getfield(L, -1, ".get");
            LuaDLL.lua_pushnumber(L, d);
            LuaDLL.lua_setfield(L, -2, name);
            LuaDLL.lua_pop(L, 1);
        }

        void SetMember(string table, string name, LuaCSFunction func)
        {
            LuaDLL.lua_pushstring(L, table);
            LuaDLL.lua_rawget(L, -2);
            LuaDLL.lua_pushstring(L, name);
            PushFunction(func, true);
            LuaDLL.lua_rawset(L, -3);
            LuaDLL.lua_pop(L, 1);
        }

        void PushModuleTable(string name, int baseRef)
        {
            int module = LuaDLL.lua_gettop(L);
            LuaDLL.lua_pushstring(L, name);
            if (LuaDLL.lua_rawget(L, module) != LuaTypes.LUA_TTABLE)
            {
                LuaDLL.lua_pop(L, 1);
                LuaDLL.lua_createtable(L, 0, 0);
            }
            if (baseRef > 0) LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, baseRef);
            else LuaDLL.lua_pushnil(L);
            NewClass();
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_rawset(L, module);
        }

        /// <summary>Makes the table below the top a class table (the top, a table or nil, is its base) and leaves it on top.</summary>
        void NewClass()
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, newclassRef);
            LuaDLL.lua_rotate(L, -3, 1);
            LuaDLL.lua_pcall(L, 2, 1, 0);
        }

        /// <summary>Pushes a C# function; wrapped, it is called through the closure that raises its errors.</summary>
        void PushFunction(LuaCSFunction func, bool wrapped = false)
        {
            functions.Add(func);
            if (wrapped) LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, wrapRef);
            LuaDLL.lua_pushcfunction(L, func);
            if (wrapped) LuaDLL.lua_pcall(L, 1, 1, 0);
        }

        internal void PushErrorMark(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, errRef);
        }

        internal int GetMetaReference(Type t)
        {
            int reference;
            for (Type bt = t; bt != null; bt = bt.BaseType)
                if (metaRefs.TryGetValue(bt, out reference)) return reference;
            return objMetaRef;
        }

        void PushGlobal(string name)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, -2);
            LuaDLL.lua_remove(L, -2);
        }

        /// <summary>Pushes the traceback message handler; returns the top below it.</summary>
        internal int BeginCall()
        {
            int oldTop = LuaDLL.lua_gettop(L);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, tracebackRef);
            return oldTop;
        }

        internal void ThrowError(int oldTop)
        {
            string err = LuaDLL.lua_tostring(L, -1) ?? "error object is a " + LuaDLL.luaL_typename(L, -1) + " value";
            LuaDLL.lua_settop(L, oldTop);
            throw new LuaException(err);
        }
    }
}
