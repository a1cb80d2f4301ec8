/*
 * Wraps one list of bools so that GameInitInfo.pageAwards can hold a list of such lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TollgatePageAward")]
    public partial class TollgatePageAward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Not packed, so states true, false become 0x08 0x01 0x08 0x00. The list is readonly and
        /// is filled in place.
        /// </summary>
        private readonly global::System.Collections.Generic.List<bool> _states = new global::System.Collections.Generic.List<bool>();
        [global::ProtoBuf.ProtoMember(1, Name=@"states", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> states
        {
            get { return _states; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
