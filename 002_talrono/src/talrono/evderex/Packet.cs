/*
 * Defines protobuf-net message contracts: a request carrying two required strings, a response
 * carrying a signed integer error code, and a string key/value pair. Each class keeps its data in
 * private backing fields exposed through properties tagged with wire field numbers. Each also
 * implements IExtensible, so unrecognised fields read from the wire can be kept in a per-instance
 * extension object.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name=@"ReqSetName")]
    public class ReqSetName : IExtensible
    {
        private string _name;
        /// <summary>
        /// The wire identity of this field is the number 1, not the property name, so renumbering
        /// breaks compatibility with peers using the existing layout.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _selnvpu;
        [ProtoMember(2, IsRequired = true, Name=@"selnvpu", DataFormat = DataFormat.Default)]
        public string selnvpu
        {
            get { return _selnvpu; }
            set { _selnvpu = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Passes the backing field by reference so the protobuf-net helper can create the
        /// extension store on first use when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name=@"ResSetName")]
    public class ResSetName : IExtensible
    {
        private int _errorCode;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative code takes ten bytes on
        /// the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"errorCode", DataFormat = DataFormat.TwosComplement)]
        public int errorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name=@"DicValue")]
    public class DicValue : IExtensible
    {
        private string _key;
        [ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        private string _value;
        [ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = DataFormat.Default)]
        public string value
        {
            get { return _value; }
            // Inside this setter, value is the incoming parameter, not the property of the same
            // name, so the assignment stores the new string.
            set { _value = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
