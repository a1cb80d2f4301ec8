/*
 * Holds one key/number pair of ints as a protobuf-net message; ReqGMOrder carries a list of these
 * in its wupin field.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"GMWuPin")]
    public class GMWuPin : IExtensible
    {
        private int _key;
        /// <summary>
        /// Both fields are required, so they are always written, even at zero; a key of 5 encodes
        /// as tag byte 0x08 followed by the varint byte 0x05.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _number;
        [ProtoMember(2, IsRequired = true, Name = @"number", DataFormat = DataFormat.TwosComplement)]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
