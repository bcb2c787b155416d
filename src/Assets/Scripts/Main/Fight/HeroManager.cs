using System;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 角色
    /// </summary>
    public class HeroManager
    {
        public Action<int> AcOnOneSelectForSelectPanel;
        public Action<int> AcHeroIdSelectYes;

        public void InitHeroSelect(Transform tfSelect, Transform tfHero) { }
        public void LoadUIHeroSelect() { }
        public void DisposeHeroSelect() { }
        public void DisposeCanMoveHero() { }
        public void LoadHeroCanMovePlayer(int id) { }
        public string GetHeroShuXingMsg(int id) { return ""; }
        public bool IsHaveHero(int id) { return false; }
        public void OnHeroSelectYes() { }
    }
}
