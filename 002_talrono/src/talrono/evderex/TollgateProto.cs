/*
 * Defines the protobuf-net messages around stages: a result request and its answer with awards,
 * the top players and the player's standing, an enter request and its answer, and a count of
 * sweeps left. Only the ProtoMember numbers and encodings reach the wire. Each scalar is required,
 * so zeros go out explicitly, and lists are filled in place in wire order. Every class keeps
 * unknown fields in its extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// Result of a stage (or a sweep); tollgateType 1 dianping, 2 saiche, 3 daji, 4 other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTollgateResultMSG")]
  public partial class ReqTollgateResultMSG : global::ProtoBuf.IExtensible
  {
    public ReqTollgateResultMSG() {}
    
    private TollgateScoreType _score;
    /// <summary>
    /// An enum sent with TwosComplement: protobuf-net writes the member's number as a varint, so
    /// renumbering a TollgateScoreType member changes what the other end reads.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TollgateScoreType score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _TollgateKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"TollgateKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TollgateKey
    {
      get { return _TollgateKey; }
      set { _TollgateKey = value; }
    }
    private int _tollgateScore;
    /// <summary>
    /// Field 3 here and field 3 of TollgateTopPlayer are separate, because numbers are scoped to
    /// their own message and never clash across messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tollgateScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tollgateScore
    {
      get { return _tollgateScore; }
      set { _tollgateScore = value; }
    }
    private int _tollgateType;
    /// <summary>
    /// The class accepts any int; the four meanings in the summary are an agreement between sender
    /// and receiver and are not checked here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"tollgateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tollgateType
    {
      get { return _tollgateType; }
      set { _tollgateType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One of the best three players of a stage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TollgateTopPlayer")]
  public partial class TollgateTopPlayer : global::ProtoBuf.IExtensible
  {
    public TollgateTopPlayer() {}
    
    private string _icon;
    /// <summary>
    /// A string goes out as a tag, a varint length of its UTF-8 bytes, and those bytes: an icon
    /// name of 7 ASCII letters costs 9 bytes, and each character outside ASCII takes two to four
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _playerName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private int _tollgateScore;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tollgateScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tollgateScore
    {
      get { return _tollgateScore; }
      set { _tollgateScore = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Awards of a stage and its ranking; myPersent is a fraction (0.45 = 45%).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResTollgateResultMSG")]
  public partial class ResTollgateResultMSG : global::ProtoBuf.IExtensible
  {
    public ResTollgateResultMSG() {}
    
    private readonly global::System.Collections.Generic.List<awardInfo> _awardCommoditys = new global::System.Collections.Generic.List<awardInfo>();
    /// <summary>
    /// Awards are added in wire order into this same list; an answer with none leaves it empty, not
    /// null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"awardCommoditys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<awardInfo> awardCommoditys
    {
      get { return _awardCommoditys; }
    }
    private readonly global::System.Collections.Generic.List<TollgateTopPlayer> _topthree = new global::System.Collections.Generic.List<TollgateTopPlayer>();
    /// <summary>
    /// Nothing caps this list at three; it holds as many TollgateTopPlayer entries as the wire
    /// carries, each as a length-prefixed sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"topthree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TollgateTopPlayer> topthree
    {
      get { return _topthree; }
    }
    private float _myPersent;
    /// <summary>
    /// FixedSize writes the float as a 4-byte IEEE single after its tag, whatever its value. 0.45
    /// is not exact in a float and reads back as about 0.44999999, so round after multiplying by
    /// 100 before showing a percent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"myPersent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float myPersent
    {
      get { return _myPersent; }
      set { _myPersent = value; }
    }
    private int _myFightOrder;
    /// <summary>
    /// myFightOrder is a plain signed int, so a rank of 1 costs one byte after the tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"myFightOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myFightOrder
    {
      get { return _myFightOrder; }
      set { _myFightOrder = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Enter a stage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqEnterTollgate")]
  public partial class ReqEnterTollgate : global::ProtoBuf.IExtensible
  {
    public ReqEnterTollgate() {}
    
    private int _tollgateKey;
    /// <summary>
    /// Spelled tollgateKey here and TollgateKey in ReqTollgateResultMSG; the names never travel,
    /// only this field's number 1 does.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tollgateKey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tollgateKey
    {
      get { return _tollgateKey; }
      set { _tollgateKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// errorinfo is "OK" when the stage may be entered. Sent with the request's command.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEnterTollgate")]
  public partial class ResEnterTollgate : global::ProtoBuf.IExtensible
  {
    public ResEnterTollgate() {}
    
    private string _errorinfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"errorinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string errorinfo
    {
      get { return _errorinfo; }
      set { _errorinfo = value; }
    }
    private int _tollgatekey;
    /// <summary>
    /// Carries which stage the answer is about, as field 2 after the error text, so the answer can
    /// be matched to a stage without keeping the request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tollgatekey", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tollgatekey
    {
      get { return _tollgatekey; }
      set { _tollgatekey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sweeps left today for a stage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSaoDangTimes")]
  public partial class ResSaoDangTimes : global::ProtoBuf.IExtensible
  {
    public ResSaoDangTimes() {}
    
    private int _saoDangTimes;
    /// <summary>
    /// Required, so zero sweeps left arrives as an explicit 0: two bytes, tag 0x08 then 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"saoDangTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int saoDangTimes
    {
      get { return _saoDangTimes; }
      set { _saoDangTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
