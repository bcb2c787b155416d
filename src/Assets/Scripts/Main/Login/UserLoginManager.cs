using System;

namespace HotILRuntime
{
    /// <summary>
    /// 账户的登录和注册
    /// </summary>
    public class UserLoginManager
    {
        /// <summary>
        /// 玩家的id
        /// </summary>
        public int id;
        public Action<bool> AcLoginReturn;
        public Action<string> AcZhuCeReturn;

        public void SetBiaoJiId(string tag)
        {
        }

        public void OnNetMsg(int proto, string body)
        {
        }
    }
}
