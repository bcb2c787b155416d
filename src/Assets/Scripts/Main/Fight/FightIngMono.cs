using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗中
    /// </summary>
    public class FightIngMono : MonoBehaviour
    {
        public void Init() { }
    }
}
