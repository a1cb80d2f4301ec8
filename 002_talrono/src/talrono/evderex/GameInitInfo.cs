/*
 * Carries a large bundle of player state as one protobuf-net message. Scalar values sit in plain
 * get/set properties over private fields, while every repeated value is a readonly list that
 * callers and the deserializer fill in place. Several members hold other message types, such as
 * PlayerInfo, RoleList, MyPack, ResRenWuInfo, ZhaungbeiSPGroup, TollgatePageAward, TwoInt and
 * ResVipInfo, so reading one instance reads that whole nested tree. The ProtoMember tag numbers,
 * not the property order, fix each field on the wire. Fields the serializer does not recognise are
 * held in the extension object, so they survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameInitInfo")]
    public partial class GameInitInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null, and nothing here creates a PlayerInfo, so it stays null until it is
        /// assigned or filled by deserialization.
        /// </summary>
        private PlayerInfo _playerinfo = null;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this member even when it holds its default;
        /// tag 1 with a length-delimited message gives the one-byte key 0x0A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerInfo playerinfo
        {
            get { return _playerinfo; }
            set { _playerinfo = value; }
        }
        private RoleList _rolelist = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rolelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RoleList rolelist
        {
            get { return _rolelist; }
            set { _rolelist = value; }
        }
        private MyPack _pack = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pack", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MyPack pack
        {
            get { return _pack; }
            set { _pack = value; }
        }
        /// <summary>
        /// Getter-only and readonly, so the list is never null and never swapped. Callers add to
        /// it, and deserializing into an existing instance appends to what is already there instead
        /// of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _fightRolekeys = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// IsPacked is not set, so each element is written with its own key: the values 5 and 7
        /// become 0x30 0x05 0x30 0x07, four bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"fightRolekeys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> fightRolekeys
        {
            get { return _fightRolekeys; }
        }
        
        private readonly global::System.Collections.Generic.List<int> _defenceRoleKeys = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Tags 23 and 24 are higher than the tags of many fields declared below them; readers
        /// match fields by tag, so that number must stay fixed whatever the declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, Name=@"defenceRoleKeys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> defenceRoleKeys
        {
            get { return _defenceRoleKeys; }
        }
        
        private readonly global::System.Collections.Generic.List<int> _maoXianRoleKeys = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(24, Name=@"maoXianRoleKeys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> maoXianRoleKeys
        {
            get { return _maoXianRoleKeys; }
        }
        
        private int _taobaoNoticeVersion = default(int);
        /// <summary>
        /// IsRequired = false with DefaultValue 0 means a value of 0 is left off the wire, and an
        /// absent field reads back as 0, so the two cannot be told apart. A value of 3 is written
        /// as 0x38 0x03.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"taobaoNoticeVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int taobaoNoticeVersion
        {
            get { return _taobaoNoticeVersion; }
            set { _taobaoNoticeVersion = value; }
        }
        private int _choukaRemainSeconds = default(int);
        /// <summary>
        /// Required, so even 0 is written, as 0x40 0x00. TwosComplement encodes a negative value
        /// such as -1 as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"choukaRemainSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int choukaRemainSeconds
        {
            get { return _choukaRemainSeconds; }
            set { _choukaRemainSeconds = value; }
        }
        private int _tollgateIndex = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"tollgateIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tollgateIndex
        {
            get { return _tollgateIndex; }
            set { _tollgateIndex = value; }
        }
        /// <summary>
        /// Each ResRenWuInfo is written as its own length-delimited entry under tag 10, carrying
        /// that type's type, key and dostate values.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ResRenWuInfo> _renWuList = new global::System.Collections.Generic.List<ResRenWuInfo>();
        [global::ProtoBuf.ProtoMember(10, Name=@"renWuList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ResRenWuInfo> renWuList
        {
            get { return _renWuList; }
        }
  
        /// <summary>
        /// Has no initializer, so the string is null until it is set or read from a message.
        /// </summary>
        private string _selNvPu;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"selNvPu", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string selNvPu
        {
            get { return _selNvPu; }
            set { _selNvPu = value; }
        }
        private int _yindaoStep = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"yindaoStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int yindaoStep
        {
            get { return _yindaoStep; }
            set { _yindaoStep = value; }
        }
        private readonly global::System.Collections.Generic.List<int> _undoYinDaoList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(14, Name=@"undoYinDaoList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> undoYinDaoList
        {
            get { return _undoYinDaoList; }
        }
        
        private readonly global::System.Collections.Generic.List<int> _unLightBtnList = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(15, Name=@"unLightBtnList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> unLightBtnList
        {
            get { return _unLightBtnList; }
        }
        
        private int _onceTimes = default(int);
        /// <summary>
        /// Tags 16 and above need a two-byte key, so this field costs one byte more than those with
        /// tags 1 to 15. Here 16 shifted left by three is 128, which is written as 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"onceTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int onceTimes
        {
            get { return _onceTimes; }
            set { _onceTimes = value; }
        }
        private int _tenceTimes = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"tenceTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tenceTimes
        {
            get { return _tenceTimes; }
            set { _tenceTimes = value; }
        }
        
        private readonly global::System.Collections.Generic.List<int> _qiandaoDates = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(20, Name=@"qiandaoDates", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> qiandaoDates
        {
            get { return _qiandaoDates; }
        }
        
        /// <summary>
        /// Each bool is written as a varint 0 or 1 with its own key. Unlike the optional bool
        /// properties below, a false entry in this list is still written, because it holds its
        /// position in the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<bool> _qiandaoBaoXiangStates = new global::System.Collections.Generic.List<bool>();
        [global::ProtoBuf.ProtoMember(21, Name=@"qiandaoBaoXiangStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> qiandaoBaoXiangStates
        {
            get { return _qiandaoBaoXiangStates; }
        }
        
        private int _openedTollgateIndex = default(int);
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"openedTollgateIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int openedTollgateIndex
        {
            get { return _openedTollgateIndex; }
            set { _openedTollgateIndex = value; }
        }
        private int _duanwei = default(int);
        /// <summary>
        /// duanwei uses tag 27, and duanweiScore, declared after it, uses tag 26; matching with any
        /// other reader depends on these numbers, not on the declaration order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"duanwei", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duanwei
        {
            get { return _duanwei; }
            set { _duanwei = value; }
        }
        private int _duanweiScore = default(int);
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"duanweiScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int duanweiScore
        {
            get { return _duanweiScore; }
            set { _duanweiScore = value; }
        }
        /// <summary>
        /// A protobuf repeated field cannot hold lists directly, so each inner list of ints is
        /// wrapped in a ZhaungbeiSPGroup and this list holds the wrappers. zhuangbeiDataNan and
        /// zhuangbeiDataNv share that shape under tags 28 and 29.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ZhaungbeiSPGroup> _zhuangbeiDataNan = new global::System.Collections.Generic.List<ZhaungbeiSPGroup>();
        [global::ProtoBuf.ProtoMember(28, Name=@"zhuangbeiDataNan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ZhaungbeiSPGroup> zhuangbeiDataNan
        {
            get { return _zhuangbeiDataNan; }
        }
  
        private readonly global::System.Collections.Generic.List<ZhaungbeiSPGroup> _zhuangbeiDataNv = new global::System.Collections.Generic.List<ZhaungbeiSPGroup>();
        [global::ProtoBuf.ProtoMember(29, Name=@"zhuangbeiDataNv", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ZhaungbeiSPGroup> zhuangbeiDataNv
        {
            get { return _zhuangbeiDataNv; }
        }
  
        /// <summary>
        /// Uses the same wrapping for bool lists: each TollgatePageAward carries one states list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<TollgatePageAward> _pageAwards = new global::System.Collections.Generic.List<TollgatePageAward>();
        [global::ProtoBuf.ProtoMember(30, Name=@"pageAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TollgatePageAward> pageAwards
        {
            get { return _pageAwards; }
        }
  
        private readonly global::System.Collections.Generic.List<TwoInt> _SCbuyTimes = new global::System.Collections.Generic.List<TwoInt>();
        [global::ProtoBuf.ProtoMember(31, Name=@"SCbuyTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<TwoInt> SCbuyTimes
        {
            get { return _SCbuyTimes; }
        }
  
        /// <summary>
        /// Like the other message-typed members, it starts null and is marked required.
        /// </summary>
        private ResVipInfo _vipinfo = null;
        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"vipinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ResVipInfo vipinfo
        {
            get { return _vipinfo; }
            set { _vipinfo = value; }
        }
        private readonly global::System.Collections.Generic.List<bool> _firstCZ = new global::System.Collections.Generic.List<bool>();
        [global::ProtoBuf.ProtoMember(34, Name=@"firstCZ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> firstCZ
        {
            get { return _firstCZ; }
        }
        
        private bool _isLingQuHuoDongOne = default(bool);
        /// <summary>
        /// Optional with default false, so only true is written. Here 35 shifted left by three is
        /// 280, which needs a two-byte key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"isLingQuHuoDongOne", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isLingQuHuoDongOne
        {
            get { return _isLingQuHuoDongOne; }
            set { _isLingQuHuoDongOne = value; }
        }
        private bool _isLingQuHuoDongTwo = default(bool);
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"isLingQuHuoDongTwo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isLingQuHuoDongTwo
        {
            get { return _isLingQuHuoDongTwo; }
            set { _isLingQuHuoDongTwo = value; }
        }
        private readonly global::System.Collections.Generic.List<bool> _isBuyTodayHuoDong = new global::System.Collections.Generic.List<bool>();
        [global::ProtoBuf.ProtoMember(37, Name=@"isBuyTodayHuoDong", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<bool> isBuyTodayHuoDong
        {
            get { return _isBuyTodayHuoDong; }
        }
        
        private bool _hasDoFristCZ = default(bool);
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"hasDoFristCZ", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hasDoFristCZ
        {
            get { return _hasDoFristCZ; }
            set { _hasDoFristCZ = value; }
        }
        private int _sharetimes = default(int);
        [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"sharetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sharetimes
        {
            get { return _sharetimes; }
            set { _sharetimes = value; }
        }
        private bool _tadayHasShare = default(bool);
        /// <summary>
        /// Required, so false is still written: the key 0xC0 0x02 for tag 40, followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"tadayHasShare", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool tadayHasShare
        {
            get { return _tadayHasShare; }
            set { _tadayHasShare = value; }
        }
        /// <summary>
        /// Holds fields whose tags match no member above. It stays null until protobuf-net asks for
        /// it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it is reached only through an
        /// IExtensible reference. The ref lets Extensible.GetExtensionObject create the holder once
        /// and store it in this field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
