/*
 * Single-field request carrying a rolekey; the field is required, so even a rolekey of zero is
 * encoded, as the two bytes 0x08 0x00, and unrecognised tags go to the extension object.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqLeavRoom")]
    public class ReqLeavRoom : IExtensible
    {
        private int _rolekey;
        [ProtoMember(1, IsRequired = true, Name = @"rolekey", DataFormat = DataFormat.TwosComplement)]
        public int rolekey
        {
            get { return _rolekey; }
            set { _rolekey = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
