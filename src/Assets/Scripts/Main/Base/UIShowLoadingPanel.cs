using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 加载条界面
    /// </summary>
    public class UIShowLoadingPanel : MonoBehaviour
    {
    }
}
