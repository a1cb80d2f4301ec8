/*
 * Defines the protobuf-net contracts for the reply to an activity pack purchase: resHuodong
 * carries the pack index and a repeated list of awardInfo entries, each a key and a count. The
 * mail messages reuse awardInfo for their awards. The tag numbers in the ProtoMember attributes
 * fix the wire layout, so they must match the peer's schema. Property names and their order in the
 * class do not.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace protomsg
{
  /// <summary>
  /// One award of an activity pack.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"awardInfo")]
  public partial class awardInfo : global::ProtoBuf.IExtensible
  {
    public awardInfo() {}
    
    private int _key;
    /// <summary>
    /// Tag 1 is a varint. Because IsRequired is set, protobuf-net writes it even when key is 0. A
    /// negative key takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }
    private int _number;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Activity pack bought: index (0-based) and its awards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resHuodong")]
  public partial class resHuodong : global::ProtoBuf.IExtensible
  {
    public resHuodong() {}
    
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// The list has no setter, so protobuf-net adds decoded awards to this list. An empty list
    /// writes no tag 2 at all.
    /// </summary>
    private readonly global::System.Collections.Generic.List<awardInfo> _awards = new global::System.Collections.Generic.List<awardInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<awardInfo> awards
    {
      get { return _awards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
