/*
 * Gives each message identifier a fixed protobuf-net name and wire number. The numbers fall in
 * three separate blocks, 1 to 3, 50 to 51 and 101 to 111, with unused gaps between them.
 */
namespace Proto
{
    [ProtoBuf.ProtoContract(Name = "MsgID")]
    public enum MsgID
    {
        /// <summary>
        /// Each ProtoEnum Value repeats the member's C# value; keeping the two equal keeps the
        /// number on the wire the same as the one in code.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = "C2C_Connect", Value = 1)]
        C2C_Connect = 1,

        [ProtoBuf.ProtoEnum(Name = "C2C_Disconnect", Value = 2)]
        C2C_Disconnect = 2,

        [ProtoBuf.ProtoEnum(Name = "C2C_HttpData", Value = 3)]
        C2C_HttpData = 3,

        [ProtoBuf.ProtoEnum(Name = "C2S_Min", Value = 50)]
        C2S_Min = 50,

        [ProtoBuf.ProtoEnum(Name = "S2C_Code", Value = 51)]
        S2C_Code = 51,

        /// <summary>
        /// From 101 to 106 each C2S id is odd and its S2C partner is the next even number;
        /// S2C_KickPlayer at 107 stands alone, so from 108 on the parity flips.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = "C2S_EnterGame", Value = 101)]
        C2S_EnterGame = 101,

        [ProtoBuf.ProtoEnum(Name = "S2C_EnterGame", Value = 102)]
        S2C_EnterGame = 102,

        [ProtoBuf.ProtoEnum(Name = "C2S_CreatePlayer", Value = 103)]
        C2S_CreatePlayer = 103,

        [ProtoBuf.ProtoEnum(Name = "S2C_CreatePlayer", Value = 104)]
        S2C_CreatePlayer = 104,

        [ProtoBuf.ProtoEnum(Name = "C2S_GetPlayerData", Value = 105)]
        C2S_GetPlayerData = 105,

        [ProtoBuf.ProtoEnum(Name = "S2C_GetPlayerData", Value = 106)]
        S2C_GetPlayerData = 106,

        [ProtoBuf.ProtoEnum(Name = "S2C_KickPlayer", Value = 107)]
        S2C_KickPlayer = 107,

        [ProtoBuf.ProtoEnum(Name = "C2S_HeartBeat", Value = 108)]
        C2S_HeartBeat = 108,

        [ProtoBuf.ProtoEnum(Name = "S2C_HeartBeat", Value = 109)]
        S2C_HeartBeat = 109,

        [ProtoBuf.ProtoEnum(Name = "C2S_GetPayId", Value = 110)]
        C2S_GetPayId = 110,

        [ProtoBuf.ProtoEnum(Name = "S2C_GetPayId", Value = 111)]
        S2C_GetPayId = 111,
    }
}
