using System;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 道具展示
    /// </summary>
    public class PropShowManager
    {
        public Action<int> AcJiHuoDaoJiShi;

        public void InitUi(Transform tf) { }
        public void DisposeObj() { }
    }
}
