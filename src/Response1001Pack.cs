/*
 * Protobuf paged ranking reply holding a page count and a list of name-and-score rows.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class Response1001Pack
    {
        [ProtoMember(101)]
        public int PageCount { get; set; }

        /// <summary>
        /// Nothing initializes this list, so it stays null until it is assigned.
        /// </summary>
        [ProtoMember(102)]
        public List<RankData> Items { get; set; }
    }

    [ProtoContract]
    public class RankData
    {
        [ProtoMember(101)]
        public string UserName { get; set; }

        [ProtoMember(102)]
        public int Score { get; set; }
    }
}
