/*
 * Response giving a vipkey and a remainDays, both required ints under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResVipInfo")]
    public class ResVipInfo : IExtensible
    {
        private int _vipkey;
        [ProtoMember(1, IsRequired = true, Name = @"vipkey", DataFormat = DataFormat.TwosComplement)]
        public int vipkey
        {
            get { return _vipkey; }
            set { _vipkey = value; }
        }
        private int _remainDays;
        /// <summary>
        /// remainDays is always encoded, so a zero is sent as 0x10 0x00; values up to 127 fit in
        /// one varint byte, and 128 needs two.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"remainDays", DataFormat = DataFormat.TwosComplement)]
        public int remainDays
        {
            get { return _remainDays; }
            set { _remainDays = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
