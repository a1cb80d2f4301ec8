/*
 * Holds a payment callback as a protobuf-net message of twelve optional strings under tags 2 to
 * 13. Each starts as string.Empty with a matching DefaultValue, so only non-empty strings are
 * written, and an absent field decodes to the same empty value. No member uses tag 1, so a field 1
 * on the wire goes into the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"U8SDKPayCallBack")]
    public class U8SDKPayCallBack : IExtensible
    {
        private string _channelID = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"channelID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string channelID
        {
            get { return _channelID; }
            set { _channelID = value; }
        }
        private string _gameID = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"gameID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string gameID
        {
            get { return _gameID; }
            set { _gameID = value; }
        }
        private string _userID = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"userID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string userID
        {
            get { return _userID; }
            set { _userID = value; }
        }
        private string _orderId = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        /// <summary>
        /// money is a string here, unlike the int money in ReqFromPayInfo, so a value such as 10.00
        /// travels as five text bytes; this class does no numeric conversion.
        /// </summary>
        private string _money = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"money", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string money
        {
            get { return _money; }
            set { _money = value; }
        }
        /// <summary>
        /// The property named extension is an ordinary string under tag 7; it is separate from the
        /// protobuf-net extension object below, which holds unrecognised tags.
        /// </summary>
        private string _extension = string.Empty;
        [ProtoMember(7, IsRequired = false, Name = @"extension", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string extension
        {
            get { return _extension; }
            set { _extension = value; }
        }
        private string _currency = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"currency", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        private string _productID = string.Empty;
        /// <summary>
        /// productID, roleID and serverID are strings, so a numeric-looking value like 1001 travels
        /// as four text bytes rather than a two-byte varint.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"productID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string productID
        {
            get { return _productID; }
            set { _productID = value; }
        }
        private string _roleID = string.Empty;
        [ProtoMember(10, IsRequired = false, Name = @"roleID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string roleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }
        private string _serverID = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"serverID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string serverID
        {
            get { return _serverID; }
            set { _serverID = value; }
        }
        private string _sign = string.Empty;
        /// <summary>
        /// sign and signType sit at tags 12 and 13; tag 13 with wire type 2 gives the tag byte
        /// 0x6A, and both are skipped when empty, like every other field here.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }

        private string _signType = string.Empty;
        [ProtoMember(13, IsRequired = false, Name = @"signType", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string signType
        {
            get { return _signType; }
            set { _signType = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the lazily created store for unrecognised tags; with createIfMissing false it
        /// may return null when no unknown field has been read.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
