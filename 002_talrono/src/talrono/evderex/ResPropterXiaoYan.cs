/*
 * Response wrapping a repeated list of ReqSendGifts entries under tag 1.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResPropterXiaoYan")]
    public class ResPropterXiaoYan : IExtensible
    {
        /// <summary>
        /// The list is created up front and never replaced, so callers add to ps directly; an empty
        /// list writes no bytes.
        /// </summary>
        private readonly System.Collections.Generic.List<ReqSendGifts> _ps = new System.Collections.Generic.List<ReqSendGifts>();
        [ProtoMember(1, Name = @"ps", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ReqSendGifts> ps
        {
            get { return _ps; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
