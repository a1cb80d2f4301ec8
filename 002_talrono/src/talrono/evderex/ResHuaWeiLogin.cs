/*
 * Reply to the login request, holding one required bool named result under tag 1; protobuf-net
 * writes it as varint 0 or 1, so false is sent as 0x08 0x00 rather than left out.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResHuaWeiLogin")]
    public class ResHuaWeiLogin : IExtensible
    {
        private bool _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
