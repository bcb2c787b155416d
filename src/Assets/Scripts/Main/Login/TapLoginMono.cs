using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// TapTap 登录按钮
    /// </summary>
    public class TapLoginMono : MonoBehaviour
    {
        public void OnTapLoginButtonClick()
        {
        }
    }
}
