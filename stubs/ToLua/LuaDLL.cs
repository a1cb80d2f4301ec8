// Stands in for ToLua's runtime (LuaInterface.LuaDLL): the Lua C API over the native Lua 5.4 that the
// KeraLua package ships (liblua54), plus ToLua's managed helpers done on Lua 5.4.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    /// <summary>
    /// Laid out as Lua 5.4's lua_Debug, including srclen, nparams, isvararg, istailcall, ftransfer
    /// and ntransfer. The Lua 5.1 struct has none of these, so field offsets after source differ
    /// from a 5.1-based layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Lua_Debug
    {
        public int eventcode;
        public IntPtr name;
        public IntPtr namewhat;
        public IntPtr what;
        public IntPtr source;
        public UIntPtr srclen;
        public int currentline;
        public int linedefined;
        public int lastlinedefined;
        public byte nups;
        public byte nparams;
        public byte isvararg;
        public byte istailcall;
        public ushort ftransfer;
        public ushort ntransfer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
        public byte[] short_src;
        public IntPtr i_ci;
    }

    public static class LuaDLL
    {
        const string LUADLL = "lua54";
        public const int LUA_MULTRET = -1;
        /// <summary>
        /// Lua 5.4's registry pseudo-index is -LUAI_MAXSTACK - 1000, which is -1001000 with the
        /// default 1000000-slot stack. Under Lua 5.1 and LuaJIT, which ToLua builds on, it is
        /// -10000, so a hard-coded -10000 would not reach the registry here.
        /// </summary>
        public const int LUA_REGISTRYINDEX = -1000000 - 1000;
        public const int LUA_RIDX_MAINTHREAD = 1;
        public const int LUA_RIDX_GLOBALS = 2;

        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_close(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_typename(IntPtr L, LuaTypes t);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern double lua_tonumberx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_toboolean(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern UIntPtr lua_rawlen(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_rawequal(IntPtr L, int idx1, int idx2);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern void lua_pushboolean(IntPtr L, int b);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_getfield(IntPtr L, int idx, [MarshalAs(UnmanagedType.LPUTF8Str)] string k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_setfield(IntPtr L, int idx, [MarshalAs(UnmanagedType.LPUTF8Str)] string k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_rawget(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, IntPtr mode);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern void luaL_unref(IntPtr L, int t, int reference);
        [DllImport(LUADLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_resume(IntPtr L, IntPtr from, int narg, out int nres);

        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_remove(IntPtr L, int idx) { lua_rotate(L, idx, -1); lua_pop(L, 1); }
        public static void lua_pushboolean(IntPtr L, bool b) { lua_pushboolean(L, b ? 1 : 0); }
        public static void lua_pushcfunction(IntPtr L, LuaCSFunction fn) { lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(fn), 0); }
        public static int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc) { return lua_pcallk(L, nargs, nresults, errfunc, IntPtr.Zero, IntPtr.Zero); }
        public static int luaL_loadbuffer(IntPtr L, byte[] buff, int size, string name) { return luaL_loadbufferx(L, buff, (UIntPtr)size, name, IntPtr.Zero); }
        public static string luaL_typename(IntPtr L, int idx) { return Marshal.PtrToStringUTF8(lua_typename(L, lua_type(L, idx))); }

        /// <summary>A null string is pushed as nil.</summary>
        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(str);
            lua_pushlstring(L, b, (UIntPtr)b.Length);
        }

        public static void lua_pushlstring(IntPtr L, byte[] str, int size)
        {
            lua_pushlstring(L, str, (UIntPtr)size);
        }

        /// <summary>Converts the value in place as lua_tolstring does; null when it is neither string nor number.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            return p == IntPtr.Zero ? null : Marshal.PtrToStringUTF8(p, (int)len);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        // The checks below raise their error as a C# exception: a Lua error raised by the native side
        // would jump over the managed frames of the callback. Every wrap catches it and hands it to
        // toluaL_exception, which hands it back to Lua as an error.
        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            int isnum;
            double d = lua_tonumberx(L, stackPos, out isnum);
            if (isnum == 0) throw ArgError(L, stackPos, "number");
            return d;
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            if (lua_type(L, stackPos) != LuaTypes.LUA_TBOOLEAN) throw ArgError(L, stackPos, "boolean");
            return lua_toboolean(L, stackPos) != 0;
        }

        // On Lua 5.4 every integer is 64 bits wide, so the int64 helpers are plain integers.
        public static void tolua_pushint64(IntPtr L, long n) { lua_pushinteger(L, n); }

        public static long tolua_checkint64(IntPtr L, int stackPos)
        {
            int isnum;
            long n = lua_tointegerx(L, stackPos, out isnum);
            if (isnum != 0) return n;
            return (long)luaL_checknumber(L, stackPos);
        }

        internal static LuaException ArgError(IntPtr L, int stackPos, string expected)
        {
            // Lua's own luaL_typeerror also names the called function, as in "bad argument #1 to
            // 'f' (number expected, got nil)". This message gives only the stack position, the
            // expected type and the actual type name.
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, luaL_typename(L, stackPos)));
        }

        /// <summary>
        /// Hands an error back to Lua: pushes the state's error mark and the message and returns 2; the
        /// Lua closure every registered function is called through raises that message as a Lua error.
        /// </summary>
        public static int luaL_throw(IntPtr L, string message)
        {
            LuaState.Get(L).PushErrorMark(L);
            lua_pushstring(L, message);
            return 2;
        }

        /// <summary>
        /// Turns a C# exception into a Lua error. With a receiver-name message and a null receiver the
        /// message names the nil index; otherwise the exception's message is used.
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            if (e is System.Reflection.TargetInvocationException && e.InnerException != null) e = e.InnerException;
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }
}
