/*
 * Declares the protobuf-net messages for the login flow. The client logs in or registers with an
 * Account, or uses one of the channel SDK requests. It then picks a game server and presents the
 * ticket it got back as the first message on the game-server link. Most requests have a matching
 * Res reply class. Each class keeps tags it does not declare in its own extension object, so those
 * fields survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
  /// <summary>
  /// Account and password sent with LOGIN and REGISTER.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Account")]
  public partial class Account : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this public parameterless constructor to build an instance before it fills
    /// the fields from the stream.
    /// </summary>
    public Account() {}
    
    private string _name;
    /// <summary>
    /// Tags 1 and 2 are required strings, written as length-prefixed UTF-8. Renumbering either tag
    /// breaks decoding by the peer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _password;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The interface member is explicit, so it is reached only through IExtensible. The store for
    /// unknown tags is created only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to LOGIN: errorInfo is "OK", "registUserInfo", "quick" (name and password then hold a
  /// new guest account) or an error text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResLogin")]
  public partial class ResLogin : global::ProtoBuf.IExtensible
  {
    public ResLogin() {}
    
    /// <summary>
    /// Success codes and error text share this one string, so a reader tells them apart only by
    /// exact match. C# string equality is case-sensitive, so "OK" here is not the same as the "ok"
    /// used by the SDK replies.
    /// </summary>
    private string _errorInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"errorInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string errorInfo
    {
      get { return _errorInfo; }
      set { _errorInfo = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _password;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The game server picked from the server list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSelectServer")]
  public partial class ReqSelectServer : global::ProtoBuf.IExtensible
  {
    public ReqSelectServer() {}
    
    private int _serverID;
    /// <summary>
    /// serverID is a varint int at tag 1. A server ID of 0 is still written, because the field is
    /// required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// pass is the ticket for the game server; empty or "error" means refused.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResSelectServer")]
  public partial class ResSelectServer : global::ProtoBuf.IExtensible
  {
    public ResSelectServer() {}
    
    /// <summary>
    /// The "" initializer must match the DefaultValue attribute. protobuf-net skips pass when it
    /// equals "", and a reader that sees no tag 1 keeps the initializer. For example, a refused
    /// reply written with pass = "" decodes back to "", not null.
    /// </summary>
    private string _pass = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pass
    {
      get { return _pass; }
      set { _pass = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// First message on the game-server link: the ticket from ResSelectServer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGameServerPass")]
  public partial class ReqGameServerPass : global::ProtoBuf.IExtensible
  {
    public ReqGameServerPass() {}
    
    private string _pass;
    /// <summary>
    /// Unlike ResSelectServer.pass, this pass is required and has no initializer. A new instance
    /// holds null until the ticket is copied in.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pass", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pass
    {
      get { return _pass; }
      set { _pass = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// isFristEnter is true when the account has no player yet.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGameServerPass")]
  public partial class ResGameServerPass : global::ProtoBuf.IExtensible
  {
    public ResGameServerPass() {}
    
    private bool _isFristEnter;
    /// <summary>
    /// The bool is encoded as a varint 0 or 1 at tag 1. As a required field, false is written out
    /// rather than omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isFristEnter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isFristEnter
    {
      get { return _isFristEnter; }
      set { _isFristEnter = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Channel SDK user, checked by the login server.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqYiJieSDKLogin")]
  public partial class ReqYiJieSDKLogin : global::ProtoBuf.IExtensible
  {
    public ReqYiJieSDKLogin() {}
    
    /// <summary>
    /// The four channel values are required strings at tags 1 to 4. The tag numbers, not the order
    /// of the properties, must match the login server's schema.
    /// </summary>
    private string _appID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"appID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string appID
    {
      get { return _appID; }
      set { _appID = value; }
    }
    private string _qudaoID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"qudaoID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string qudaoID
    {
      get { return _qudaoID; }
      set { _qudaoID = value; }
    }
    private string _userID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    private string _sessionID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sessionID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sessionID
    {
      get { return _sessionID; }
      set { _sessionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// loginRe is "ok" on success; account names the user when the channel gives no name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResYiJieSDKLogin")]
  public partial class ResYiJieSDKLogin : global::ProtoBuf.IExtensible
  {
    public ResYiJieSDKLogin() {}
    
    /// <summary>
    /// This follows the same pattern as ResSelectServer.pass: if loginRe is left off the wire, it
    /// decodes as "", which does not equal "ok".
    /// </summary>
    private string _loginRe = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"loginRe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string loginRe
    {
      get { return _loginRe; }
      set { _loginRe = value; }
    }
    private string _account;
    /// <summary>
    /// account is required while loginRe is optional. Only loginRe may be left off the wire when it
    /// holds its default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string account
    {
      get { return _account; }
      set { _account = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Channel SDK user (also used for reqCaoHuaLogin).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqU8SDKLogin")]
  public partial class ReqU8SDKLogin : global::ProtoBuf.IExtensible
  {
    public ReqU8SDKLogin() {}
    
    /// <summary>
    /// id, name and token are required strings at tags 1 to 3. This class also serves
    /// reqCaoHuaLogin, so changing a tag changes both requests.
    /// </summary>
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _token;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// result is "ok" on success, else the error text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResU8SDKLogin")]
  public partial class ResU8SDKLogin : global::ProtoBuf.IExtensible
  {
    public ResU8SDKLogin() {}
    
    private string _result;
    /// <summary>
    /// result has no initializer and no DefaultValue, so a new reply holds null until set. Success
    /// must match "ok" exactly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
