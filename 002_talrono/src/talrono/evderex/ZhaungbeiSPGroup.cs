/*
 * Wraps one list of ints so that GameInitInfo.zhuangbeiDataNan and zhuangbeiDataNv can each hold a
 * list of lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZhaungbeiSPGroup")]
    public partial class ZhaungbeiSPGroup : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each int gets its own tag-1 key because IsPacked is not set; an empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _numberList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"numberList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> numberList
        {
            get { return _numberList; }
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
