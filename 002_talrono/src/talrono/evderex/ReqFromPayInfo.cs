/*
 * Carries a payment record as a protobuf-net message of twelve optional fields under tags 1 to 12:
 * eight strings, two longs and two ints. Every string starts as string.Empty and every number as
 * zero, and each DefaultValue attribute matches that start. A field still at its default is
 * therefore not written, and a reader that never sees it keeps the same initial value.
 * Unrecognised tags are held in the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqFromPayInfo")]
    public class ReqFromPayInfo : IExtensible
    {
        /// <summary>
        /// Setting appId to "" and leaving it unset give the same bytes, because protobuf-net skips
        /// a value equal to its DefaultValue; a reader cannot tell the two apart.
        /// </summary>
        private string _appId = string.Empty;
        [ProtoMember(1, IsRequired = false, Name = @"appId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string appId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        private string _CallbackInfo = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"CallbackInfo", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string CallbackInfo
        {
            get { return _CallbackInfo; }
            set { _CallbackInfo = value; }
        }
        /// <summary>
        /// paytime is a 64-bit TwosComplement varint: a value of 2^40 needs 41 bits and so six
        /// varint bytes, while any negative value takes ten bytes because it is sign-extended.
        /// </summary>
        private long _paytime;
        [ProtoMember(3, IsRequired = false, Name = @"paytime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long paytime
        {
            get { return _paytime; }
            set { _paytime = value; }
        }
        /// <summary>
        /// money is an int here, unlike the string money in U8SDKPayCallBack, so copying a value
        /// between the two messages needs a conversion; zero is the default and is never written.
        /// </summary>
        private int _money;
        [ProtoMember(4, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int money
        {
            get { return _money; }
            set { _money = value; }
        }
        private long _orderTime;
        [ProtoMember(5, IsRequired = false, Name = @"orderTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long orderTime
        {
            get { return _orderTime; }
            set { _orderTime = value; }
        }
        private string _channelId = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"channelId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string channelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }
        private string _channelSsid = string.Empty;
        [ProtoMember(7, IsRequired = false, Name = @"channelSsid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string channelSsid
        {
            get { return _channelSsid; }
            set { _channelSsid = value; }
        }
        /// <summary>
        /// On the wire, an orderStatus of zero cannot be told apart from an absent field, since
        /// zero equals the declared default and is omitted.
        /// </summary>
        private int _orderStatus;
        [ProtoMember(8, IsRequired = false, Name = @"orderStatus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int orderStatus
        {
            get { return _orderStatus; }
            set { _orderStatus = value; }
        }
        private string _orderId = string.Empty;
        [ProtoMember(9, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        private string _userId = string.Empty;
        [ProtoMember(10, IsRequired = false, Name = @"userId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        private string _verBanben = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"verBanben", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string verBanben
        {
            get { return _verBanben; }
            set { _verBanben = value; }
        }
        /// <summary>
        /// When non-empty, sign is sent as length-delimited UTF-8 under tag byte 0x62 (field 12,
        /// wire type 2).
        /// </summary>
        private string _sign = string.Empty;
        [ProtoMember(12, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sign
        {
            get { return _sign; }
            set { _sign = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Buffers any tag outside 1 to 12 so that serializing the object again writes those fields
        /// back unchanged.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
