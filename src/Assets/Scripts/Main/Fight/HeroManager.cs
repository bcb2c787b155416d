/*
 * Keeps the set of owned hero ids from HeroPush and drives hero selection: after InitHeroSelect
 * sets the parents, LoadUIHeroSelect builds one clickable row per table entry, a click records
 * selectId and notifies listeners, and OnHeroSelectYes reports the last pick. Hero models and stat
 * text are looked up in HeroSelfDataManager by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 角色：拥有的角色、角色选择的列表和模型
    /// </summary>
    public class HeroManager
    {
        public Action<int> AcOnOneSelectForSelectPanel;
        public Action<int> AcHeroIdSelectYes;
        private readonly HashSet<int> haveIds = new HashSet<int>();
        private readonly List<GameObject> objSelect = new List<GameObject>();
        private GameObject objHero;
        private Transform tfSelect;
        private Transform tfHero;
        /// <summary>
        /// OnHeroSelectYes reports 1001 if no row was clicked.
        /// </summary>
        private int selectId = 1001;

        /// <summary>
        /// 推送拥有的角色 id,id,...
        /// </summary>
        public void OnNetMsg(int proto, string body)
        {
            if (proto == ProtoID.CMCServerProtoID.HeroPush)
            {
                haveIds.Clear();
                // Replaces the whole set, e.g. "1001,1003" leaves {1001, 1003}; an empty or
                // non-integer entry throws after Clear, leaving the set empty.
                haveIds.UnionWith(Array.ConvertAll(body.Split(','), int.Parse));
            }
        }

        public void InitHeroSelect(Transform tfSelect, Transform tfHero)
        {
            this.tfSelect = tfSelect;
            this.tfHero = tfHero;
        }

        public void LoadUIHeroSelect()
        {
            foreach (HeroSelfData data in Singleton<HeroSelfDataManager>.Instance.datas)
            {
                int id = data.Id;
                // Ownership is read when the rows are built, so a later HeroPush does not relabel
                // existing rows; each lambda captures its own per-row id.
                objSelect.Add(ComPropItemMono.Create(tfSelect, id.ToString(), data.Name + (IsHaveHero(id) ? "" : "（未拥有）"), () =>
                {
                    selectId = id;
                    AcOnOneSelectForSelectPanel?.Invoke(id);
                }).gameObject);
            }
        }

        public void DisposeHeroSelect()
        {
            objSelect.ForEach(UnityEngine.Object.Destroy);
            objSelect.Clear();
        }

        public void DisposeCanMoveHero()
        {
            if (objHero != null)
            {
                UnityEngine.Object.Destroy(objHero);
                objHero = null;
            }
        }

        /// <summary>
        /// 显示角色的模型
        /// </summary>
        public void LoadHeroCanMovePlayer(int id)
        {
            DisposeCanMoveHero();
            // The id must exist in the hero table, since GetData gives null otherwise.
            objHero = new GameObject(Singleton<HeroSelfDataManager>.Instance.GetData(id).Name);
            objHero.transform.parent = tfHero;
        }

        /// <summary>
        /// 属性，@ 分开
        /// </summary>
        public string GetHeroShuXingMsg(int id)
        {
            HeroSelfData data = Singleton<HeroSelfDataManager>.Instance.GetData(id);
            if (data == null)
            {
                return "";
            }
            // Id 1001 gets a HeroLiSha and any other id a plain HeroBase.
            HeroBase hero = id == 1001 ? new HeroLiSha() : new HeroBase();
            int[] s = data.ShuXing;
            // Needs at least ten ShuXing values, in SetHeroData's order.
            hero.SetHeroData(s[0], s[1], s[2], s[3], s[4], s[5], s[6], s[7], s[8], s[9]);
            // Ten label:value pairs joined by '@'.
            return "等级：" + hero.lv + "@攀爬阶级：" + hero.starLv + "@生命：" + hero.shengMing + "@体力：" + hero.tiLi + "@魔法值：" + hero.moFaZhi +
                "@闪避：" + hero.shangBi + "@物攻：" + hero.wuGong + "@法攻：" + hero.faGong + "@物防：" + hero.wuFang + "@法防：" + hero.faFang;
        }

        public bool IsHaveHero(int id)
        {
            return haveIds.Contains(id);
        }

        public void OnHeroSelectYes()
        {
            AcHeroIdSelectYes?.Invoke(selectId);
        }
    }
}
