using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 卡池
    /// </summary>
    public class KaChiManager
    {
        public List<GameObject> objLoad = new List<GameObject>();
        public Action AcOnKaChiDataChange;

        public void LoadItem(Transform tf) { }
        public void DisposeItem() { }
    }
}
