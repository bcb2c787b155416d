using System;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗道具
    /// </summary>
    public class FightPropManager
    {
        public Action<int> AcPropSelectNow;
        public Action<int> AcSelectPropYesClick;

        public void InitShow(Transform tf) { }
        public void LoadProp() { }
        public void DisposeLoadUi() { }
        public void DisposeProp() { }
        public bool IsHave(int id) { return false; }
        public void OnYesClick() { }
    }
}
