/*
 * Chat request that pairs a required zhuboID int with a required msg string under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqSendChat")]
    public class ReqSendChat : IExtensible
    {
        private int _zhuboID;
        [ProtoMember(1, IsRequired = true, Name = @"zhuboID", DataFormat = DataFormat.TwosComplement)]
        public int zhuboID
        {
            get { return _zhuboID; }
            set { _zhuboID = value; }
        }
        private string _msg;
        /// <summary>
        /// msg is length-prefixed UTF-8, so a five-letter ASCII text becomes tag 0x12, length 0x05
        /// and then five bytes; multi-byte characters make the length larger than the character
        /// count.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
