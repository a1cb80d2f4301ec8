/*
 * Static holder for one byte array field tagged with LuaByteBufferAttribute.
 */
using UnityEngine;
using talrono.evderex;
using LuaInterface;
using ProtoBuf;

public static class TestProtol {
   
    [LuaByteBufferAttribute]
    public static byte[] data;
}
