/*
 * Login request with three required strings under tags 1 to 3: gameAuthSign, playerId and ts. None
 * has an initializer, so each starts as null until it is assigned.
 */
using System;
using ProtoBuf;

namespace talrono.evderex
{
    [Serializable, ProtoContract(Name = @"ReqHuaWeiLogin")]
    public class ReqHuaWeiLogin : IExtensible
    {
        private string _gameAuthSign;
        [ProtoMember(1, IsRequired = true, Name = @"gameAuthSign", DataFormat = DataFormat.Default)]
        public string gameAuthSign
        {
            get { return _gameAuthSign; }
            set { _gameAuthSign = value; }
        }
        private string _playerId;
        [ProtoMember(2, IsRequired = true, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private string _ts;
        /// <summary>
        /// ts is declared as a string rather than a number, so it travels as length-delimited text,
        /// and any numeric meaning is left to whoever reads it.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"ts", DataFormat = DataFormat.Default)]
        public string ts
        {
            get { return _ts; }
            set { _ts = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
