/*
 * Integer ids for network messages: Son_ID picks the group of managers GameStartManager hands a
 * message to, and each nested class lists the proto ids used within one son, so a message is
 * identified by the pair.
 */
namespace HotILRuntime
{
    /// <summary>
    /// 协议号：回复是请求加一，推送有自己的号
    /// </summary>
    public class ProtoID
    {
        public class Son_ID
        {
            public const int UserLogin = 0;
            public const int CMC_Server = 5;
            public const int FightServer = 6;
        }

        /// <summary>
        /// Within a son no reply id collides with another id, e.g. RankReq 10 is answered with 11
        /// next to GongGaoPush 12, so managers sharing a son can switch on proto alone.
        /// </summary>
        public class UserLoginProtoID
        {
            public const int ZhuCe = 2;
            public const int Login = 4;
            public const int RenameReq = 6;
            public const int ReadGongGao = 8;
            public const int RankReq = 10;
            public const int GongGaoPush = 12;
            public const int TapLogin = 14;
            public const int AdsReq = 22;
            public const int AdsReward = 24;
        }

        public class CMCServerProtoID
        {
            public const int PropPush = 10;
            public const int KaChiPush = 12;
            public const int ShuaXinKaChi = 13;
            public const int GouMai = 15;
            public const int CDKDuiHuan = 17;
            public const int EmailGetFjReq = 19;
            public const int EmailPush = 22;
            public const int HeroPush = 24;
            public const int FightPropPush = 26;
        }

        public class FightServerProtoID
        {
            public const int RankFightTeamBig = 1;
            public const int ZBSuccessPush = 4;
            public const int FightZB = 5;
            public const int FightStartPush = 8;
        }
    }
}
