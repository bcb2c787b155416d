using System;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 赛季排位
    /// </summary>
    public class RankManager
    {
        public int lv;
        public int number;
        public Action AcOnDataChange;

        public void GetMsg() { }
        public void InitObj(Transform tf) { }
        public void LoadRank() { }
        public void DisposeObj() { }
    }
}
