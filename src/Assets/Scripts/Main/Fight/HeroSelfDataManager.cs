/*
 * Loads the hero table once, in the constructor, and finds rows by id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace HotILRuntime
{
    public class HeroSelfData
    {
        public int Id;
        public string Name;
        /// <summary>
        /// 描述，@ 分行
        /// </summary>
        public string Dis;
        /// <summary>
        /// 属性，顺序同 HeroBase.SetHeroData
        /// </summary>
        public int[] ShuXing;
    }

    /// <summary>
    /// 角色配置表 StreamingAssets/HeroSelfData.txt：id;名字;描述;属性
    /// </summary>
    public class HeroSelfDataManager
    {
        public readonly List<HeroSelfData> datas = new List<HeroSelfData>();

        public HeroSelfDataManager()
        {
            // 安卓上 StreamingAssets 在安装包里，不能直接读文件
            UnityWebRequest req = UnityWebRequest.Get(Path.Combine(Application.streamingAssetsPath, "HeroSelfData.txt"));
            req.SendWebRequest();
            // Busy-waits until the request is done, so datas is complete when the constructor
            // returns.
            while (!req.isDone)
            {
            }
            foreach (string line in req.downloadHandler.text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] strs = line.Split(';');
                // The fourth field is split on ',', e.g. "1,0,100,50,30,5,10,8,6,4" gives a
                // ten-int ShuXing; HeroManager reads ten values, and a non-integer entry throws
                // here.
                datas.Add(new HeroSelfData { Id = int.Parse(strs[0]), Name = strs[1], Dis = strs[2], ShuXing = System.Array.ConvertAll(strs[3].Split(','), int.Parse) });
            }
        }

        public HeroSelfData GetData(int id)
        {
            // Gives null when no row has this id.
            return datas.Find(d => d.Id == id);
        }
    }
}
