/*
 * Defines the messages for buying and selling a commodity and for a shop refresh reply, serialized
 * with protobuf-net. The tag numbers in the ProtoMember attributes, not the property names, decide
 * the wire format, so they must match the peer's schema. Each class keeps its values in paired
 * private fields and properties. Each also implements IExtensible, so fields it does not know
 * survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// Buy a commodity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyCommodity")]
  public partial class ReqBuyCommodity : global::ProtoBuf.IExtensible
  {
    public ReqBuyCommodity() {}
    
    private int _commodityKey;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is 0. TwosComplement encodes it
    /// as a plain varint, so a negative key takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"commodityKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int commodityKey
    {
      get { return _commodityKey; }
      set { _commodityKey = value; }
    }
    private int _number;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that this class has no member for, so they are written back
    /// out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sell a commodity from the pack.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSellCommodity")]
  public partial class ReqSellCommodity : global::ProtoBuf.IExtensible
  {
    public ReqSellCommodity() {}
    
    private int _commodityKey;
    /// <summary>
    /// Same tags and encodings as ReqBuyCommodity; only the contract name differs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"commodityKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int commodityKey
    {
      get { return _commodityKey; }
      set { _commodityKey = value; }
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
  /// New shop offers and the diamonds this refresh cost.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResFreshTQ")]
  public partial class ResFreshTQ : global::ProtoBuf.IExtensible
  {
    public ResFreshTQ() {}
    
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded ids into this instance.
    /// idlist is therefore empty, not null, when no ids arrive. Not being packed, each id is
    /// written with its own tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _idlist = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"idlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> idlist
    {
      get { return _idlist; }
    }
    private int _needDiamond;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"needDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needDiamond
    {
      get { return _needDiamond; }
      set { _needDiamond = value; }
    }
    /// <summary>
    /// Written as a varint 0 or 1, and being required, false is still sent.
    /// </summary>
    private bool _isFirstFresh;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isFirstFresh", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFirstFresh
    {
      get { return _isFirstFresh; }
      set { _isFirstFresh = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
