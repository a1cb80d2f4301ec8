/*
 * Defines protobuf-net message contracts that a protobuf-net Serializer turns into protocol buffer
 * bytes and back. They cover player summary data, several ranking lists, a challenge group list
 * and a list of typed property values. Nesting runs one way: RankPlayerBaseInfo sits inside the
 * _cg, _tz and _hg ranking entries, and each ResRankList_* class wraps a repeated list of one
 * entry kind, in most cases with a myorder integer. ResRankListCommoditys gathers four lists of
 * the small RankPlayer_* records. Every class keeps its own extension object, so wire fields that
 * no property here declares survive a read-then-write round trip; instances share no state and
 * need no call order beyond being filled before they are serialized.
 */
namespace talrono.evderex
{
  /// <summary>
  /// Only the number in each ProtoMember identifies a field on the wire; the Name strings and the
  /// order of declarations in C# play no part. A property can therefore be renamed or moved freely,
  /// but changing its number stops it from reading data written under the old number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerInfo")]
  public class PlayerInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The empty constructor leaves every string null and every number zero until a caller or the
    /// deserializer assigns them.
    /// </summary>
    public PlayerInfo() {}
    
    private string _name;
    /// <summary>
    /// DataFormat.Default on a string means a length-prefixed UTF-8 value. IsRequired = true makes
    /// the serializer write the field even when it still holds its default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _roleID;
    /// <summary>
    /// Field 15 is declared between fields 1 and 2, and it keeps the one-byte key of numbers 1 to
    /// 15 (15 shifted left by three is 120, below 128). Moving this declaration changes nothing in
    /// the encoded bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleID
    {
      get { return _roleID; }
      set { _roleID = value; }
    }
    private string _iconres;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iconres", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string iconres
    {
      get { return _iconres; }
      set { _iconres = value; }
    }
    private int _tili;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. A value of 300 takes two bytes, while any
    /// negative value takes ten, because it is sign-extended to 64 bits before encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tili", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tili
    {
      get { return _tili; }
      set { _tili = value; }
    }
    private int _gongde;
    /// <summary>
    /// Numbers 4 and 6 are skipped between tili, gongde and zuanshi. Data arriving under a skipped
    /// number maps to no property here and is kept in extensionObject instead.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gongde", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gongde
    {
      get { return _gongde; }
      set { _gongde = value; }
    }
    private int _zuanshi;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"zuanshi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zuanshi
    {
      get { return _zuanshi; }
      set { _zuanshi = value; }
    }
    private int _myFightOrder;
    /// <summary>
    /// Like the other required ints, myFightOrder is written even when zero, so a reader always
    /// receives an explicit value for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"myFightOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myFightOrder
    {
      get { return _myFightOrder; }
      set { _myFightOrder = value; }
    }
    private int _renqiquannum;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"renqiquannum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int renqiquannum
    {
      get { return _renqiquannum; }
      set { _renqiquannum = value; }
    }
    private int _jingli;
    /// <summary>
    /// Number 11 is unused between jingli and tiaoZhanJuan; the same rule as for 4 and 6 applies to
    /// it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"jingli", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jingli
    {
      get { return _jingli; }
      set { _jingli = value; }
    }
    private int _tiaoZhanJuan;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"tiaoZhanJuan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tiaoZhanJuan
    {
      get { return _tiaoZhanJuan; }
      set { _tiaoZhanJuan = value; }
    }
    /// <summary>
    /// linggan is optional with a default of 0, so the serializer omits it when it equals 0, and a
    /// message without it leaves the field at 0; a reader cannot tell a sent zero from an absent
    /// one. For example, linggan = 0 adds no bytes, while linggan = 5 adds two: the key (13 shifted
    /// left by three, which is 104) and the value.
    /// </summary>
    private int _linggan = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"linggan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int linggan
    {
      get { return _linggan; }
      set { _linggan = value; }
    }
    private int _saodangJuan = default(int);
    /// <summary>
    /// saodangJuan follows the same optional rule as linggan. When nonzero it costs a one-byte key,
    /// 112, plus its varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"saodangJuan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int saodangJuan
    {
      get { return _saodangJuan; }
      set { _saodangJuan = value; }
    }
    /// <summary>
    /// Fields numbered 16 and above need a two-byte key, since 16 shifted left by three is 128. A
    /// nonzero createTime therefore takes at least three bytes, and up to twelve for a negative
    /// value. A zero value is omitted like the other optional fields.
    /// </summary>
    private long _createTime = default(long);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }
    private long _lvUpTime = default(long);
    /// <summary>
    /// Field 39 gives a key of 312, which also needs two bytes. As with createTime, a zero value is
    /// left out of the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"lvUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long lvUpTime
    {
      get { return _lvUpTime; }
      set { _lvUpTime = value; }
    }
    /// <summary>
    /// Starts null and stays null until the serializer needs to store fields it could not match to
    /// a property, or until something asks for the store with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to Extensible.GetExtensionObject, which returns the store held in extensionObject.
    /// It creates and assigns a new store through the ref parameter only when createIfMissing is
    /// true, so with false and nothing stored the result is null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds the shared part of the _cg, _tz and _hg ranking entries. All three fields are required,
  /// so each is written even when it is zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayerBaseInfo")]
  public class RankPlayerBaseInfo : global::ProtoBuf.IExtensible
  {
    public RankPlayerBaseInfo() {}
    
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _zhanli;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zhanli", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zhanli
    {
      get { return _zhanli; }
      set { _zhanli = value; }
    }
    private int _haogan;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"haogan", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int haogan
    {
      get { return _haogan; }
      set { _haogan = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each entry nests one RankPlayerBaseInfo as an embedded message, written as a length-prefixed
  /// block under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayerInfo_cg")]
  public class RankPlayerInfo_cg : global::ProtoBuf.IExtensible
  {
    public RankPlayerInfo_cg() {}
    
    private talrono.evderex.RankPlayerBaseInfo _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public talrono.evderex.RankPlayerBaseInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private int _tollgateIndex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tollgateIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tollgateIndex
    {
      get { return _tollgateIndex; }
      set { _tollgateIndex = value; }
    }
    /// <summary>
    /// The spelling playeIcon differs from playerIcon in the other entry types, but only field
    /// number 3 reaches the wire, so the spelling has no effect on encoding.
    /// </summary>
    private string _playeIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playeIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playeIcon
    {
      get { return _playeIcon; }
      set { _playeIcon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The three selCardKey values are separate required fields 2, 3 and 4 rather than one repeated
  /// field. An entry therefore always carries exactly three of them, written even when zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayerInfo_tz")]
  public class RankPlayerInfo_tz : global::ProtoBuf.IExtensible
  {
    public RankPlayerInfo_tz() {}
    
    private talrono.evderex.RankPlayerBaseInfo _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public talrono.evderex.RankPlayerBaseInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private int _selCardKey1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"selCardKey1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selCardKey1
    {
      get { return _selCardKey1; }
      set { _selCardKey1 = value; }
    }
    private int _selCardKey2;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"selCardKey2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selCardKey2
    {
      get { return _selCardKey2; }
      set { _selCardKey2 = value; }
    }
    private int _selCardKey3;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"selCardKey3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selCardKey3
    {
      get { return _selCardKey3; }
      set { _selCardKey3 = value; }
    }
    /// <summary>
    /// dw and dwJiFen, fields 5 and 6, are both required ints and are written even when zero.
    /// </summary>
    private int _dw;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"dw", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dw
    {
      get { return _dw; }
      set { _dw = value; }
    }
    private int _dwJiFen;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"dwJiFen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dwJiFen
    {
      get { return _dwJiFen; }
      set { _dwJiFen = value; }
    }
    /// <summary>
    /// The icon is field 7 here but field 6 in RankPlayerInfo_hg; each message numbers its own
    /// fields, so the two do not conflict.
    /// </summary>
    private string _playerIcon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All seven fields are required, so an encoded entry always contains the nested info block, four
  /// ints, the icon string and pinjie, even when values are zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayerInfo_hg")]
  public class RankPlayerInfo_hg : global::ProtoBuf.IExtensible
  {
    public RankPlayerInfo_hg() {}
    
    private talrono.evderex.RankPlayerBaseInfo _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public talrono.evderex.RankPlayerBaseInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private int _ownerCardNumber;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ownerCardNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ownerCardNumber
    {
      get { return _ownerCardNumber; }
      set { _ownerCardNumber = value; }
    }
    private int _cardkey;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cardkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardkey
    {
      get { return _cardkey; }
      set { _cardkey = value; }
    }
    private int _cardLV;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cardLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardLV
    {
      get { return _cardLV; }
      set { _cardLV = value; }
    }
    private int _cardStar;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cardStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardStar
    {
      get { return _cardStar; }
      set { _cardStar = value; }
    }
    private string _playerIcon;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    /// <summary>
    /// pinjie is declared last, and number 7 follows number 6 in this message.
    /// </summary>
    private int _pinjie;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"pinjie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pinjie
    {
      get { return _pinjie; }
      set { _pinjie = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the other three entry kinds, this one nests no RankPlayerBaseInfo; it carries only two
  /// required ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayerInfo_rq")]
  public class RankPlayerInfo_rq : global::ProtoBuf.IExtensible
  {
    public RankPlayerInfo_rq() {}
    
    private int _cardkey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardkey
    {
      get { return _cardkey; }
      set { _cardkey = value; }
    }
    private int _ticketNumber;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ticketNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ticketNumber
    {
      get { return _ticketNumber; }
      set { _ticketNumber = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single required int, so the encoded message is its one-byte key plus a varint.
  /// rolekey = 1 encodes as two bytes, while a negative rolekey takes eleven.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRqTicket")]
  public class ReqRqTicket : global::ProtoBuf.IExtensible
  {
    public ReqRqTicket() {}
    
    private int _rolekey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rolekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rolekey
    {
      get { return _rolekey; }
      set { _rolekey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRankList_cg")]
  public class ResRankList_cg : global::ProtoBuf.IExtensible
  {
    public ResRankList_cg() {}
    
    /// <summary>
    /// The list is readonly and has no setter, so it is never null; protobuf-net fills it by adding
    /// items. Deserializing into an instance that already holds entries appends to them rather than
    /// replacing them. An empty list writes nothing, since a repeated field has no required form.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_cg> _plistcg = new global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_cg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plistcg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_cg> plistcg
    {
      get { return _plistcg; }
    }
  
    /// <summary>
    /// Required, so myorder is written even when it is zero, unlike the optional myorder in
    /// ResRankList_hg.
    /// </summary>
    private int _myorder;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"myorder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myorder
    {
      get { return _myorder; }
      set { _myorder = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRankList_tz")]
  public class ResRankList_tz : global::ProtoBuf.IExtensible
  {
    public ResRankList_tz() {}
    
    /// <summary>
    /// Follows the same append-on-read, never-null list rule as plistcg, with RankPlayerInfo_tz
    /// items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_tz> _plisttz = new global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_tz>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plisttz", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_tz> plisttz
    {
      get { return _plisttz; }
    }
  
    private int _myorder;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"myorder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myorder
    {
      get { return _myorder; }
      set { _myorder = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRankList_hg")]
  public class ResRankList_hg : global::ProtoBuf.IExtensible
  {
    public ResRankList_hg() {}
    
    /// <summary>
    /// Follows the same readonly-list pattern, holding RankPlayerInfo_hg entries under field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_hg> _plisthg = new global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_hg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plisthg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_hg> plisthg
    {
      get { return _plisthg; }
    }
  
    /// <summary>
    /// Here myorder is optional with a default of 0, whereas ResRankList_cg and ResRankList_tz make
    /// it required. A value of 0 is omitted when writing, and a reader gets 0 whether or not the
    /// field was sent.
    /// </summary>
    private int _myorder = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myorder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int myorder
    {
      get { return _myorder; }
      set { _myorder = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRankList_rq")]
  public class ResRankList_rq : global::ProtoBuf.IExtensible
  {
    public ResRankList_rq() {}
    
    /// <summary>
    /// ResRankList_rq has no myorder. Its two lists share one entry type, and only the field number
    /// keeps them apart: entries under 1 go to plistrq and entries under 2 go to PreWeakFrist.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_rq> _plistrq = new global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_rq>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plistrq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_rq> plistrq
    {
      get { return _plistrq; }
    }
  
    /// <summary>
    /// Like plistrq, this list is created once and only appended to by the deserializer.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_rq> _PreWeakFrist = new global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_rq>();
    [global::ProtoBuf.ProtoMember(2, Name=@"PreWeakFrist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayerInfo_rq> PreWeakFrist
    {
      get { return _PreWeakFrist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Gathers four repeated fields, numbered 1 to 4, each holding its own record type. Any of them
  /// may be empty, in which case that field adds nothing to the encoded bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRankListCommoditys")]
  public class ResRankListCommoditys : global::ProtoBuf.IExtensible
  {
    public ResRankListCommoditys() {}
    
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayer_cg> _cglist = new global::System.Collections.Generic.List<talrono.evderex.RankPlayer_cg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cglist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayer_cg> cglist
    {
      get { return _cglist; }
    }
  
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayer_tz> _tzlist = new global::System.Collections.Generic.List<talrono.evderex.RankPlayer_tz>();
    [global::ProtoBuf.ProtoMember(2, Name=@"tzlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayer_tz> tzlist
    {
      get { return _tzlist; }
    }
  
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayer_hg> _hglist = new global::System.Collections.Generic.List<talrono.evderex.RankPlayer_hg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"hglist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayer_hg> hglist
    {
      get { return _hglist; }
    }
  
    private readonly global::System.Collections.Generic.List<talrono.evderex.RankPlayer_rq> _rqlist = new global::System.Collections.Generic.List<talrono.evderex.RankPlayer_rq>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rqlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RankPlayer_rq> rqlist
    {
      get { return _rqlist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// RankPlayer_cg, RankPlayer_tz and RankPlayer_hg share one layout: a string at 1 and an int at
  /// 2. Encoded bytes carry no type name, so bytes written from one of them read back cleanly as
  /// either of the others.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayer_cg")]
  public class RankPlayer_cg : global::ProtoBuf.IExtensible
  {
    public RankPlayer_cg() {}
    
    private string _playername;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }
    private int _rankdrowkey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rankdrowkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankdrowkey
    {
      get { return _rankdrowkey; }
      set { _rankdrowkey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayer_tz")]
  public class RankPlayer_tz : global::ProtoBuf.IExtensible
  {
    public RankPlayer_tz() {}
    
    private string _playername;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }
    private int _rankdrowkey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rankdrowkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankdrowkey
    {
      get { return _rankdrowkey; }
      set { _rankdrowkey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayer_hg")]
  public class RankPlayer_hg : global::ProtoBuf.IExtensible
  {
    public RankPlayer_hg() {}
    
    private string _playername;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }
    private int _rankdrowkey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rankdrowkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankdrowkey
    {
      get { return _rankdrowkey; }
      set { _rankdrowkey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds one required int and is the smallest record in ResRankListCommoditys.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankPlayer_rq")]
  public class RankPlayer_rq : global::ProtoBuf.IExtensible
  {
    public RankPlayer_rq() {}
    
    private int _cardkey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardkey
    {
      get { return _cardkey; }
      set { _cardkey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one repeated field of ChallengePlayerInfo entries; an empty group encodes as zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResChangeGroup")]
  public class ResChangeGroup : global::ProtoBuf.IExtensible
  {
    public ResChangeGroup() {}
    
    private readonly global::System.Collections.Generic.List<talrono.evderex.ChallengePlayerInfo> _plist = new global::System.Collections.Generic.List<talrono.evderex.ChallengePlayerInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.ChallengePlayerInfo> plist
    {
      get { return _plist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChallengePlayerInfo")]
  public class ChallengePlayerInfo : global::ProtoBuf.IExtensible
  {
    public ChallengePlayerInfo() {}
    
    /// <summary>
    /// playerKey is a required 64-bit varint, so it is written even when zero and a negative key
    /// takes ten bytes after its key.
    /// </summary>
    private long _playerKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long playerKey
    {
      get { return _playerKey; }
      set { _playerKey = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _jifen;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"jifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int jifen
    {
      get { return _jifen; }
      set { _jifen = value; }
    }
    /// <summary>
    /// configRole is repeated field 8 and is declared between fields 3 and 5; number 4 is unused.
    /// As with the other lists, it is never null and reading into a filled instance appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.RoleInfo> _configRole = new global::System.Collections.Generic.List<talrono.evderex.RoleInfo>();
    [global::ProtoBuf.ProtoMember(8, Name=@"configRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.RoleInfo> configRole
    {
      get { return _configRole; }
    }
  
    /// <summary>
    /// order, duanwei and icon, fields 5 to 7, are all required and are written even when they hold
    /// zero or their defaults.
    /// </summary>
    private int _order;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int order
    {
      get { return _order; }
      set { _order = value; }
    }
    private int _duanwei;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"duanwei", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int duanwei
    {
      get { return _duanwei; }
      set { _duanwei = value; }
    }
    private string _icon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerProperty")]
  public class PlayerProperty : global::ProtoBuf.IExtensible
  {
    public PlayerProperty() {}
    
    /// <summary>
    /// The enum is written as its underlying integer value in varint form, because TwosComplement
    /// is applied to it.
    /// </summary>
    private talrono.evderex.propertyType _t;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"t", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public talrono.evderex.propertyType t
    {
      get { return _t; }
      set { _t = value; }
    }
    private int _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      // Inside this setter, value is the implicit setter parameter, which hides the property of
      // the same name. Code elsewhere in the class reaches the property through plain value, or
      // this.value.
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PropertyList")]
  public class PropertyList : global::ProtoBuf.IExtensible
  {
    public PropertyList() {}
    
    /// <summary>
    /// Pairs are kept in arrival order, and two entries with the same t stay as separate items;
    /// nothing merges or removes duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<talrono.evderex.PlayerProperty> _plist = new global::System.Collections.Generic.List<talrono.evderex.PlayerProperty>();
    [global::ProtoBuf.ProtoMember(1, Name=@"plist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<talrono.evderex.PlayerProperty> plist
    {
      get { return _plist; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
