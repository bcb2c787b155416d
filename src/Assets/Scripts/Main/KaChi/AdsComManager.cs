/*
 * Handles the server's answer to an ad request: "1;..." lets a rewarded ad play, and any other
 * first field shows the second field as a reminder. The callback given to the ad sends AdsReward
 * with "userId;selectLv".
 */
using AdSDK;

namespace HotILRuntime
{
    /// <summary>
    /// 看广告：服务器允许后播放，播完向服务器领奖励
    /// </summary>
    public class AdsComManager
    {
        /// <summary>
        /// 1 赚金币，2 刷新卡池
        /// </summary>
        public int selectLv;

        public void OnNetMsg(int proto, string body)
        {
            if (proto != ProtoID.UserLoginProtoID.AdsReq + 1)
            {
                return;
            }
            string[] strs = body.Split(';');
            if (strs[0] != "1")
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog(strs[1], 2);
                return;
            }
            // selectLv is copied now, so a change while the ad plays does not alter the reward
            // request.
            int lv = selectLv;
            AdManager.ShowRewardedAd(() => Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.AdsReward,
                Singleton<UserLoginManager>.Instance.id + ";" + lv));
        }
    }
}
