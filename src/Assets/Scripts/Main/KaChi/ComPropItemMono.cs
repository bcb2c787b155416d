using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 卡池里的一项
    /// </summary>
    public class ComPropItemData
    {
        public int id;
        public string name;
        /// <summary>
        /// 品质 1-4
        /// </summary>
        public int pingZhilv;
    }

    /// <summary>
    /// 卡池里的一项的物体
    /// </summary>
    public class ComPropItemMono : MonoBehaviour
    {
        public ComPropItemData data;
    }
}
