/*
 * Declares the protobuf-net messages for mail and announcements. A YouJianItem carries a long key,
 * two texts, the hasLingqu flag, a month/day date and its awardInfo list. ResYouJianAwardList and
 * ResDelYouJian both send whole lists of these items, and ReqLingQuYouJian sends back a list of
 * mail keys. GongGaoItem entries arrive together in ResGongGaoList. Nested messages and list
 * entries are written as length-prefixed submessages under their tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// Day a mail was sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"YouJianDate")]
  public partial class YouJianDate : global::ProtoBuf.IExtensible
  {
    public YouJianDate() {}
    
    /// <summary>
    /// Only month and day are sent, with no year, so sorting mails by this date alone cannot tell
    /// two years apart.
    /// </summary>
    private int _month;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int month
    {
      get { return _month; }
      set { _month = value; }
    }
    /// <summary>
    /// month and day are plain ints with no range check here, so a value such as 13 for month
    /// decodes as it is.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One mail with its awards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"YouJianItem")]
  public partial class YouJianItem : global::ProtoBuf.IExtensible
  {
    public YouJianItem() {}
    
    private long _key;
    /// <summary>
    /// The mail key is a long, unlike the int key of awardInfo. It matches the long type of
    /// ReqLingQuYouJian.keys.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long key
    {
      get { return _key; }
      set { _key = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _des;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string des
    {
      get { return _des; }
      set { _des = value; }
    }
    private bool _hasLingqu;
    /// <summary>
    /// hasLingqu is a required bool, written as 0 or 1 even when it is false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hasLingqu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasLingqu
    {
      get { return _hasLingqu; }
      set { _hasLingqu = value; }
    }
    private YouJianDate _date;
    /// <summary>
    /// date is a nested YouJianDate message at tag 5. The property starts null on a new item.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"date", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public YouJianDate date
    {
      get { return _date; }
      set { _date = value; }
    }
    /// <summary>
    /// The list is get-only, so decoding appends to it. Deserializing into an existing item adds to
    /// its old awards rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<awardInfo> _awards = new global::System.Collections.Generic.List<awardInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<awardInfo> awards
    {
      get { return _awards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The player's mails.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResYouJianAwardList")]
  public partial class ResYouJianAwardList : global::ProtoBuf.IExtensible
  {
    public ResYouJianAwardList() {}
    
    /// <summary>
    /// Each mail is its own tag 1 submessage. An empty mailbox writes nothing and decodes to an
    /// empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<YouJianItem> _awards = new global::System.Collections.Generic.List<YouJianItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<YouJianItem> awards
    {
      get { return _awards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mails left after deleting the claimed ones.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResDelYouJian")]
  public partial class ResDelYouJian : global::ProtoBuf.IExtensible
  {
    public ResDelYouJian() {}
    
    /// <summary>
    /// The layout is the same as ResYouJianAwardList, with repeated YouJianItem at tag 1, so the
    /// bytes of one class decode as the other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<YouJianItem> _awards = new global::System.Collections.Generic.List<YouJianItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<YouJianItem> awards
    {
      get { return _awards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Claim the awards of mails.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLingQuYouJian")]
  public partial class ReqLingQuYouJian : global::ProtoBuf.IExtensible
  {
    public ReqLingQuYouJian() {}
    
    private readonly global::System.Collections.Generic.List<long> _keys = new global::System.Collections.Generic.List<long>();
    /// <summary>
    /// IsPacked is not set, so each key goes out as its own tag 1 varint. For example, keys [5, 7]
    /// encode as 08 05 08 07. A negative key would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"keys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> keys
    {
      get { return _keys; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One announcement; iconres and popres name pictures, else des is shown. isTanChuang pops it up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GongGaoItem")]
  public partial class GongGaoItem : global::ProtoBuf.IExtensible
  {
    public GongGaoItem() {}
    
    private string _title;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// iconres and popres start as "" and match their DefaultValue. When empty they are left off
    /// the wire and decode back as "", so a reader can check for "" without a null check.
    /// </summary>
    private string _iconres = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"iconres", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string iconres
    {
      get { return _iconres; }
      set { _iconres = value; }
    }
    private string _des;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"des", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string des
    {
      get { return _des; }
      set { _des = value; }
    }
    private string _popres = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"popres", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string popres
    {
      get { return _popres; }
      set { _popres = value; }
    }
    private bool _isTanChuang;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"isTanChuang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isTanChuang
    {
      get { return _isTanChuang; }
      set { _isTanChuang = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown tags in an announcement are kept here, so a client can re-encode an item received
    /// from a newer schema without dropping those fields.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The announcements.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGongGaoList")]
  public partial class ResGongGaoList : global::ProtoBuf.IExtensible
  {
    public ResGongGaoList() {}
    
    /// <summary>
    /// protobuf-net writes the list entries in list order and reads them back in that order, so the
    /// order set by the sender is the order the client gets.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GongGaoItem> _gonggaoList = new global::System.Collections.Generic.List<GongGaoItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"gonggaoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GongGaoItem> gonggaoList
    {
      get { return _gonggaoList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
