/*
 * A protobuf-net request holding one role key as required field 1, plus a store for unknown fields
 * that it writes back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// Enter the live room of a role.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqEnterRoom")]
  public partial class ReqEnterRoom : global::ProtoBuf.IExtensible
  {
    public ReqEnterRoom() {}
    
    private int _rolekey;
    /// <summary>
    /// Always written, even when 0; role 7 encodes as two bytes, tag 0x08 then 7.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rolekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rolekey
    {
      get { return _rolekey; }
      set { _rolekey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
