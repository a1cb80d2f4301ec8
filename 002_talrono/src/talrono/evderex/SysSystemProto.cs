/*
 * Defines protobuf-net message contracts for a player-creation request and several responses. Each
 * is a plain class whose public properties wrap private fields and carry ProtoMember tags that fix
 * the wire layout. Fields are matched on the wire by tag number alone, so the tags, not the
 * property names, must agree with the peer. Every class implements IExtensible and keeps fields it
 * does not recognise in a lazily created extension object, so they survive a decode followed by a
 * re-encode. ResTollgateInfo carries TollgateInfo as a repeated nested message, and ResGetRenwu
 * nests an awardInfo message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
    #region Request
    /// <summary>
    /// Three required string fields under tags 1 to 3; marking them required makes protobuf-net
    /// write them even when they hold an empty string.
    /// </summary>
    [ProtoContract(Name = "ReqCreatePlayer")]
    [System.Serializable]
    public class ReqCreatePlayer : ProtoBuf.IExtensible
    {
        private string _name;
        private string _iconres;
        private string _selNvPu;
        /// <summary>
        /// Starts null and holds any fields read from the wire that match no ProtoMember tag here;
        /// it is only created on demand.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "iconres", DataFormat = ProtoBuf.DataFormat.Default)]
        public string iconres
        {
            get { return _iconres; }
            set { _iconres = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "selNvPu", DataFormat = ProtoBuf.DataFormat.Default)]
        public string selNvPu
        {
            get { return _selNvPu; }
            set { _selNvPu = value; }
        }

        #region IExtensible Method
        /// <summary>
        /// Explicit implementation keeps this off the public surface; Extensible.GetExtensionObject
        /// returns the existing store, or creates it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
    #endregion

    #region Response
    /// <summary>
    /// The two bools under tags 1 and 2 are required and always written; tags 3 to 6 are optional
    /// and are omitted when they equal their declared default.
    /// </summary>
    [ProtoContract(Name = "ResCreatePlayer")]
    [System.Serializable]
    public class ResCreatePlayer : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialised to string.Empty to match DefaultValue(""): an optional member equal to its
        /// default is not written, and a missing field leaves this initial value, so it reads back
        /// as "" rather than null.
        /// </summary>
        private string _otherErrorInfo = string.Empty;
        private string _roleID = string.Empty;
        private bool _isReapeate;
        private bool _isFeifa;
        private string _playerName = string.Empty;
        private long _createTime;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "isReapeate", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool isReapeate
        {
            get { return _isReapeate; }
            set { _isReapeate = value; }
        }
        [ProtoMember(2, IsRequired = true, Name = "isFeifa", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool isFeifa
        {
            get { return _isFeifa; }
            set { _isFeifa = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = "otherErrorInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string otherErrorInfo
        {
            get { return _otherErrorInfo; }
            set { _otherErrorInfo = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = "roleID", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string roleID
        {
            get { return _roleID; }
            set { _roleID = value; }
        }

        /// <summary>
        /// TwosComplement is a plain varint, so a negative long costs ten bytes; with
        /// DefaultValue(0), a createTime of 0 is skipped on write and reads back as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "createTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }
        [ProtoMember(6, IsRequired = false, Name = "playerName", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        #region IExtensible Method
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
    #endregion

    #region Response
    [ProtoContract(Name = "ResRandomName")]
    [System.Serializable]
    public class ResRandomName : ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        private string _rName;

        /// <summary>
        /// The only member sits under tag 3, so the peer must send rName as field 3; data under
        /// tags 1 or 2 would land in the extension object instead.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "rName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string rName
        {
            get { return _rName; }
            set { _rName = value; }
        }

        #region IExtensible Method
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
    #endregion

    #region Response
    [ProtoContract(Name = "TollgateInfo")]
    [System.Serializable]
    public class TollgateInfo : ProtoBuf.IExtensible
    {
        private int _tollgateindex;
        private int _score;
        private IExtension extensionObject;

        /// <summary>
        /// Both members are required varints, so zero is still sent: tollgateindex 0 becomes the
        /// key byte (1&lt;&lt;3)|0 = 8 followed by a single 0 byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "tollgateindex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int tollgateindex
        {
            get { return _tollgateindex; }
            set { _tollgateindex = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "score", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        #region IExtensible Method
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
    #endregion

    #region Response
    [ProtoContract(Name = "ResGetRenwu")]
    [System.Serializable]
    public class ResGetRenwu : ProtoBuf.IExtensible
    {
        private int _type;
        private int _key;
        /// <summary>
        /// Written as a length-delimited embedded message under tag 3.
        /// </summary>
        private awardInfo _awards;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "key", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "awards", DataFormat = ProtoBuf.DataFormat.Default)]
        public awardInfo awards
        {
            get { return _awards; }
            set { _awards = value; }
        }

        #region IExtensible Method
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
    #endregion

    #region Response
    [ProtoContract(Name = "ResTollgateInfo")]
    [System.Serializable]
    public class ResTollgateInfo : ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly with a getter only, so the list is never null and protobuf-net appends decoded
        /// entries to this same instance.
        /// </summary>
        private readonly List<TollgateInfo> _tollgateInfo = new List<TollgateInfo>();

        /// <summary>
        /// A repeated field: each TollgateInfo is written as its own length-delimited tag-1 entry,
        /// so an empty list writes nothing and decodes back to an empty list.
        /// </summary>
        [ProtoMember(1, Name = "tollgateInfo", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<TollgateInfo> tollgateInfo
        {
            get { return _tollgateInfo; }
        }
        #region IExtensible Method
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
    #endregion
}
