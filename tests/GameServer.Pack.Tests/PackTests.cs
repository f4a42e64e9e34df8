/*
 * Checks each pack class against bytes assembled by hand from field tags and protobuf wire types,
 * so any change to a tag, field order or encoding fails a test. The helpers build varint fields
 * (wire type 0) and length-delimited fields (wire type 2), and Cat joins them in the order the
 * serializer must emit them. RoundTrip compares the written pack with those bytes, then reads the
 * hand-built bytes and rewrites them, and returns the decoded pack so each test can assert on its
 * values. The last test covers empty lists and bytes written by one pack being read as another.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ProtoBuf;
using Xunit;

namespace GameServer.Pack.Tests
{
    /// <summary>
    /// Each pack is written and compared with bytes built from its tags; the bytes are read back and written again.
    /// </summary>
    public class PackTests
    {
        /// <summary>
        /// Base-128 varint, low seven bits first, with the high bit set on every byte except the
        /// last. For example, 300 yields 0xAC (300 | 0x80, truncated to a byte), then 300 &gt;&gt;
        /// 7 = 2 yields 0x02.
        /// </summary>
        static IEnumerable<byte> Varint(ulong value)
        {
            // The loop runs only while more than seven bits remain, so zero gives the single byte
            // 0x00.
            for (; value >= 0x80; value >>= 7)
                yield return (byte)(value | 0x80);
            yield return (byte)value;
        }

        /// <summary>
        /// The key is the tag shifted left three with wire type 0, so V(1, 7) is 08 07. Tags above
        /// 15 need a two-byte key: V(51, 1) is 98 03 01.
        /// </summary>
        static byte[] V(int tag, ulong value) => Varint((ulong)tag << 3).Concat(Varint(value)).ToArray();

        /// <summary>
        /// Wire type 2: the key, then the body length as a varint, then the body. It is used both
        /// for strings and for nested packs.
        /// </summary>
        static byte[] L(int tag, byte[] body) =>
            Varint((ulong)tag << 3 | 2).Concat(Varint((ulong)body.Length)).Concat(body).ToArray();

        /// <summary>
        /// An empty string still produces a field with length zero, so L(3, "") is 1A 00.
        /// </summary>
        static byte[] L(int tag, string text) => L(tag, Encoding.UTF8.GetBytes(text));

        static byte[] Cat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

        static byte[] Write<T>(T pack)
        {
            var stream = new MemoryStream();
            Serializer.Serialize(stream, pack);
            return stream.ToArray();
        }

        /// <summary>
        /// Fields absent from the bytes keep their default values on the new object.
        /// </summary>
        static T Read<T>(byte[] bytes) => Serializer.Deserialize<T>(new MemoryStream(bytes));

        static T RoundTrip<T>(T pack, params byte[][] fields)
        {
            var expected = Cat(fields);
            Assert.Equal(expected, Write(pack));
            // Decodes the hand-built bytes rather than the written ones, so reading is checked
            // independently of writing.
            var back = Read<T>(expected);
            // Rewriting the decoded pack must give the same bytes, which shows that no field is
            // lost, added or reordered.
            Assert.Equal(expected, Write(back));
            return back;
        }

        /// <summary>
        /// The body of one RankData, using tags 101 and 102. Callers wrap it in L(102, …).
        /// </summary>
        static byte[] Rank(string name, ulong score) => Cat(L(101, name), V(102, score));

        [Fact]
        public void Envelope_RequestAcceptedAndErrorResponse()
        {
            var msg = RoundTrip(new MessagePack { MsgId = 7, ActionId = 1001, SessionId = "s1", UserId = 42 },
                V(1, 7), V(2, 1001), L(3, "s1"), V(4, 42));
            Assert.Equal(("s1", 42), (msg.SessionId, msg.UserId));

            // ErrorCode 0 and a null ErrorInfo produce no bytes at all, so tags 3 and 4 are
            // missing here and read back as 0 and null.
            var ok = RoundTrip(new ResponsePack { MsgId = 7, ActionId = 1001, St = "t1" }, V(1, 7), V(2, 1001), L(5, "t1"));
            Assert.Equal((0, null), (ok.ErrorCode, ok.ErrorInfo));

            var error = RoundTrip(new ResponsePack { MsgId = 8, ActionId = 2, ErrorCode = 10001, ErrorInfo = "denied" },
                V(1, 8), V(2, 2), V(3, 10001), L(4, "denied"));
            Assert.Equal((10001, "denied"), (error.ErrorCode, error.ErrorInfo));
        }

        [Fact]
        public void Login_RequestWithEmptyPasswordAndResponse()
        {
            // Unlike the null ErrorInfo, an empty password is written as a zero-length field and
            // reads back as "", not null.
            var req = RoundTrip(new ReqLoginPack { UserName = "ann", UserPwd = "" }, L(2, "ann"), L(3, ""));
            Assert.Equal(("ann", ""), (req.UserName, req.UserPwd));

            var rsp = RoundTrip(new RspLoginPack { UserId = 42, SessionId = "s1" }, V(1, 42), L(2, "s1"));
            Assert.Equal((42, "s1"), (rsp.UserId, rsp.SessionId));
        }

        [Fact]
        public void CommonItemOperation()
        {
            RoundTrip(new ReqCommonPack { UserId = 42, itemId = 300, index = 3 }, V(1, 42), V(2, 300), V(3, 3));
            Assert.Equal(9, RoundTrip(new RspCommonPack { result = 1, commonId = 9 }, V(1, 1), V(2, 9)).commonId);
        }

        [Fact]
        public void FightResult_AllNineFields()
        {
            // 255 needs two varint bytes (FF 01), since it exceeds seven bits.
            var pack = RoundTrip(new ReqFightResultPack
            {
                _FightType = 255, _FightResult = 1, _GetGold = 500, _CurScene_LevelID = 1003, _CurScene_FightGold = 120,
                _CurScene_Score = 8800, _CurScene_KilledNum = 37, _CurScene_MaxMonsterNum = 40, _BoomUsedNum = 2,
            }, V(1, 255), V(2, 1), V(3, 500), V(4, 1003), V(5, 120), V(6, 8800), V(7, 37), V(8, 40), V(9, 2));
            Assert.Equal(255, pack._FightType);
        }

        [Fact]
        public void UserData_ScalarsListsSceneAndEquipment()
        {
            var pack = new RspUserPack
            {
                _UserId = 42, _Gold = 1000, _Diamond = 20, _MaxScore = 9000, _BoomNum = 3, _CurNewbieGuideID = 4,
                _CurMaxSceneLevelID = 1005, _IsGetTodayReward = true, _RewardIndex = 2,
                _IsGetTodaySurpriseReward = true, _GetSurpriseRewardTimes = 5, _LimitGiftGetCounts = 1,
            };
            pack._OwnItemIDList.AddRange(new ushort[] { 1, 2 });
            pack._OwnHeroIDList.AddRange(new ushort[] { 10, 11 });
            pack._OwnHeroLvList.AddRange(new ushort[] { 3, 7 });
            pack._InUseHeroIDList.Add(11);
            pack._SceneLvList.Add(new RspSceneLevelPack
            {
                SceneID = 1001, _CurFightGold = 50, _KilledNum = 12, _CurScore = 700, _State = 1,
                _LevelAssess = 3, UserID = 42, _OutLevel = 1, _InnerLevel = 2,
            });
            pack._EquipmentList.Add(new RspEquipmentPack
            {
                _EquipmentID = 65535, _BelongHeroID = 11, _EquidIdx = 1, _Level = 65535,
            });

            // Each list element is its own field with the list's tag, not one packed block: for
            // example V(51, 1), V(51, 2). The bool true is written as 1. The scene and equipment
            // entries are nested length-delimited bodies, and 65535 encodes as FF FF 03. No tag 6
            // appears.
            var back = RoundTrip(pack,
                V(1, 42), V(2, 1000), V(3, 20), V(4, 9000), V(5, 3), V(7, 4), V(8, 1005), V(9, 1), V(10, 2), V(11, 1),
                V(12, 5), V(13, 1), V(51, 1), V(51, 2), V(52, 10), V(52, 11), V(53, 3), V(53, 7), V(54, 11),
                L(55, Cat(V(1, 1001), V(2, 50), V(3, 12), V(4, 700), V(5, 1), V(6, 3), V(7, 42), V(8, 1), V(9, 2))),
                L(56, Cat(V(1, 65535), V(2, 11), V(3, 1), V(4, 65535))));
            // The hero and level lists are only paired by position, so list order must survive the
            // round trip: hero 11 sits at index 1, which pairs it with level 7.
            Assert.Equal(7, back._OwnHeroLvList[back._OwnHeroIDList.IndexOf(11)]);
            Assert.Equal(65535, back._EquipmentList[0]._Level);
        }

        [Fact]
        public void RankingPage1001()
        {
            RoundTrip(new Request1001Pack { PageIndex = 2, PageSize = 10 }, V(101, 2), V(102, 10));
            // Each RankData is a separate tag-102 field, in list order.
            var rsp = RoundTrip(new Response1001Pack
            {
                PageCount = 5,
                Items = new List<RankData>
                {
                    new RankData { UserName = "ann", Score = 900 }, new RankData { UserName = "bob", Score = 800 },
                },
            }, V(101, 5), L(102, Rank("ann", 900)), L(102, Rank("bob", 800)));
            Assert.Equal(new[] { ("ann", 900), ("bob", 800) }, rsp.Items.Select(i => (i.UserName, i.Score)));
        }

        [Fact]
        public void RankingPageWithOwnPlace()
        {
            RoundTrip(new ReqGetPagePack { PageIndex = 1, PageSize = 20 }, V(1, 1), V(2, 20));
            var rsp = RoundTrip(new RspRankingPack
            {
                PageCount = 3, RankDataList = new List<RankData> { new RankData { UserName = "ann", Score = 900 } },
                MySelfRank = 17, MySelfScore = 300,
            }, V(101, 3), L(102, Rank("ann", 900)), V(103, 17), V(104, 300));
            Assert.Equal(("ann", 17, 300), (rsp.RankDataList[0].UserName, rsp.MySelfRank, rsp.MySelfScore));
        }

        [Fact]
        public void RankUpdate()
        {
            var pack = RoundTrip(new ReqUpdateRankPack { UserName = "ann", Score = 950 }, L(1, "ann"), V(2, 950));
            Assert.Equal(("ann", 950), (pack.UserName, pack.Score));
        }

        [Fact]
        public void Notices()
        {
            // Each notice is a nested body whose own title and content fields reuse tags 101 and
            // 102.
            var pack = RoundTrip(new RspNoticePack
            {
                PageCount = 1,
                NoticeDataList = new List<NoticeData>
                {
                    new NoticeData { Title = "t1", Content = "c1" }, new NoticeData { Title = "t2", Content = "c2" },
                },
            }, V(101, 1), L(102, Cat(L(101, "t1"), L(102, "c1"))), L(102, Cat(L(101, "t2"), L(102, "c2"))));
            Assert.Equal(new[] { ("t1", "c1"), ("t2", "c2") }, pack.NoticeDataList.Select(n => (n.Title, n.Content)));
        }

        [Fact]
        public void EmptyListsAndForeignTags_FollowTheStatedRules()
        {
            // An empty list writes nothing, so only the page count remains and the list reads back
            // as null.
            Assert.Null(RoundTrip(new Response1001Pack { PageCount = 1, Items = new List<RankData>() }, V(101, 1)).Items);
            var notices = new RspNoticePack { PageCount = 1, NoticeDataList = new List<NoticeData>() };
            Assert.Null(RoundTrip(notices, V(101, 1)).NoticeDataList);

            // For this pack, absent lists read back as empty lists rather than null.
            var user = Read<RspUserPack>(V(1, 42));
            Assert.All(new System.Collections.IList[] { user._OwnItemIDList, user._OwnHeroIDList, user._OwnHeroLvList,
                user._InUseHeroIDList, user._SceneLvList, user._EquipmentList }, list => Assert.Empty(list));

            // The page request uses tags 1 and 2, while Request1001Pack expects 101 and 102.
            // Nothing matches, so both values stay 0.
            var page = Read<Request1001Pack>(Write(new ReqGetPagePack { PageIndex = 3, PageSize = 20 }));
            Assert.Equal((0, 0), (page.PageIndex, page.PageSize));
        }
    }
}
