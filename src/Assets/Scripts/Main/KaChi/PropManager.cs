using System;

namespace HotILRuntime
{
    /// <summary>
    /// 玩家的道具，1001 是金币
    /// </summary>
    public class PropManager
    {
        public Action<int> OnPropChanage;

        public string GetPropIntStr(int id) { return "0"; }

        public void OnNetMsg(int proto, string body) { }
    }
}
