/*
 * Builds the fight text from fightMsg, whose ';'-separated sides are "name/heroId/propId", so
 * "A/1/2;B/3/4" gives "A（name of 1，name of 2） VS B（name of 3，name of 4）".
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗中：显示双方和他们的角色、道具
    /// </summary>
    public class FightIngMono : MonoBehaviour
    {
        public Text txFight;

        public void Init()
        {
            // msg starts empty, so " VS " goes only between sides.
            string msg = "";
            foreach (string side in Singleton<FightManager>.Instance.fightMsg.Split(';'))
            {
                string[] strs = side.Split('/');
                msg += (msg == "" ? "" : " VS ") + strs[0] + "（" + ComPropItemMono.GetName(int.Parse(strs[1])) + "，" + ComPropItemMono.GetName(int.Parse(strs[2])) + "）";
            }
            txFight.text = msg;
        }
    }
}
