/*
 * Protobuf reply bodies: a generic result pair, and a player snapshot with owned items, heroes,
 * scene progress and equipment. The snapshot's constructor creates every list up front. As a
 * result, serializing a fresh snapshot or decoding one with no entries for a list yields empty
 * lists rather than null. When decoding, protobuf-net adds the incoming entries to these existing
 * list instances.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace GameServer.Pack
{
    /// <summary>
    /// Generic reply of a result number and a related id. Zero is the default and is not written
    /// when serialized.
    /// </summary>
    [ProtoContract]
    public class RspCommonPack
    {
        [ProtoMember(1)]
        public int result { get; set; }
        [ProtoMember(2)]
        public int commonId { get; set; }
    }

    [ProtoContract]
    public class RspUserPack
    {
        /// <summary>
        /// These lists are created here because protobuf-net omits empty repeated fields. Without
        /// this, a decoded player with no items would end up with null lists.
        /// </summary>
        public RspUserPack()
        {
            _OwnItemIDList = new List<ushort>();
            _OwnHeroIDList = new List<ushort>();
            _OwnHeroLvList = new List<ushort>();
            _InUseHeroIDList = new List<ushort>();
            _SceneLvList = new List<RspSceneLevelPack>();
            _EquipmentList = new List<RspEquipmentPack>();
        }

        [ProtoMember(1)]
        public int _UserId { get; set; }
        [ProtoMember(2)]
        public int _Gold { get; set; }
        [ProtoMember(3)]
        public int _Diamond { get; set; }
        [ProtoMember(4)]
        public int _MaxScore { get; set; }
        [ProtoMember(5)]
        public int _BoomNum { get; set; }
        [ProtoMember(7)]
        public int _CurNewbieGuideID { get; set; }
        [ProtoMember(8)]
        public int _CurMaxSceneLevelID { get; set; }
        [ProtoMember(9)]
        public bool _IsGetTodayReward { get; set; }//当日已领取活动奖励
        [ProtoMember(10)]
        public int _RewardIndex { get; set; }
        [ProtoMember(11)]
        public bool _IsGetTodaySurpriseReward { get; set; }//当日已领取惊喜奖励
        [ProtoMember(12)]
        public int _GetSurpriseRewardTimes { get; set; }//惊喜奖励领取次数
        [ProtoMember(13)]
        public int _LimitGiftGetCounts { get; set; }
        /// <summary>
        /// Numbers from 51 up are reserved for lists, leaving 1 to 50 for scalar fields.
        /// </summary>
        [ProtoMember(51)]
        public List<ushort> _OwnItemIDList { get; set; }
        /// <summary>
        /// Hero ids are ushort, so each entry is limited to 0 to 65535.
        /// </summary>
        [ProtoMember(52)]
        public List<ushort> _OwnHeroIDList { get; set; }
        [ProtoMember(53)]
        public List<ushort> _OwnHeroLvList { get; set; }
        [ProtoMember(54)]
        public List<ushort> _InUseHeroIDList { get; set; }
        [ProtoMember(55)]
        public List<RspSceneLevelPack> _SceneLvList { get; set; }
        [ProtoMember(56)]
        public List<RspEquipmentPack> _EquipmentList { get; set; }
    }

    /// <summary>
    /// Per-scene progress entry nested in the snapshot's _SceneLvList. It also carries its own
    /// UserID under tag 7.
    /// </summary>
    [ProtoContract]
    public class RspSceneLevelPack
    {
        [ProtoMember(1)]
        public int SceneID { get; set; }
        [ProtoMember(2)]
        public int _CurFightGold { get; set; }
        [ProtoMember(3)]
        public int _KilledNum { get; set; }
        [ProtoMember(4)]
        public int _CurScore { get; set; }
        [ProtoMember(5)]
        public int _State { get; set; }
        [ProtoMember(6)]
        public int _LevelAssess { get; set; }
        [ProtoMember(7)]
        public int UserID { get; set; }
        [ProtoMember(8)]
        public int _OutLevel { get; set; }
        [ProtoMember(9)]
        public int _InnerLevel { get; set; }
    }

    /// <summary>
    /// Equipment entry nested in the snapshot's _EquipmentList. Every field is a ushort, so each
    /// value must fit in 0 to 65535.
    /// </summary>
    [ProtoContract]
    public class RspEquipmentPack
    {
        [ProtoMember(1)]
        public ushort _EquipmentID { get; set; }
        [ProtoMember(2)]
        public ushort _BelongHeroID { get; set; }
        [ProtoMember(3)]
        public ushort _EquidIdx { get; set; }
        [ProtoMember(4)]
        public ushort _Level { get; set; }
    }
}
