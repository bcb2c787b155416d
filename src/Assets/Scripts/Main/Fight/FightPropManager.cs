/*
 * Tracks which fight props the player owns and builds a selectable list of every prop in
 * FightPropDataManager, marking the unowned ones. A click stores the prop id and raises
 * AcPropSelectNow, and OnYesClick raises AcSelectPropYesClick with the last stored id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗道具：拥有的道具和道具选择的列表
    /// </summary>
    public class FightPropManager
    {
        public Action<int> AcPropSelectNow;
        public Action<int> AcSelectPropYesClick;
        private readonly HashSet<int> haveIds = new HashSet<int>();
        private readonly List<GameObject> objLoad = new List<GameObject>();
        private Transform tfShow;
        /// <summary>
        /// 2001 is the default choice and DisposeProp puts it back.
        /// </summary>
        private int selectId = 2001;

        /// <summary>
        /// 推送拥有的道具 id,id,...
        /// </summary>
        public void OnNetMsg(int proto, string body)
        {
            if (proto == ProtoID.CMCServerProtoID.FightPropPush)
            {
                haveIds.Clear();
                // The push replaces the whole owned set, so "2001,2003" leaves exactly those two
                // ids.
                haveIds.UnionWith(Array.ConvertAll(body.Split(','), int.Parse));
            }
        }

        public void InitShow(Transform tf)
        {
            tfShow = tf;
        }

        public void LoadProp()
        {
            // Items are appended to objLoad, so call DisposeLoadUi before loading again or the
            // list holds both sets.
            foreach (FightPropData data in Singleton<FightPropDataManager>.Instance.datas)
            {
                int id = data.Id;
                objLoad.Add(ComPropItemMono.Create(tfShow, id.ToString(), data.Name + (IsHave(id) ? "" : "(未拥有)"), () =>
                {
                    // Each pass captures its own id, so each item selects its own prop.
                    selectId = id;
                    AcPropSelectNow?.Invoke(id);
                }).gameObject);
            }
        }

        public void DisposeLoadUi()
        {
            objLoad.ForEach(UnityEngine.Object.Destroy);
            objLoad.Clear();
        }

        /// <summary>
        /// 战斗结束，选择回到默认道具
        /// </summary>
        public void DisposeProp()
        {
            selectId = 2001;
        }

        public bool IsHave(int id)
        {
            return haveIds.Contains(id);
        }

        public void OnYesClick()
        {
            AcSelectPropYesClick?.Invoke(selectId);
        }
    }
}
