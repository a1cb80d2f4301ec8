/*
 * Chat message about another player, with required name and msg strings under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResOtherChatMessage")]
    public class ResOtherChatMessage : IExtensible
    {
        private string _name;
        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _msg;
        /// <summary>
        /// Unlike the optional strings in ReqFromPayInfo, these have no empty-string initializer,
        /// so a newly built instance holds null until they are assigned.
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
