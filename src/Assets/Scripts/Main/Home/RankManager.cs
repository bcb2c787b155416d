/*
 * Holds the season ranking from the server and builds one row per listed player under the
 * transform given by InitObj. GetMsg asks with the user id; the reply fills lv, number and rows
 * and raises AcOnDataChange.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 赛季排位：名次（0 为100名外）、积分和前100名
    /// </summary>
    public class RankManager
    {
        public int lv;
        public int number;
        public Action AcOnDataChange;
        private string[] rows = new string[0];
        private readonly List<GameObject> objRows = new List<GameObject>();
        private Transform tfList;

        /// <summary>
        /// 排位数据 名次;积分;名字/积分;名字/积分...
        /// </summary>
        public void OnNetMsg(int proto, string body)
        {
            if (proto != ProtoID.UserLoginProtoID.RankReq + 1)
            {
                return;
            }
            string[] strs = body.Split(';');
            lv = int.Parse(strs[0]);
            number = int.Parse(strs[1]);
            // For "0;350;A/900;B/800": lv 0, number 350 and rows "A/900" and "B/800", which
            // LoadRank shows as "第1名 A 900" and "第2名 B 800"; strs[2..] copies the rest into a new
            // array.
            rows = strs[2..];
            AcOnDataChange?.Invoke();
        }

        public void GetMsg()
        {
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.RankReq, Singleton<UserLoginManager>.Instance.id);
        }

        public void InitObj(Transform tf)
        {
            tfList = tf;
        }

        public void LoadRank()
        {
            DisposeRows();
            // With no transform, before InitObj or after DisposeObj, the loop builds nothing.
            for (int i = 0; tfList != null && i < rows.Length; i++)
            {
                string[] strs = rows[i].Split('/');
                objRows.Add(ComPropItemMono.Create(tfList, "rank" + (i + 1), "第" + (i + 1) + "名 " + strs[0] + " " + strs[1], null).gameObject);
            }
        }

        private void DisposeRows()
        {
            objRows.ForEach(UnityEngine.Object.Destroy);
            objRows.Clear();
        }

        public void DisposeObj()
        {
            DisposeRows();
            tfList = null;
        }
    }
}
