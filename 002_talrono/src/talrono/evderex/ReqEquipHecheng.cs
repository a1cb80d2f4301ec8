/*
 * Protobuf-net request message with two required ints, rolekey and equipkey, under tags 1 and 2;
 * both are always written, so a zero equipkey still reaches the wire instead of being dropped.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqEquipHecheng")]
    public class ReqEquipHecheng : IExtensible
    {
        private int _rolekey;
        [ProtoMember(1, IsRequired = true, Name = @"rolekey", DataFormat = DataFormat.TwosComplement)]
        public int rolekey
        {
            get { return _rolekey; }
            set { _rolekey = value; }
        }
        private int _equipkey;
        [ProtoMember(2, IsRequired = true, Name = @"equipkey", DataFormat = DataFormat.TwosComplement)]
        public int equipkey
        {
            get { return _equipkey; }
            set { _equipkey = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// On read, protobuf-net puts fields with tags other than 1 and 2 here and writes them back
        /// out, so extra data from a sender survives a round trip.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
