/*
 * Keeps the card pool entries from the server and builds one item for each under a given
 * transform. The push and the refresh reply both replace the list and raise AcOnKaChiDataChange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 卡池：服务器发来的三项
    /// </summary>
    public class KaChiManager
    {
        public List<GameObject> objLoad = new List<GameObject>();
        public Action AcOnKaChiDataChange;
        private readonly List<ComPropItemData> datas = new List<ComPropItemData>();

        /// <summary>
        /// 卡池数据 id/品质;id/品质;id/品质（推送和刷新的回复）
        /// </summary>
        public void OnNetMsg(int proto, string body)
        {
            if (proto == ProtoID.CMCServerProtoID.KaChiPush || proto == ProtoID.CMCServerProtoID.ShuaXinKaChi + 1)
            {
                datas.Clear();
                foreach (string str in body.Split(';'))
                {
                    string[] strs = str.Split('/');
                    // "3001/2;3002/1" gives two entries: id 3001 with quality 2 and id 3002 with
                    // quality 1.
                    datas.Add(new ComPropItemData { id = int.Parse(strs[0]), pingZhilv = int.Parse(strs[1]) });
                }
                AcOnKaChiDataChange?.Invoke();
            }
        }

        public void LoadItem(Transform tf)
        {
            // Old items are destroyed first, so a reload after a data change replaces the items
            // instead of adding to them.
            DisposeItem();
            foreach (ComPropItemData data in datas)
            {
                ComPropItemMono item = ComPropItemMono.Create(tf, data.id.ToString(), ComPropItemMono.GetName(data.id) + " 品质" + data.pingZhilv, null);
                item.data = data;
                objLoad.Add(item.gameObject);
            }
        }

        public void DisposeItem()
        {
            objLoad.ForEach(UnityEngine.Object.Destroy);
            objLoad.Clear();
        }
    }
}
