/*
 * Protobuf login reply returning the user id and a session id.
 */
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class RspLoginPack
    {
        [ProtoMember(1)]
        public int UserId { get; set; }
        [ProtoMember(2)]
        public string SessionId { get; set; }
    }
}
