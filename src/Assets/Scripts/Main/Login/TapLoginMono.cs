/*
 * Starts a TapTap login on click. A success stores the id in TaptapManager.tapId for WaitLogin to
 * pick up, and a failure is only logged.
 */
using TapSDK;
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
            TapLogin.Login(
                id => Singleton<TaptapManager>.Instance.tapId = id,
                error => Debug.LogError("TapTap登录失败：" + error));
        }
    }
}
