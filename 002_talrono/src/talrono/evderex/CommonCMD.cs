/*
 * Declares protobuf-net message contracts: a generic reply with an error code, extra text and an
 * int, an int pair, a server entry with ip, port and flags, a session record, a list of server
 * entries and a version record. Each class serializes its public properties under the ProtoMember
 * tag numbers, so renumbering a tag or changing its DataFormat breaks messages exchanged with the
 * other side. Every class also implements pb::IExtensible through a private extension object that
 * protobuf-net uses to keep fields it does not recognize.
 */
using System;
using System.Collections.Generic;


namespace talrono.evderex
{
	using pb = global::ProtoBuf;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.IO;
	using global::System.Text;
	/// <summary>
	/// Generic reply: err_code and attachInfo are optional with a DefaultValue, so they are left
	/// off the wire when equal to UNKNOWN or empty and read back as that default when absent.
	/// PopUI's sync handlers read the synced amount from cmd.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CommonCMD")]
	public class CommonCMD : pb::IExtensible
	{
		/// <summary>
		/// Declared first but serialized under tag 3; wire identity and order come from the
		/// ProtoMember numbers, not from field order.
		/// </summary>
		private int _cmd;
		private eErrorCode _err_code = eErrorCode.UNKNOWN;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(eErrorCode.UNKNOWN)]
		public eErrorCode err_code
		{
			get { return _err_code; }
			set { _err_code = value; }
		}
		private string _attachInfo = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attachInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string attachInfo
		{
			get { return _attachInfo; }
			set { _attachInfo = value; }
		}
		/// <summary>
		/// TwosComplement encodes as a plain varint, so a negative cmd such as -1 takes ten bytes
		/// on the wire; zero is omitted because it matches the DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// The extension store holds fields with tags this class does not declare and is only
		/// created when createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
    /// <summary>
    /// Pair of required ints, both written on every serialization even when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TwoInt")]
    public class TwoInt : pb::IExtensible
    {
        private int _v1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"v1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int v1
        {
            get { return _v1; }
            set { _v1 = value; }
        }
        private int _v2;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"v2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int v2
        {
            get { return _v2; }
            set { _v2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One server entry: tags 1 to 4 and 7 are required, while fanmang and isDefault are optional
    /// and omitted when 0 or false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerInfo")]
	public class ServerInfo : pb::IExtensible
	{
		private string _name;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private bool _isHuobao;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isHuobao", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isHuobao
		{
			get { return _isHuobao; }
			set { _isHuobao = value; }
		}
		private string _serverip;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"serverip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string serverip
		{
			get { return _serverip; }
			set { _serverip = value; }
		}
		private int _serverPort;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"serverPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int serverPort
		{
			get { return _serverPort; }
			set { _serverPort = value; }
		}
		private int _fanmang;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fanmang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fanmang
		{
			get { return _fanmang; }
			set { _fanmang = value; }
		}
		private bool _isDefault;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isDefault", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isDefault
		{
			get { return _isDefault; }
			set { _isDefault = value; }
		}
		/// <summary>
		/// Required although it carries the highest tag, after the optional ones; tag numbers, not
		/// requiredness, set the order on the wire.
		/// </summary>
		private int _serverID;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int serverID
		{
			get { return _serverID; }
			set { _serverID = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Session record: userId is a 64-bit varint, sessionKey is required and sdkUserId is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SerVerSion")]
	public class SerVerSion : pb::IExtensible
	{
		private long _userId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		private string _sessionKey;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sessionKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sessionKey
		{
			get { return _sessionKey; }
			set { _sessionKey = value; }
		}
		private string _sdkUserId = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sdkUserId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sdkUserId
		{
			get { return _sdkUserId; }
			set { _sdkUserId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResServerList")]
	public class ResServerList : pb::IExtensible
	{
		/// <summary>
		/// Readonly with a getter only, so protobuf-net appends deserialized entries to this
		/// existing list; each ServerInfo travels as a repeated tag-1 item and an empty list writes
		/// nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ServerInfo> _list = new global::System.Collections.Generic.List<ServerInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ServerInfo> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Version record: all three fields are required and are written on every serialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProtoVersion")]
    public class ProtoVersion : pb::IExtensible
    {
        private string _oporatype;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"oporatype", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string oporatype
        {
            get { return _oporatype; }
            set { _oporatype = value; }
        }
        private string _version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        private bool _isBaiMingDan;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"isBaiMingDan", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBaiMingDan
        {
            get { return _isBaiMingDan; }
            set { _isBaiMingDan = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
