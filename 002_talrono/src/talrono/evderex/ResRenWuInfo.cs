/*
 * Record with three required ints, type, key and dostate; GameInitInfo.renWuList carries one of
 * these per entry.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRenWuInfo")]
    public partial class ResRenWuInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// type and key use the same tags 1 and 2 as ReqGetRenwu. A ReqGetRenwu payload therefore
        /// reads into this class with dostate left at 0, and this class read as a ReqGetRenwu puts
        /// dostate into the extension object.
        /// </summary>
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _key = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _dostate = default(int);
        /// <summary>
        /// Required, so a value of 0 is written as 0x18 0x00 rather than skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dostate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dostate
        {
            get { return _dostate; }
            set { _dostate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
