/*
 * Integer codes for working with a native Lua state: value types, collector options, thread
 * status, hook masks and hook events, plus binding flags and an event operation.
 */
namespace LuaInterface
{
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    public enum LuaGCOptions
    {
        LUA_GCSTOP = 0,
        LUA_GCRESTART = 1,
        LUA_GCCOLLECT = 2,
        LUA_GCCOUNT = 3,
        LUA_GCCOUNTB = 4,
        LUA_GCSTEP = 5,
        LUA_GCSETPAUSE = 6,
        LUA_GCSETSTEPMUL = 7,
    }

    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }

    /// <summary>
    /// Bit flags that combine with |; each is 1 shifted by the matching LuaHookFlag code, e.g.
    /// LUA_MASKLINE is 4, which is 1 &lt;&lt; LUA_HOOKLINE.
    /// </summary>
    public enum LuaMask
    {
        LUA_MASKCALL = 1 << 0,
        LUA_MASKRET = 1 << 1,
        LUA_MASKLINE = 1 << 2,
        LUA_MASKCOUNT = 1 << 3
    }

    public enum LuaHookFlag
    {
        LUA_HOOKCALL = 0,
        LUA_HOOKRET = 1,
        LUA_HOOKLINE = 2,
        LUA_HOOKCOUNT = 3,
        LUA_HOOKTAILRET = 4
    }

    /// <summary>
    /// Bit values meant to be OR-ed together; setting both gives 3.
    /// </summary>
    public static class ToLuaFlags
    {
        public const int INDEX_ERROR = 1 << 0; //抛出key索引错误，当索引不存在key时
        public const int USE_INT64 = 1 << 1;  //是否启用int64类型，debug模式下开启方便查看
    }

    public enum EventOp
    {
        None,
        Add,
        Sub,
    }
}
