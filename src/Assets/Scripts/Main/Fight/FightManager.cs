using System;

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
        public Action AcOnCanStarFight;
        public Action AcOnFightStart;
        public Action AcJieDuan4Start;

        public void SetInZB() { }
        public void SetState(int state) { }
        public void SetFirstId(int id) { }
        public void SetFirstPropId(int id) { }
        public void OnNetMsg(int proto, string body) { }
    }
}
