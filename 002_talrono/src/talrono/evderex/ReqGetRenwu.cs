/*
 * Request message with two required ints, type and key, under tags 1 and 2. Both are always
 * written, so even a default instance serializes to 0x08 0x00 0x10 0x00.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGetRenwu")]
    public partial class ReqGetRenwu : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// Under TwosComplement, a negative value takes ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _key = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
