/*
 * Protobuf paged-query request using tags 101 and 102 for page index and size.
 */
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class Request1001Pack
    {
        [ProtoMember(101)]
        public int PageIndex { get; set; }

        [ProtoMember(102)]
        public int PageSize { get; set; }
    }
}
