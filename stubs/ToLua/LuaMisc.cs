// Stands in for ToLua's runtime: LuaProfiler (the names of the Lua profiler's samples) and the
// LuaByteBuffer attribute (marks a byte[] member that goes to Lua as a string).
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public static class LuaProfiler
    {
        static readonly List<string> list = new List<string>();

        public static void Clear()
        {
            list.Clear();
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class LuaByteBufferAttribute : Attribute
    {
    }
}
