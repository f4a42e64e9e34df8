/*
 * Protobuf request bodies for item operations, fight results, paged queries and rank updates. Each
 * property is bound to a fixed field tag, so renumbering a tag breaks messages exchanged with
 * peers built against the old numbers.
 */
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class ReqCommonPack
    {
        [ProtoMember(1)]
        public int UserId { get; set; }

        [ProtoMember(2)]
        public int itemId { get; set; }

        [ProtoMember(3)]
        public int index { get; set; }
    }

    /// <summary>
    /// Fight type and fight result travel as single bytes, so only values 0 to 255 fit.
    /// </summary>
    [ProtoContract]
    public class ReqFightResultPack
    {
        [ProtoMember(1)]
        public byte _FightType { get; set; }

        [ProtoMember(2)]
        public byte _FightResult { get; set; }

        [ProtoMember(3)]
        public int _GetGold { get; set; }

        [ProtoMember(4)]
        public int _CurScene_LevelID { get; set; }

        [ProtoMember(5)]
        public int _CurScene_FightGold { get; set; }

        [ProtoMember(6)]
        public int _CurScene_Score { get; set; }

        [ProtoMember(7)]
        public int _CurScene_KilledNum { get; set; }

        [ProtoMember(8)]
        public int _CurScene_MaxMonsterNum { get; set; }

        [ProtoMember(9)]
        public int _BoomUsedNum { get; set; }
    }

    /// <summary>
    /// Page index and size are passed through as given, because nothing in this class bounds them.
    /// </summary>
    [ProtoContract]
    public class ReqGetPagePack
    {
        [ProtoMember(1)]
        public int PageIndex { get; set; }

        [ProtoMember(2)]
        public int PageSize { get; set; }
    }

    [ProtoContract]
    public class ReqUpdateRankPack
    {
        [ProtoMember(1)]
        public string UserName { get; set; }

        [ProtoMember(2)]
        public int Score { get; set; }
    }
}
