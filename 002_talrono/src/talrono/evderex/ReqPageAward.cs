/*
 * Request with two required ints, pageindex under tag 1 and btnIndex under tag 2, both written
 * even when they are zero.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqPageAward")]
    public class ReqPageAward : IExtensible
    {
        private int _pageindex;
        [ProtoMember(1, IsRequired = true, Name = @"pageindex", DataFormat = DataFormat.TwosComplement)]
        public int pageindex
        {
            get { return _pageindex; }
            set { _pageindex = value; }
        }

        int _btnIndex;
        /// <summary>
        /// btnIndex has a field without an access modifier and expanded accessors, but it
        /// serializes like the others; with tag 2 and a value of 3 it encodes as 0x10 0x03.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"btnIndex", DataFormat = DataFormat.TwosComplement)]
        public int btnIndex
        {
            get
            {
                return _btnIndex;
            }

            set
            {
                _btnIndex = value;
            }
        }

        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
