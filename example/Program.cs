using System;
using System.IO;
using ProtoBuf;

namespace GameServer.Pack.Example
{
    /// <summary>
    /// A login exchange as a client and a server write and read it; each pack travels on its own.
    /// </summary>
    public static class Program
    {
        static byte[] Write<T>(T pack)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, pack);
            return stream.ToArray();
        }

        static T Read<T>(byte[] bytes) => Serializer.Deserialize<T>(new MemoryStream(bytes));

        public static void Main()
        {
            // Client: the envelope and the login pack.
            var envelope = Write(new MessagePack { MsgId = 1, ActionId = 1 });
            var login = Write(new ReqLoginPack { UserName = "ann", UserPwd = "secret" });
            Console.WriteLine($"client sends {envelope.Length + login.Length} bytes");

            // Server: reads the request and answers with its response envelope and login pack.
            var request = Read<MessagePack>(envelope);
            var user = Read<ReqLoginPack>(login);
            Console.WriteLine($"server read MsgId={request.MsgId} ActionId={request.ActionId} UserName={user.UserName}");
            var response = Write(new ResponsePack { MsgId = request.MsgId, ActionId = request.ActionId, ErrorCode = 0 });
            var result = Write(new RspLoginPack { UserId = 42, SessionId = "session-42" });

            // Client: reads ErrorCode, UserId and SessionId, and carries the last two in the next request.
            var answer = Read<ResponsePack>(response);
            var session = Read<RspLoginPack>(result);
            Console.WriteLine($"client read ErrorCode={answer.ErrorCode} UserId={session.UserId} SessionId={session.SessionId}");
            var next = Read<MessagePack>(Write(new MessagePack
            {
                MsgId = 2, ActionId = 1001, UserId = session.UserId, SessionId = session.SessionId,
            }));
            Console.WriteLine($"next request MsgId={next.MsgId} UserId={next.UserId} SessionId={next.SessionId}");
        }
    }
}
