/*
 * Defines the fight messages for protobuf-net: two requests that start a fight, one by another
 * player's key and one with a listed team, a request that saves a team, and the FightResult reply
 * with its nested records. FightResult holds FightRoleInfo in myroles and otherRoles,
 * FightProcInfo in proclist and awardInfo in awardCommoditys, while startFightWithConfigRole holds
 * RoleKeyAndLV. The tags and encodings in the ProtoMember attributes fix the wire format shared
 * with the peer. Each class keeps unknown fields through IExtensible.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// One award: a commodity key (negative keys are currencies) and its number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"awardInfo")]
  public partial class awardInfo : global::ProtoBuf.IExtensible
  {
    public awardInfo() {}
    
    private int _key;
    /// <summary>
    /// TwosComplement is a plain varint, so a negative currency key such as -4 takes ten bytes.
    /// Being required, the key is sent even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }
    private int _number;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Challenge another player by key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"startFightWithOtherPlayer")]
  public partial class startFightWithOtherPlayer : global::ProtoBuf.IExtensible
  {
    public startFightWithOtherPlayer() {}
    
    private long _otherPlayerKey;
    /// <summary>
    /// A 64-bit key encoded as a varint. Values up to 127 take one byte and each further 7 bits add
    /// a byte, so 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"otherPlayerKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long otherPlayerKey
    {
      get { return _otherPlayerKey; }
      set { _otherPlayerKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Fight against a configured team of at most three roles.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"startFightWithConfigRole")]
  public partial class startFightWithConfigRole : global::ProtoBuf.IExtensible
  {
    public startFightWithConfigRole() {}
    
    /// <summary>
    /// Nothing in this class limits the count. protobuf-net writes each RoleKeyAndLV as its own
    /// length-delimited entry under tag 1, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleKeyAndLV> _roles = new global::System.Collections.Generic.List<RoleKeyAndLV>();
    [global::ProtoBuf.ProtoMember(1, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleKeyAndLV> roles
    {
      get { return _roles; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One role of a configured enemy team.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleKeyAndLV")]
  public partial class RoleKeyAndLV : global::ProtoBuf.IExtensible
  {
    public RoleKeyAndLV() {}
    
    /// <summary>
    /// All four fields are required ints with tags 1 to 4, so each one is always written, zeros
    /// included.
    /// </summary>
    private int _roleKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private int _lv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _star;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _pinjie;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pinjie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// One card of a side in a fight result.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightRoleInfo")]
  public partial class FightRoleInfo : global::ProtoBuf.IExtensible
  {
    public FightRoleInfo() {}
    
    /// <summary>
    /// The tags run 1 to 6 in declaration order. pinjie is tag 6 here but tag 4 in RoleKeyAndLV, so
    /// neither class can be read as the other despite the shared names.
    /// </summary>
    private int _roleKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private int _cardIndex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardIndex
    {
      get { return _cardIndex; }
      set { _cardIndex = value; }
    }
    private int _roleLV;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleLV", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleLV
    {
      get { return _roleLV; }
      set { _roleLV = value; }
    }
    private int _curStar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"curStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curStar
    {
      get { return _curStar; }
      set { _curStar = value; }
    }
    private int _maxBlood;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"maxBlood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxBlood
    {
      get { return _maxBlood; }
      set { _maxBlood = value; }
    }
    private int _pinjie;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"pinjie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// One hit: role indices 0-5 (0-2 the side that acts first) and the blood left after it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightProcInfo")]
  public partial class FightProcInfo : global::ProtoBuf.IExtensible
  {
    public FightProcInfo() {}
    
    private int _hitRoleIndex;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hitRoleIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hitRoleIndex
    {
      get { return _hitRoleIndex; }
      set { _hitRoleIndex = value; }
    }
    private int _beHitRoleIndex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"beHitRoleIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beHitRoleIndex
    {
      get { return _beHitRoleIndex; }
      set { _beHitRoleIndex = value; }
    }
    /// <summary>
    /// This is the blood remaining after the hit, not the damage. Damage comes from the difference
    /// with the role's previous value: 500 followed by 320 means a hit of 180.
    /// </summary>
    private int _beHitRoleRemainBlood;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"beHitRoleRemainBlood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beHitRoleRemainBlood
    {
      get { return _beHitRoleRemainBlood; }
      set { _beHitRoleRemainBlood = value; }
    }
    /// <summary>
    /// A required bool, written as a varint 0 or 1 even when false.
    /// </summary>
    private bool _isCri;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isCri", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isCri
    {
      get { return _isCri; }
      set { _isCri = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Whole fight, played back by the client: both teams, every hit, the awards and the new rank.
  /// isFightWithOther means the challenged player was busy and no fight took place.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FightResult")]
  public partial class FightResult : global::ProtoBuf.IExtensible
  {
    public FightResult() {}
    
    /// <summary>
    /// Optional with DefaultValue(""), so protobuf-net skips writing it when it equals "". A
    /// message without tag 1 leaves it "" rather than null.
    /// </summary>
    private string _otherName = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"otherName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string otherName
    {
      get { return _otherName; }
      set { _otherName = value; }
    }
    /// <summary>
    /// Required but without an initializer, so unlike otherName it stays null until it is set or
    /// read.
    /// </summary>
    private string _otherIcon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"otherIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string otherIcon
    {
      get { return _otherIcon; }
      set { _otherIcon = value; }
    }
    /// <summary>
    /// These repeated fields have getters only. protobuf-net fills the readonly lists in place, so
    /// a result with no roles, awards or hits gives empty lists, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightRoleInfo> _myroles = new global::System.Collections.Generic.List<FightRoleInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"myroles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightRoleInfo> myroles
    {
      get { return _myroles; }
    }
    private readonly global::System.Collections.Generic.List<FightRoleInfo> _otherRoles = new global::System.Collections.Generic.List<FightRoleInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"otherRoles", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightRoleInfo> otherRoles
    {
      get { return _otherRoles; }
    }
    private bool _iswin;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"iswin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool iswin
    {
      get { return _iswin; }
      set { _iswin = value; }
    }
    private readonly global::System.Collections.Generic.List<awardInfo> _awardCommoditys = new global::System.Collections.Generic.List<awardInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"awardCommoditys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<awardInfo> awardCommoditys
    {
      get { return _awardCommoditys; }
    }
    /// <summary>
    /// Entries are appended in the order they appear on the wire, so the list keeps the sender's
    /// hit order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FightProcInfo> _proclist = new global::System.Collections.Generic.List<FightProcInfo>();
    [global::ProtoBuf.ProtoMember(7, Name=@"proclist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FightProcInfo> proclist
    {
      get { return _proclist; }
    }
    private bool _firstIsMe;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"firstIsMe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool firstIsMe
    {
      get { return _firstIsMe; }
      set { _firstIsMe = value; }
    }
    /// <summary>
    /// duanwei and duanweiScore are required ints at tags 9 and 10, always written, zeros included.
    /// </summary>
    private int _duanwei;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"duanwei", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int duanwei
    {
      get { return _duanwei; }
      set { _duanwei = value; }
    }
    private int _duanweiScore;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"duanweiScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int duanweiScore
    {
      get { return _duanweiScore; }
      set { _duanweiScore = value; }
    }
    private bool _isFightWithOther;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"isFightWithOther", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFightWithOther
    {
      get { return _isFightWithOther; }
      set { _isFightWithOther = value; }
    }
    /// <summary>
    /// Tag 12 is the highest in FightResult. A new field needs an unused tag above it, agreed with
    /// the peer.
    /// </summary>
    private int _myOrder;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"myOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myOrder
    {
      get { return _myOrder; }
      set { _myOrder = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Team saved for teamtype 1 maoxian, 2 jingong, 3 fangshou.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"saveFightConfig")]
  public partial class saveFightConfig : global::ProtoBuf.IExtensible
  {
    public saveFightConfig() {}
    
    /// <summary>
    /// Role keys go in list order, not packed, and teamtype at tag 2 selects which of the three
    /// teams they are saved for.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rolekeys = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rolekeys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> rolekeys
    {
      get { return _rolekeys; }
    }
    private int _teamtype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"teamtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int teamtype
    {
      get { return _teamtype; }
      set { _teamtype = value; }
    }
    /// <summary>
    /// Keeps any fields this class lacks, so they survive a read and rewrite of the message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
