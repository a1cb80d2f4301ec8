/*
 * Gift request with a required key, number and playerName. ResPropterXiaoYan uses this type as the
 * element of its ps list, so changing a tag here also changes that message.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqSendGifts")]
    public class ReqSendGifts : IExtensible
    {
        private int _key;
        [ProtoMember(1, IsRequired = true, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _number;
        /// <summary>
        /// number is a signed varint: 300 encodes as 0xAC 0x02 after tag byte 0x10, while any
        /// negative count takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"number", DataFormat = DataFormat.TwosComplement)]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        private string _playerName;
        [ProtoMember(3, IsRequired = true, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
