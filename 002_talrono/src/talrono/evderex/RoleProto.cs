/*
 * Defines the protobuf-net messages for a player's roles and pack: a full role record and a list
 * of them, pack stacks and the pack, the role requests and two answers. ProtoMember binds each
 * property to a fixed wire number, and only that number and the DataFormat travel. Renaming a
 * property or its Name string therefore leaves the wire unchanged, while renumbering breaks the
 * other end. Nested records move as length-prefixed sub-messages, RoleInfo inside RoleList and
 * PackCommodity inside MyPack. Every class keeps the fields it does not declare in its own
 * extensionObject, so they survive a read and a rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// A role as the server keeps it; the client RoleInfo is built from it. xieZhanRoleKey is -1
  /// when the role helps no other role.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleInfo")]
  public partial class RoleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates the instance through this parameterless constructor before it sets what
    /// it reads; until then every int is 0 and every list is empty.
    /// </summary>
    public RoleInfo() {}
    
    private int _key;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is 0, as it does for every
    /// required int below, so the message always carries key. TwosComplement means a plain varint
    /// of the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int key
    {
      get { return _key; }
      set { _key = value; }
    }
    private int _lv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private int _lvOverflowExp;
    /// <summary>
    /// As a plain varint, a value takes one byte after the tag up to 127 and two bytes up to 16383:
    /// lvOverflowExp 300 goes out as tag 0x18 followed by 2 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"lvOverflowExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lvOverflowExp
    {
      get { return _lvOverflowExp; }
      set { _lvOverflowExp = value; }
    }
    private int _roleStar;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"roleStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleStar
    {
      get { return _roleStar; }
      set { _roleStar = value; }
    }
    private int _suiPianCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"suiPianCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int suiPianCount
    {
      get { return _suiPianCount; }
      set { _suiPianCount = value; }
    }
    private int _pinjie;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"pinjie", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pinjie
    {
      get { return _pinjie; }
      set { _pinjie = value; }
    }
    /// <summary>
    /// Readonly with a getter only: protobuf-net adds each decoded entry into this same list, so it
    /// is never null and stays empty when the message has no such field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _zhuangbeiState = new global::System.Collections.Generic.List<bool>();
    /// <summary>
    /// Repeated and not packed, so each bool goes out with its own tag byte followed by 0 or 1:
    /// four states cost 8 bytes. A state's index is its position in wire order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"zhuangbeiState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> zhuangbeiState
    {
      get { return _zhuangbeiState; }
    }
    /// <summary>
    /// Reading into an instance that already holds entries appends to this list and the others
    /// rather than replacing them, so a RoleInfo reused for a second message needs its lists
    /// cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _likeList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(8, Name=@"likeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> likeList
    {
      get { return _likeList; }
    }
    private readonly global::System.Collections.Generic.List<int> _unlokcLikeList = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Entries keep wire order and duplicates are kept as they come; nothing here checks that a key
    /// in this list also appears in likeList.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"unlokcLikeList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> unlokcLikeList
    {
      get { return _unlokcLikeList; }
    }
    /// <summary>
    /// Same encoding as likeList, one tag and one varint per entry, so 10 keys below 128 cost 20
    /// bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _likeVeryList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(10, Name=@"likeVeryList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> likeVeryList
    {
      get { return _likeVeryList; }
    }
    private readonly global::System.Collections.Generic.List<int> _unlokcLikeVeryiList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"unlokcLikeVeryiList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> unlokcLikeVeryiList
    {
      get { return _unlokcLikeVeryiList; }
    }
    private int _dateRemainSecond;
    /// <summary>
    /// Required like the other ints, so 0 is sent explicitly rather than left out; the value is
    /// whatever count the sender puts, and no range is kept here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"dateRemainSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dateRemainSecond
    {
      get { return _dateRemainSecond; }
      set { _dateRemainSecond = value; }
    }
    private int _selCardIndex;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"selCardIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selCardIndex
    {
      get { return _selCardIndex; }
      set { _selCardIndex = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _ownPifuList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(14, Name=@"ownPifuList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> ownPifuList
    {
      get { return _ownPifuList; }
    }
    private int _xieZhanRoleKey;
    /// <summary>
    /// TwosComplement sign-extends a negative int to 64 bits, so -1 costs ten bytes after the tag
    /// while a key such as 5 costs one. Its number 15 is the last whose tag, 15 &lt;&lt; 3 = 120,
    /// fits in one byte; a field numbered 16 or higher takes a two-byte tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"xieZhanRoleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int xieZhanRoleKey
    {
      get { return _xieZhanRoleKey; }
      set { _xieZhanRoleKey = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare; protobuf-net
    /// writes them out again when serializing, so data a newer peer adds is not lost on a round
    /// trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member, reachable only through IExtensible. With createIfMissing false it
    /// returns whatever is stored, or null if nothing is; with true it creates the store first.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All roles of the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleList")]
  public partial class RoleList : global::ProtoBuf.IExtensible
  {
    public RoleList() {}
    
    /// <summary>
    /// Each RoleInfo goes out as its own length-prefixed sub-message under tag 1; with no roles
    /// nothing is written, so an empty RoleList encodes to zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleInfo> _rolelist = new global::System.Collections.Generic.List<RoleInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rolelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleInfo> rolelist
    {
      get { return _rolelist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One stack in the pack.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PackCommodity")]
  public partial class PackCommodity : global::ProtoBuf.IExtensible
  {
    public PackCommodity() {}
    
    private int _commodityKey;
    /// <summary>
    /// Both fields are required, so an empty stack is still written: commodityKey 3 with number 0
    /// encodes as four bytes, tag, 3, tag, 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"commodityKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int commodityKey
    {
      get { return _commodityKey; }
      set { _commodityKey = value; }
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
  /// The player's pack.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyPack")]
  public partial class MyPack : global::ProtoBuf.IExtensible
  {
    public MyPack() {}
    
    /// <summary>
    /// Stacks keep wire order, and two stacks with the same commodityKey stay two entries; nothing
    /// here merges them or drops a stack whose number is 0.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PackCommodity> _commoditys = new global::System.Collections.Generic.List<PackCommodity>();
    [global::ProtoBuf.ProtoMember(1, Name=@"commoditys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PackCommodity> commoditys
    {
      get { return _commoditys; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlock a liked (or very liked) gift of a role with a commodity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleAddLike")]
  public partial class ReqRoleAddLike : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field in this request and the other requests below is required, so a request built
    /// with only some properties set still sends the rest as 0 or false.
    /// </summary>
    public ReqRoleAddLike() {}
    
    private int _roleKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private int _commodityKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"commodityKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int commodityKey
    {
      get { return _commodityKey; }
      set { _commodityKey = value; }
    }
    private bool _isVeryLike;
    /// <summary>
    /// DataFormat.Default writes the bool as a varint 0 or 1. Because the field is required, false
    /// is sent explicitly, and the receiver never has to tell false from a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isVeryLike", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isVeryLike
    {
      get { return _isVeryLike; }
      set { _isVeryLike = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Score of a chat with a role.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleChat")]
  public partial class ReqRoleChat : global::ProtoBuf.IExtensible
  {
    public ReqRoleChat() {}
    
    private int _rolekey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rolekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rolekey
    {
      get { return _rolekey; }
      set { _rolekey = value; }
    }
    private int _score;
    /// <summary>
    /// score is a signed int and is sent as given: 85 takes one byte after its tag, and a negative
    /// score takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Gift given to a role.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleGift")]
  public partial class ReqRoleGift : global::ProtoBuf.IExtensible
  {
    public ReqRoleGift() {}
    
    private int _rolekey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rolekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rolekey
    {
      get { return _rolekey; }
      set { _rolekey = value; }
    }
    private int _commodityKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"commodityKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int commodityKey
    {
      get { return _commodityKey; }
      set { _commodityKey = value; }
    }
    private int _number;
    /// <summary>
    /// number is a plain int: a gift of 3 encodes as two bytes, tag then 3, and nothing here
    /// rejects 0 or a negative count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Start a date with a role.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleDate")]
  public partial class ReqRoleDate : global::ProtoBuf.IExtensible
  {
    public ReqRoleDate() {}
    
    private int _dateKey;
    /// <summary>
    /// Here the role is field 2 and dateKey is field 1; only these numbers are matched on the wire,
    /// so the order of the properties in the class and their casing do not matter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dateKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dateKey
    {
      get { return _dateKey; }
      set { _dateKey = value; }
    }
    private int _rolekey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rolekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rolekey
    {
      get { return _rolekey; }
      set { _rolekey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Collect the experience of a finished date.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleDateExp")]
  public partial class ReqRoleDateExp : global::ProtoBuf.IExtensible
  {
    public ReqRoleDateExp() {}
    
    private int _roleKey;
    /// <summary>
    /// Spelled roleKey here and rolekey in other requests; Name strings do not travel, so the
    /// casing differs only in schema output and for C# callers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Build a role from its pieces.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleHeCheng")]
  public partial class ReqRoleHeCheng : global::ProtoBuf.IExtensible
  {
    public ReqRoleHeCheng() {}
    
    private int _roleKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The role built and its star.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRoleHeCheng")]
  public partial class ResRoleHeCheng : global::ProtoBuf.IExtensible
  {
    public ResRoleHeCheng() {}
    
    private int _roleKey;
    /// <summary>
    /// The wire carries no message name, so the bytes of a ReqRoleHeCheng would decode into this
    /// class as well; which class to read with has to come from outside the message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private int _star;
    /// <summary>
    /// star is a varint like the rest, so a star of 5 costs two bytes with its tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Rank a role up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRoleJinJie")]
  public partial class ReqRoleJinJie : global::ProtoBuf.IExtensible
  {
    public ReqRoleJinJie() {}
    
    private int _roleKey;
    /// <summary>
    /// roleKey alone makes up the whole message: role 12 encodes as two bytes, tag 0x08 then 12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleKey
    {
      get { return _roleKey; }
      set { _roleKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Card picture (skin) chosen for a role.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChangeCardIndex")]
  public partial class ReqChangeCardIndex : global::ProtoBuf.IExtensible
  {
    public ReqChangeCardIndex() {}
    
    private int _cardkey;
    /// <summary>
    /// cardkey and cardIndex are independent varints; setting only one still sends the other as 0,
    /// since both are required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cardkey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardkey
    {
      get { return _cardkey; }
      set { _cardkey = value; }
    }
    private int _cardIndex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cardIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cardIndex
    {
      get { return _cardIndex; }
      set { _cardIndex = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Experience a role got: type 1 chat, 2 date.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResRoleExp")]
  public partial class ResRoleExp : global::ProtoBuf.IExtensible
  {
    public ResRoleExp() {}
    
    private int _roleid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    private int _type;
    /// <summary>
    /// Any int decodes here; nothing in this class limits type to the values named in the summary.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _exp;
    /// <summary>
    /// exp is signed: a gain of 0 is still sent, and a negative one would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
