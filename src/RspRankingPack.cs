/*
 * Protobuf paged ranking reply that returns the caller's own rank and score alongside a page of
 * RankData rows.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class RspRankingPack
    {
        [ProtoMember(101)]
        public int PageCount { get; set; }

        [ProtoMember(102)]
        public List<RankData> RankDataList { get; set; }

        [ProtoMember(103)]
        public int MySelfRank { get; set; }

        [ProtoMember(104)]
        public int MySelfScore { get; set; }
    }
}
