/*
 * Describes an order with a required type string, optional title and contents strings, and a
 * repeated list of GMWuPin key/number items. Member tags start at 3, so a field numbered 1 or 2
 * that arrives on the wire goes into the extension object rather than onto a property.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqGMOrder")]
    public class ReqGMOrder : IExtensible
    {
        private string _type;
        [ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _title = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _contents = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"contents", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string contents
        {
            get { return _contents; }
            set { _contents = value; }
        }
        /// <summary>
        /// The list is created once and has no setter; protobuf-net appends decoded GMWuPin entries
        /// to it, so it is never null, and an empty list writes nothing.
        /// </summary>
        private readonly List<GMWuPin> _wupin = new List<GMWuPin>();
        [ProtoMember(6, Name = @"wupin", DataFormat = DataFormat.Default)]
        public List<GMWuPin> wupin
        {
            get { return _wupin; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
