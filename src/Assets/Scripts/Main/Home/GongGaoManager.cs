/*
 * Stores the notice from the login push and opens the notice panel when it is unread; the reply to
 * ReadGongGao marks it read.
 */
namespace HotILRuntime
{
    /// <summary>
    /// 公告：登录后服务器推送 id;是否已读;内容，没读过就打开公告界面
    /// </summary>
    public class GongGaoManager
    {
        public int gongGaoId;
        /// <summary>
        /// Starts true so nothing counts as unread before a push arrives.
        /// </summary>
        public bool isRead = true;
        public string neiRong = "";

        public void OnNetMsg(int proto, string body)
        {
            // The limit of 3 keeps any ';' inside the notice text.
            string[] strs = body.Split(';', 3);
            if (proto == ProtoID.UserLoginProtoID.GongGaoPush)
            {
                gongGaoId = int.Parse(strs[0]);
                isRead = strs[1] == "1";
                neiRong = strs[2];
                if (!isRead)
                {
                    Singleton<UIManagerTools>.Instance.OpenUIGongGaoPanel();
                }
            }
            else if (proto == ProtoID.UserLoginProtoID.ReadGongGao + 1)
            {
                isRead = true;
            }
        }
    }
}
