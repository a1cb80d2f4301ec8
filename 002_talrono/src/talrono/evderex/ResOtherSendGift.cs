/*
 * Broadcast of a gift sent by another player: giftKey and giftNumber are required ints, and
 * sendPlayerName and sendPlayerIcon are required strings, under tags 1 to 4. Tags 1 to 3 have the
 * same numbers and encodings as key, number and playerName in ReqSendGifts. A ReqSendGifts payload
 * read as this type would therefore fill giftKey, giftNumber and sendPlayerName and leave
 * sendPlayerIcon unset.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResOtherSendGift")]
    public class ResOtherSendGift : IExtensible
    {
        private int _giftKey;
        [ProtoMember(1, IsRequired = true, Name = @"giftKey", DataFormat = DataFormat.TwosComplement)]
        public int giftKey
        {
            get { return _giftKey; }
            set { _giftKey = value; }
        }
        private int _giftNumber;
        [ProtoMember(2, IsRequired = true, Name = @"giftNumber", DataFormat = DataFormat.TwosComplement)]
        public int giftNumber
        {
            get { return _giftNumber; }
            set { _giftNumber = value; }
        }
        private string _sendPlayerName;
        [ProtoMember(3, IsRequired = true, Name = @"sendPlayerName", DataFormat = DataFormat.Default)]
        public string sendPlayerName
        {
            get { return _sendPlayerName; }
            set { _sendPlayerName = value; }
        }
        private string _sendPlayerIcon;
        /// <summary>
        /// sendPlayerIcon is plain text on the wire; as a required field it has no default to skip,
        /// so it is written whenever it is set, even when empty.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"sendPlayerIcon", DataFormat = DataFormat.Default)]
        public string sendPlayerIcon
        {
            get { return _sendPlayerIcon; }
            set { _sendPlayerIcon = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
