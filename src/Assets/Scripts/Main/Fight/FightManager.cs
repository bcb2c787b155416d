/*
 * Tracks matchmaking and fight setup from son 6 messages, reporting each step through the public
 * Action fields for other code to subscribe to. SetInZB starts a per-second counter hosted on
 * GameStartManager that ZBSuccessPush stops; later replies set state and keep the fight's start
 * data in fightMsg.
 */
using System;
using System.Collections;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 匹配和战斗
    /// </summary>
    public class FightManager
    {
        /// <summary>
        /// 玩家的名字
        /// </summary>
        public string fightName1 = "";
        public bool isFighting;
        public Action<int> AcZBTime;
        public Action<bool> AcOnZBSuccess;
        public Action AcOnCanStartFight;
        public Action AcOnFightStart;
        public Action AcJieDuan4Start;
        public int state;
        public int firstId = 1001;
        public int firstPropId = 2001;
        /// <summary>
        /// 开战的双方 名字/角色/道具;名字/角色/道具
        /// </summary>
        public string fightMsg = "";
        private Coroutine zbTime;

        /// <summary>
        /// 开始匹配，每秒统计一次匹配时间
        /// </summary>
        public void SetInZB()
        {
            // Hosted on GameStartManager because this plain class cannot run coroutines itself.
            zbTime = MonoSingleton<GameStartManager>.Instance.StartCoroutine(ZBTime());
        }

        private IEnumerator ZBTime()
        {
            // Never ends by itself: AcZBTime gets 1 at once, then 2, 3 and so on, a second apart.
            for (int time = 1; ; time++)
            {
                AcZBTime?.Invoke(time);
                yield return new WaitForSeconds(1);
            }
        }

        public void SetState(int state) { this.state = state; }
        public void SetFirstId(int id) { firstId = id; }
        public void SetFirstPropId(int id) { firstPropId = id; }

        public void OnNetMsg(int proto, string body)
        {
            string[] strs = body.Split(';');
            switch (proto)
            {
                // Reply to RankFightTeamBig (1 + 1 = 2): "1" fires AcOnCanStartFight; otherwise
                // strs[1] goes to RemindMsgManager.DebugLog as the reason and the match is
                // reported as failed.
                case ProtoID.FightServerProtoID.RankFightTeamBig + 1:
                    if (strs[0] == "1")
                    {
                        AcOnCanStartFight?.Invoke();
                        break;
                    }
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog(strs[1], 2);
                    AcOnZBSuccess?.Invoke(false);
                    break;
                case ProtoID.FightServerProtoID.ZBSuccessPush:
                    MonoSingleton<GameStartManager>.Instance.StopCoroutine(zbTime);
                    AcOnZBSuccess?.Invoke(strs[0] == "1");
                    break;
                // Reply to FightZB (5 + 1 = 6): the whole body must be an integer, e.g. "4" sets
                // state to 4 before AcJieDuan4Start fires.
                case ProtoID.FightServerProtoID.FightZB + 1:
                    SetState(int.Parse(body));
                    AcJieDuan4Start?.Invoke();
                    break;
                case ProtoID.FightServerProtoID.FightStartPush:
                    fightMsg = body;
                    AcOnFightStart?.Invoke();
                    break;
            }
        }
    }
}
