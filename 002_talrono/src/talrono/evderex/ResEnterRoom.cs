/*
 * Response describing a room on entry. channelID, zhuboName, zhuboIconRes, zhuboID, anchorNums,
 * jinQuan, yinQuan and playerName are required scalars, and imgsList and chatList are repeated
 * fields under tags 6 and 7. The two lists are read-only references that deserialization fills in
 * place, so they are never null. Merging into an existing instance appends to the entries the
 * lists already hold.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ResEnterRoom")]
    public class ResEnterRoom : IExtensible
    {
        private string _channelID;
		[ProtoMember(1, IsRequired = true, Name=@"channelID", DataFormat = DataFormat.Default)]
		public string channelID
		{
			get { return _channelID; }
			set { _channelID = value; }
		}
		private string _zhuboName;
        [ProtoMember(2, IsRequired = true, Name = @"zhuboName", DataFormat = DataFormat.Default)]
		public string zhuboName
		{
			get { return _zhuboName; }
			set { _zhuboName = value; }
		}
		private string _zhuboIconRes;
        [ProtoMember(3, IsRequired = true, Name = @"zhuboIconRes", DataFormat = DataFormat.Default)]
		public string zhuboIconRes
		{
			get { return _zhuboIconRes; }
			set { _zhuboIconRes = value; }
		}
		private int _zhuboID;
        [ProtoMember(4, IsRequired = true, Name = @"zhuboID", DataFormat = DataFormat.TwosComplement)]
		public int zhuboID
		{
			get { return _zhuboID; }
			set { _zhuboID = value; }
		}
		private int _anchorNums;
        [ProtoMember(5, IsRequired = true, Name = @"anchorNums", DataFormat = DataFormat.TwosComplement)]
		public int anchorNums
		{
			get { return _anchorNums; }
			set { _anchorNums = value; }
		}
		/// <summary>
		/// Each string in imgsList is written as its own tag-6 record, so three images produce
		/// three separate length-delimited entries.
		/// </summary>
		private readonly List<string> _imgsList = new List<string>();
        [ProtoMember(6, Name = @"imgsList", DataFormat = DataFormat.Default)]
		public List<string> imgsList
		{
			get { return _imgsList; }
		}

		/// <summary>
		/// Each chatList entry is a nested chatItem message, serialized in list order as a
		/// length-delimited tag-7 submessage.
		/// </summary>
		private readonly List<chatItem> _chatList = new List<chatItem>();
        [ProtoMember(7, Name = @"chatList", DataFormat = DataFormat.Default)]
		public List<chatItem> chatList
		{
			get { return _chatList; }
		}
		private int _jinQuan;
        /// <summary>
        /// jinQuan and yinQuan are required varints, so zero values are still sent.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"jinQuan", DataFormat = DataFormat.TwosComplement)]
		public int jinQuan
		{
			get { return _jinQuan; }
			set { _jinQuan = value; }
		}
		private int _yinQuan;
        [ProtoMember(9, IsRequired = true, Name = @"yinQuan", DataFormat = DataFormat.TwosComplement)]
		public int yinQuan
		{
			get { return _yinQuan; }
			set { _yinQuan = value; }
		}
		private string _playerName;
        [ProtoMember(10, IsRequired = true, Name = @"playerName", DataFormat = DataFormat.Default)]
		public string playerName
		{
			get { return _playerName; }
			set { _playerName = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
