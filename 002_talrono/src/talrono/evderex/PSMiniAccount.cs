using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// Entry of PSMiniAccountList; no field of it is read or written by the client.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PSMiniAccount")]
  public partial class PSMiniAccount : global::ProtoBuf.IExtensible
  {
    public PSMiniAccount() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
