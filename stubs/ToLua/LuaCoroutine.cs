// Stands in for ToLua's runtime (LuaInterface.LuaCoroutine): gives Lua coroutines the engine's waits
// through global functions WaitForSeconds(sec, co), WaitForEndOfFrame(co) and Yield(value, co), run as
// coroutines of a MonoBehaviour that resume the Lua coroutine when done.
using System;
using System.Collections;
using UnityEngine;

namespace LuaInterface
{
    public static class LuaCoroutine
    {
        static MonoBehaviour mb;

        public static void Register(LuaState state, MonoBehaviour behaviour)
        {
            mb = behaviour;
            state.BeginModule(null);
            // Only these three globals are registered here. ToLua's Register also registers
            // WaitForFixedUpdate and StopWaiting.
            state.RegFunction("WaitForSeconds", WaitForSeconds);
            state.RegFunction("WaitForEndOfFrame", WaitForEndOfFrame);
            state.RegFunction("Yield", Yield);
            state.EndModule();
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int WaitForSeconds(IntPtr L)
        {
            try
            {
                float sec = (float)LuaDLL.luaL_checknumber(L, 1);
                mb.StartCoroutine(ResumeAfter(L, new WaitForSeconds(sec), RefThread(L, 2)));
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int WaitForEndOfFrame(IntPtr L)
        {
            try
            {
                mb.StartCoroutine(ResumeAfter(L, new WaitForEndOfFrame(), RefThread(L, 1)));
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Yield(IntPtr L)
        {
            try
            {
                object o = ToLua.ToVarObject(L, 1);
                mb.StartCoroutine(ResumeAfter(L, o, RefThread(L, 2)));
                return 0;
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(L, e);
            }
        }

        static int RefThread(IntPtr L, int pos)
        {
            if (LuaDLL.lua_type(L, pos) != LuaTypes.LUA_TTHREAD) throw LuaDLL.ArgError(L, pos, "thread");
            LuaDLL.lua_pushvalue(L, pos);
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        static IEnumerator ResumeAfter(IntPtr L, object wait, int threadRef)
        {
            LuaState state = LuaState.Get(L);
            yield return wait;
            if (state.L == IntPtr.Zero) yield break;
            IntPtr main = state.L;
            LuaDLL.lua_rawgeti(main, LuaDLL.LUA_REGISTRYINDEX, threadRef);
            IntPtr co = LuaDLL.lua_tothread(main, -1);
            LuaDLL.lua_pop(main, 1);
            LuaDLL.luaL_unref(main, LuaDLL.LUA_REGISTRYINDEX, threadRef);
            int nres;
            int status = LuaDLL.lua_resume(co, main, 0, out nres);
            if (status > (int)LuaThreadStatus.LUA_YIELD) Debug.LogError(LuaDLL.lua_tostring(co, -1));
            else LuaDLL.lua_pop(co, nres);
        }
    }
}
