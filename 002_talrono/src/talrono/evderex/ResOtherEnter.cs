/*
 * Announces that another player has entered, with one required string, otherPlayerName, under tag
 * 1; it has no initializer, so a new instance holds null until the field is set or read from the
 * wire.
 */
using System;
using ProtoBuf;
namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResOtherEnter")]
    public class ResOtherEnter : IExtensible
    {
        private string _otherPlayerName;
        [ProtoMember(1, IsRequired = true, Name = @"otherPlayerName", DataFormat = DataFormat.Default)]
        public string otherPlayerName
        {
            get { return _otherPlayerName; }
            set { _otherPlayerName = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
