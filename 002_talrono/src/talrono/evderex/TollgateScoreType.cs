/*
 * Protobuf enum for tollgate score grades; the ProtoEnum attributes fix the wire names and values
 * at 1 to 5, so no member has the value 0.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace talrono.evderex
{

    /// <summary>
    /// The names match UnLockType but are shifted up by one, so a plain cast of good (3) gives
    /// UnLockType.verygood.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"TollgateScoreType")]
    public enum TollgateScoreType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"locked", Value = 1)]
        locked = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"normal", Value = 2)]
        normal = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"good", Value = 3)]
        good = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"verygood", Value = 4)]
        verygood = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"beautiful", Value = 5)]
        beautiful = 5
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
