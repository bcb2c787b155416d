/*
 * Loads the fight prop table once, in the constructor, and finds rows by id.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace HotILRuntime
{
    public class FightPropData
    {
        public int Id;
        public string Name;
        /// <summary>
        /// 描述，@ 分行
        /// </summary>
        public string Dis;
    }

    /// <summary>
    /// 战斗道具配置表 StreamingAssets/FightPropData.txt：id;名字;描述
    /// </summary>
    public class FightPropDataManager
    {
        public readonly List<FightPropData> datas = new List<FightPropData>();

        public FightPropDataManager()
        {
            // 安卓上 StreamingAssets 在安装包里，不能直接读文件
            UnityWebRequest req = UnityWebRequest.Get(Path.Combine(Application.streamingAssetsPath, "FightPropData.txt"));
            req.SendWebRequest();
            // Busy-waits until the request is done, so datas is complete when the constructor
            // returns.
            while (!req.isDone)
            {
            }
            // Splitting on both '\r' and '\n' without empty entries handles CRLF and blank lines;
            // each line needs three ';' fields and an integer id, or this throws.
            foreach (string line in req.downloadHandler.text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] strs = line.Split(';');
                datas.Add(new FightPropData { Id = int.Parse(strs[0]), Name = strs[1], Dis = strs[2] });
            }
        }

        public FightPropData GetData(int id)
        {
            // Gives null when no row has this id.
            return datas.Find(d => d.Id == id);
        }
    }
}
