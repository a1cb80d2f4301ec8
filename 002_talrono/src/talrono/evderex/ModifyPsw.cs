/*
 * Five protobuf-net message contracts for account and password exchanges. Four of them open with
 * vertifyName and vertifyPsw in tags 1 and 2 and end with an errorCode. In between they carry a
 * list of channel strings, a user-name and new-password pair, or a list of account records.
 * PSAccountList nests PSOneAccount records, which hold identity, contact and device strings under
 * their own tag numbers. Each scalar defaults to an empty string or zero, and each class keeps
 * unknown fields through protobuf-net's extension object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace talrono.evderex
{
    
        /// <summary>
        /// The contract Name sets the message name protobuf-net uses, separate from the C# class
        /// name. The wire itself carries only tag numbers.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PSPartnerChannelList")]
        public class PSPartnerChannelList : global::ProtoBuf.IExtensible
        {
          
          /// <summary>
          /// Initialised to "", so a message without tag 1 reads back as an empty string rather
          /// than null.
          /// </summary>
          private string _vertifyName = "";
          /// <summary>
          /// Tag 1 is this field's identity on the wire. Renaming the property changes nothing
          /// sent, but changing the number stops the other side matching the field. With
          /// DefaultValue(""), protobuf-net does not write an empty value.
          /// </summary>
          [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vertifyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string vertifyName
          {
            get { return _vertifyName; }
            set { _vertifyName = value; }
          }
          /// <summary>
          /// Tag 2 is a length-delimited string like tag 1, and is likewise not written when empty.
          /// </summary>
          private string _vertifyPsw = "";
          [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vertifyPsw", DataFormat = global::ProtoBuf.DataFormat.Default)]
          [global::System.ComponentModel.DefaultValue("")]
          public string vertifyPsw
          {
            get { return _vertifyPsw; }
            set { _vertifyPsw = value; }
          }
          /// <summary>
          /// Readonly with no setter. While reading, protobuf-net appends each repeated tag-3
          /// string to this existing list. An empty list writes nothing.
          /// </summary>
          private readonly List<string> _channels = new List<string>();
          [global::ProtoBuf.ProtoMember(3, Name = @"channels", DataFormat = global::ProtoBuf.DataFormat.Default)]
          public List<string> channels
          {
            get { return _channels; }
          }
          /// <summary>
          /// TwosComplement encodes as a plain varint. Zero is not written, and a negative code
          /// takes ten bytes, unlike ZigZag.
          /// </summary>
          private int _errorCode = default(int);
          [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          [global::System.ComponentModel.DefaultValue(default(int))]
          public int errorCode
          {
            get { return _errorCode; }
            set { _errorCode = value; }
          }
          /// <summary>
          /// Holds fields whose tags this class does not declare, so they survive a read and
          /// re-write. GetExtensionObject creates it only when createIfMissing is true.
          /// </summary>
          private global::ProtoBuf.IExtension extensionObject;
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
        /// <summary>
        /// Same opening pair as the other messages. userName and newPsw take tags 3 and 4, and
        /// errorCode moves to tag 5.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PSModiUserPsw")]
        public class PSModiUserPsw : global::ProtoBuf.IExtensible
        {

            private string _vertifyName = "";
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vertifyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string vertifyName
            {
                get { return _vertifyName; }
                set { _vertifyName = value; }
            }
            private string _vertifyPsw = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vertifyPsw", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string vertifyPsw
            {
                get { return _vertifyPsw; }
                set { _vertifyPsw = value; }
            }
            /// <summary>
            /// Tag 3 in this message. Tags are numbered per message, so it does not clash with tag
            /// 3 in the list messages.
            /// </summary>
            private string _userName = "";
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string userName
            {
                get { return _userName; }
                set { _userName = value; }
            }
            /// <summary>
            /// Empty by default. An unset newPsw is not written, and the reader sees "".
            /// </summary>
            private string _newPsw = "";
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"newPsw", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string newPsw
            {
                get { return _newPsw; }
                set { _newPsw = value; }
            }
            /// <summary>
            /// Tag 5 here, while the other messages use tag 4 for errorCode.
            /// </summary>
            private int _errorCode = default(int);
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int errorCode
            {
                get { return _errorCode; }
                set { _errorCode = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// Same layout as PSAccountList, but its tag-3 list holds PSMiniAccount entries.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PSMiniAccountList")]
        public class PSMiniAccountList : global::ProtoBuf.IExtensible
        {

            private string _vertifyName = "";
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vertifyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string vertifyName
            {
                get { return _vertifyName; }
                set { _vertifyName = value; }
            }
            private string _vertifyPsw = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vertifyPsw", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string vertifyPsw
            {
                get { return _vertifyPsw; }
                set { _vertifyPsw = value; }
            }
            /// <summary>
            /// Each element is written as its own length-delimited tag-3 entry. Reading appends to
            /// this existing list.
            /// </summary>
            private readonly List<PSMiniAccount> _accounts = new List<PSMiniAccount>();
            [global::ProtoBuf.ProtoMember(3, Name = @"accounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<PSMiniAccount> accounts
            {
                get { return _accounts; }
            }
            private int _errorCode = default(int);
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int errorCode
            {
                get { return _errorCode; }
                set { _errorCode = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// Carries full PSOneAccount records under tag 3, with the same verification pair and
        /// errorCode as PSMiniAccountList.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PSAccountList")]
        public class PSAccountList : global::ProtoBuf.IExtensible
        {

            private string _vertifyName = "";
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vertifyName", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string vertifyName
            {
                get { return _vertifyName; }
                set { _vertifyName = value; }
            }
            private string _vertifyPsw = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"vertifyPsw", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string vertifyPsw
            {
                get { return _vertifyPsw; }
                set { _vertifyPsw = value; }
            }
            /// <summary>
            /// Readonly and filled in place. An account list with no entries sends no tag-3 bytes
            /// at all.
            /// </summary>
            private readonly List<PSOneAccount> _accounts = new List<PSOneAccount>();
            [global::ProtoBuf.ProtoMember(3, Name = @"accounts", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<PSOneAccount> accounts
            {
                get { return _accounts; }
            }
            private int _errorCode = default(int);
            /// <summary>
            /// Tag 4 again, zero by default and not written when zero.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int errorCode
            {
                get { return _errorCode; }
                set { _errorCode = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
        
        /// <summary>
        /// Tags run 1 to 6, then jump to 12 to 20. Any incoming field numbered 7 to 11 has no
        /// member here and is kept in extensionObject.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PSOneAccount")]
        public class PSOneAccount : global::ProtoBuf.IExtensible
        {

            /// <summary>
            /// A 64-bit varint under TwosComplement. The default 0 is not written.
            /// </summary>
            private long _id = default(long);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(long))]
            public long id
            {
                get { return _id; }
                set { _id = value; }
            }
            private string _name = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }
            /// <summary>
            /// Tag 3 of this record, an empty string unless set.
            /// </summary>
            private string _password = "";
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string password
            {
                get { return _password; }
                set { _password = value; }
            }
            /// <summary>
            /// Tag 4, empty by default.
            /// </summary>
            private string _email = "";
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"email", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string email
            {
                get { return _email; }
                set { _email = value; }
            }
            /// <summary>
            /// A 64-bit varint like id. Zero is the default and is not written.
            /// </summary>
            private long _regTime = default(long);
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"regTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(long))]
            public long regTime
            {
                get { return _regTime; }
                set { _regTime = value; }
            }
            /// <summary>
            /// Tag 6, the last of the low-numbered run before the jump to 12.
            /// </summary>
            private string _cardNo = "";
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"cardNo", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string cardNo
            {
                get { return _cardNo; }
                set { _cardNo = value; }
            }
            private string _channel = "";
            /// <summary>
            /// Tag 12, after the unused gap from 7 to 11.
            /// </summary>
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string channel
            {
                get { return _channel; }
                set { _channel = value; }
            }
            private string _phoneNo = "";
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"phoneNo", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string phoneNo
            {
                get { return _phoneNo; }
                set { _phoneNo = value; }
            }
            private string _model = "";
            [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string model
            {
                get { return _model; }
                set { _model = value; }
            }
            private string _resolution = "";
            [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"resolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string resolution
            {
                get { return _resolution; }
                set { _resolution = value; }
            }
            /// <summary>
            /// Tags 1 to 15 fit the field key in one byte. This one and the later tags 17 to 20
            /// take two bytes each.
            /// </summary>
            private string _os = "";
            [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"os", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string os
            {
                get { return _os; }
                set { _os = value; }
            }
            private string _manufacturer = "";
            [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"manufacturer", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string manufacturer
            {
                get { return _manufacturer; }
                set { _manufacturer = value; }
            }
            /// <summary>
            /// Tag 18, empty by default like the other device strings.
            /// </summary>
            private string _imei = "";
            [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string imei
            {
                get { return _imei; }
                set { _imei = value; }
            }
            private string _mac = "";
            [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string mac
            {
                get { return _mac; }
                set { _mac = value; }
            }
            private string _version = "";
            /// <summary>
            /// Tag 20, the highest number in this record.
            /// </summary>
            [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string version
            {
                get { return _version; }
                set { _version = value; }
            }
            /// <summary>
            /// Same extension holder as in the other messages. Unrecognised fields, including any
            /// in the 7 to 11 gap, are stored here.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    
  
}
