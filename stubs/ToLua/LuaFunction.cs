// Stands in for ToLua's runtime (LuaInterface.LuaFunction, LuaTable): C# handles on Lua values kept in
// the registry, and protected calls whose Lua errors come back as LuaException.
using System;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            luaState = state;
        }

        public bool IsAlive
        {
            get { return reference > 0 && luaState.L != IntPtr.Zero; }
        }

        internal void Push()
        {
            LuaDLL.lua_rawgeti(luaState.L, LuaDLL.LUA_REGISTRYINDEX, reference);
        }

        public virtual void Dispose()
        {
            if (IsAlive) LuaDLL.luaL_unref(luaState.L, LuaDLL.LUA_REGISTRYINDEX, reference);
            reference = -1;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        int oldTop = -1;
        int argCount;

        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        /// <summary>Pushes the message handler and the function; arguments follow with Push.</summary>
        public void BeginPCall()
        {
            if (!IsAlive) throw new LuaException("the Lua function has been disposed");
            oldTop = luaState.BeginCall();
            Push();
            argCount = 0;
        }

        public void Push(object o)
        {
            ToLua.Push(luaState.L, o);
            argCount++;
        }

        /// <summary>The bytes go to Lua as a string.</summary>
        public void PushByteBuffer(byte[] buffer, int len)
        {
            LuaDLL.lua_pushlstring(luaState.L, buffer, len);
            argCount++;
        }

        /// <summary>Calls with the pushed arguments; results stay until EndPCall. A Lua error clears the call and throws.</summary>
        public void PCall()
        {
            if (LuaDLL.lua_pcall(luaState.L, argCount, LuaDLL.LUA_MULTRET, oldTop + 1) != 0)
            {
                int top = oldTop;
                oldTop = -1;
                luaState.ThrowError(top);
            }
        }

        public void EndPCall()
        {
            if (oldTop == -1) return;
            LuaDLL.lua_settop(luaState.L, oldTop);
            oldTop = -1;
        }

        public void Call()
        {
            BeginPCall();
            PCall();
            EndPCall();
        }

        public void Call<T1>(T1 arg1)
        {
            BeginPCall();
            Push(arg1);
            PCall();
            EndPCall();
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }

        /// <summary>Calls the function stored in the table under name.</summary>
        public void Call<T1>(string name, T1 arg1)
        {
            IntPtr L = luaState.L;
            Push();
            LuaDLL.lua_pushstring(L, name);
            LuaDLL.lua_rawget(L, -2);
            if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TFUNCTION)
            {
                LuaDLL.lua_pop(L, 2);
                throw new LuaException(string.Format("Lua function {0} not exists", name));
            }
            LuaFunction func = new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), luaState);
            LuaDLL.lua_pop(L, 1);
            try
            {
                func.Call(arg1);
            }
            finally
            {
                func.Dispose();
            }
        }
    }
}
