/*
 * Declares a serialization interface, BinaryReader-based deserializer delegates and a two-field
 * message header.
 */
using System;
using System.IO;

//数据结构序列化


public interface ISer {
	ushort ser(BinaryWriter bw);
}

public delegate T deser<T>(BinaryReader br);
public delegate object deserial(BinaryReader br);

namespace AsyncNet {
	public struct msgHead {

		public UInt16 type;
		public UInt16 bodysize;

	}
}
