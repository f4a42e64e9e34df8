/*
 * Protobuf login request carrying a user name and password under tags 2 and 3.
 */
using ProtoBuf;

namespace GameServer.Pack
{
    [ProtoContract]
    public class ReqLoginPack
    {
        [ProtoMember(2)]
        public string UserName { get; set; }

        [ProtoMember(3)]
        public string UserPwd { get; set; }
    }
}
