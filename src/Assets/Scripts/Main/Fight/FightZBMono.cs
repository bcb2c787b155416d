/*
 * Shows the chosen hero and prop and, in Init, sends them to the fight server as
 * "userId;heroId;propId".
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗准备：把选好的角色和道具发给服务器
    /// </summary>
    public class FightZBMono : MonoBehaviour
    {
        public Text txZB;

        public void Init()
        {
            FightManager fight = Singleton<FightManager>.Instance;
            txZB.text = "已选择：" + ComPropItemMono.GetName(fight.firstId) + " " + ComPropItemMono.GetName(fight.firstPropId);
            // Each Init call sends this message again.
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.FightServer, ProtoID.FightServerProtoID.FightZB,
                Singleton<UserLoginManager>.Instance.id + ";" + fight.firstId + ";" + fight.firstPropId);
        }

        public void AcJieDuan4Start()
        {
            txZB.text = "战斗准备阶段，等待对手……";
        }

        public void Dispose()
        {
            txZB.text = "";
        }
    }
}
