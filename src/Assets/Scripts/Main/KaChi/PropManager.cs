/*
 * Keeps item counts from PropPush and raises OnPropChange for each id it sets.
 */
using System;
using System.Collections.Generic;

namespace HotILRuntime
{
    /// <summary>
    /// 玩家的道具，1001 是金币
    /// </summary>
    public class PropManager
    {
        public Action<int> OnPropChange;
        private readonly Dictionary<int, int> propDic = new Dictionary<int, int>();

        public string GetPropIntStr(int id)
        {
            int num;
            // A missing id leaves num at 0, so unknown items read "0".
            propDic.TryGetValue(id, out num);
            return num.ToString();
        }

        /// <summary>
        /// 推送道具 id/数量;id/数量
        /// </summary>
        public void OnNetMsg(int proto, string body)
        {
            // Reply to CDKDuiHuan (17 + 1 = 18): the body goes to RemindMsgManager.DebugLog as-is.
            if (proto == ProtoID.CMCServerProtoID.CDKDuiHuan + 1)
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog(body, 2);
            }
            if (proto == ProtoID.CMCServerProtoID.PropPush)
            {
                foreach (string str in body.Split(';'))
                {
                    string[] strs = str.Split('/');
                    // "1001/500;2002/1" sets 1001 to 500 and 2002 to 1; ids that are not listed
                    // keep their counts.
                    propDic[int.Parse(strs[0])] = int.Parse(strs[1]);
                    OnPropChange?.Invoke(int.Parse(strs[0]));
                }
            }
        }
    }
}
