/*
 * Handles the server's replies to registration, account or TapTap login, and renaming. Each reply
 * is a ';'-separated body whose first field is 1 on success, and the player id and fight name it
 * carries are kept. Callers learn results through AcZhuCeReturn and AcLoginReturn, and failure
 * reasons from the server are shown through RemindMsgManager.
 */
using System;
using UnityEngine;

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

        /// <summary>
        /// 保存服务器给的注册标记和注册时间
        /// </summary>
        public void SetBiaoJiId(string tag)
        {
            // Reads the whole UserSettingData, changes only ServerStr and writes it back. The
            // current time is written separately, under entry 1001, in TimeTools.Format.
            UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            data.ServerStr = tag;
            Singleton<UserLocalSettingManager>.Instance.SetUserData(data);
            Singleton<UserLocalSettingManager>.Instance.WriteNewComStr(1001, DateTime.Now.ToString(TimeTools.Format));
        }

        public void OnNetMsg(int proto, string body)
        {
            string[] strs = body.Split(';');
            switch (proto)
            {
                case ProtoID.UserLoginProtoID.ZhuCe + 1:
                    if (strs[0] == "1")
                    {
                        AcZhuCeReturn?.Invoke(strs[1]);
                    }
                    else
                    {
                        MonoSingleton<RemindMsgManager>.Instance.DebugLog(strs[1], 2);
                    }
                    break;
                case ProtoID.UserLoginProtoID.Login + 1:
                // Both logins share one reply format and one handling. For example,
                // '1;1024;Hero;1' sets id 1024, fightName1 'Hero' and isNewPlayer true before
                // AcLoginReturn(true).
                case ProtoID.UserLoginProtoID.TapLogin + 1:
                    //成功：1;id;名字;是否新玩家
                    if (strs[0] == "1")
                    {
                        id = int.Parse(strs[1]);
                        Singleton<FightManager>.Instance.fightName1 = strs[2];
                        Singleton<NewPlayerManager>.Instance.isNewPlayer = strs[3] == "1";
                        AcLoginReturn?.Invoke(true);
                    }
                    else
                    {
                        MonoSingleton<RemindMsgManager>.Instance.DebugLog(strs[1], 2);
                        AcLoginReturn?.Invoke(false);
                    }
                    break;
                case ProtoID.UserLoginProtoID.RenameReq + 1:
                    //成功：1;新名字
                    if (strs[0] == "1")
                    {
                        Singleton<FightManager>.Instance.fightName1 = strs[1];
                    }
                    // Shown on both outcomes, either the success text or the server's reason, at
                    // level 1 where the other failures use 2.
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog(strs[0] == "1" ? "改名成功。" : strs[1], 1);
                    break;
            }
        }
    }
}
