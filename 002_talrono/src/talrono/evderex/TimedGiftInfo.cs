/*
 * Message pairing a required countdown, remainSeconds, under tag 1 with a required liBaoKey under
 * tag 3.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimedGiftInfo")]
    public partial class TimedGiftInfo : global::ProtoBuf.IExtensible
    {
        private int _remainSeconds = default(int);
        /// <summary>
        /// Written even when it is 0; under TwosComplement a negative value such as -1 takes a
        /// ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"remainSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int remainSeconds
        {
            get { return _remainSeconds; }
            set { _remainSeconds = value; }
        }
        private int _liBaoKey = default(int);
        /// <summary>
        /// The tag is 3, so any reader has to use 3, not 2, for this field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"liBaoKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int liBaoKey
        {
            get { return _liBaoKey; }
            set { _liBaoKey = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
