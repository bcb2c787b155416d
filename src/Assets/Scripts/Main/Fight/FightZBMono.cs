using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗准备
    /// </summary>
    public class FightZBMono : MonoBehaviour
    {
        public void Init() { }
        public void AcJieDuan4Start() { }
        public void Dispose() { }
    }
}
