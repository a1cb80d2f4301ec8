/*
 * Response message holding a list of awardInfo messages under tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChouJiang")]
    public partial class ResChouJiang : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null. An empty list writes nothing, so an empty response serializes
        /// to zero bytes, and each awardInfo is written as its own length-delimited entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<awardInfo> _awardsuipians = new global::System.Collections.Generic.List<awardInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"awardsuipians", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<awardInfo> awardsuipians
        {
            get { return _awardsuipians; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
