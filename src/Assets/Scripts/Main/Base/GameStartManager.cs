/*
 * Starts the client and routes server messages: Start connects to serverIp:serverPort and opens
 * the login panel, and Update, on Unity's main thread, hands each queued message to the managers
 * registered for its son id.
 */
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 游戏的启动：连接服务器，打开登录界面，每帧把收到的消息分给各个管理器
    /// </summary>
    public class GameStartManager : MonoSingleton<GameStartManager>
    {
        /// <summary>
        /// 掉落区域（碰撞体）
        /// </summary>
        public GameObject objDiaoLuo;
        /// <summary>
        /// 第一层UI
        /// </summary>
        public Transform ui1TF;
        /// <summary>
        /// 服务器地址
        /// </summary>
        public string serverIp = "127.0.0.1";
        public int serverPort = 6688;

        private void Start()
        {
            // The address fields are read only here, so changing them later does not affect this
            // connection.
            Singleton<NetMsgCenter>.Instance.Connect(serverIp, serverPort);
            Singleton<UIManagerTools>.Instance.OpenUILoginPanel();
        }

        private void Update()
        {
            int son, proto;
            string body;
            // Loops until TryGetMsg returns false, so every waiting message is handled in this
            // frame rather than one per frame.
            while (Singleton<NetMsgCenter>.Instance.TryGetMsg(out son, out proto, out body))
            {
                // All managers under one son get the same proto and body in the listed order and
                // must skip protos they do not handle; a son other than 0, 5 or 6 matches no case
                // and its message is dropped.
                switch (son)
                {
                    case ProtoID.Son_ID.UserLogin:
                        Singleton<UserLoginManager>.Instance.OnNetMsg(proto, body);
                        Singleton<AdsComManager>.Instance.OnNetMsg(proto, body);
                        Singleton<RankManager>.Instance.OnNetMsg(proto, body);
                        Singleton<GongGaoManager>.Instance.OnNetMsg(proto, body);
                        break;
                    case ProtoID.Son_ID.CMC_Server:
                        Singleton<PropManager>.Instance.OnNetMsg(proto, body);
                        Singleton<KaChiManager>.Instance.OnNetMsg(proto, body);
                        Singleton<HeroManager>.Instance.OnNetMsg(proto, body);
                        Singleton<FightPropManager>.Instance.OnNetMsg(proto, body);
                        Singleton<PropShowManager>.Instance.OnNetMsg(proto, body);
                        Singleton<EmailManager>.Instance.OnNetMsg(proto, body);
                        break;
                    case ProtoID.Son_ID.FightServer:
                        Singleton<FightManager>.Instance.OnNetMsg(proto, body);
                        break;
                }
            }
        }
    }
}
