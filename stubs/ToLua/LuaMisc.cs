// Stands in for ToLua's runtime: LuaProfiler (the Lua profiler's samples; none are taken here) and the
// LuaByteBuffer attribute (marks a byte[] member that goes to Lua as a string).
using System;

namespace LuaInterface
{
    public static class LuaProfiler
    {
        /// <summary>Forgets the samples' names. No sample is ever taken here (nothing binds BeginSample for Lua), so there is none to forget.</summary>
        public static void Clear()
        {
        }
    }

    public sealed class LuaByteBufferAttribute : Attribute
    {
    }
}
