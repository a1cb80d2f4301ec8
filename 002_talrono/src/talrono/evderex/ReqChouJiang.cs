/*
 * Request message made of four optional flags, mianfei, fufei, onetimes and tenTimes, each a bool
 * that protobuf-net writes only when it is true.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChouJiang")]
    public partial class ReqChouJiang : global::ProtoBuf.IExtensible
    {
        private bool _mianfei = default(bool);
        /// <summary>
        /// With IsRequired = false and DefaultValue false, a message with all four flags false
        /// serializes to zero bytes, and setting only tenTimes gives the two bytes 0x20 0x01. A
        /// reader cannot tell an absent flag from an explicit false. The type itself places no
        /// limit on how many flags are set together.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mianfei", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool mianfei
        {
            get { return _mianfei; }
            set { _mianfei = value; }
        }
        private bool _fufei = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fufei", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool fufei
        {
            get { return _fufei; }
            set { _fufei = value; }
        }
        private bool _onetimes = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"onetimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool onetimes
        {
            get { return _onetimes; }
            set { _onetimes = value; }
        }
        private bool _tenTimes = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tenTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool tenTimes
        {
            get { return _tenTimes; }
            set { _tenTimes = value; }
        }
        /// <summary>
        /// Keeps fields with unknown tags so that they are written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
