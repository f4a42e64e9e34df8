/*
 * Protobuf paged notice reply holding a page count and a list of title-and-content entries, with
 * tags starting at 101.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class NoticeData
    {
        [ProtoMember(101)]
        public string Title { get; set; }

        [ProtoMember(102)]
        public string Content { get; set; }
    }

    [ProtoContract]
    public class RspNoticePack
    {
        [ProtoMember(101)]
        public int PageCount { get; set; }

        /// <summary>
        /// This list stays null until assigned, and an empty list writes nothing on the wire.
        /// </summary>
        [ProtoMember(102)]
        public List<NoticeData> NoticeDataList { get; set; }
    }
}
