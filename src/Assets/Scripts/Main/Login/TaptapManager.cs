/*
 * Moves a TapTap login result onto the coroutine loop: the SDK callback writes tapId, and the
 * coroutine from StartRun polls it each frame and hands it once to AcLoginReturn. isCanRun must be
 * set true before StartRun. Setting it false, as ClearTap does, ends the wait with no result.
 */
using System;
using System.Collections;
using TapSDK;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// TapTap 登录：SDK 在别的线程回来，结果在主线程交给 AcLoginReturn
    /// </summary>
    public class TaptapManager
    {
        public Action<string> AcLoginReturn;
        public bool isCanRun;
        /// <summary>
        /// SDK 回来的 TapTap 用户id
        /// </summary>
        public volatile string tapId;

        public void StartRun()
        {
            MonoSingleton<GameStartManager>.Instance.StartCoroutine(WaitLogin());
        }

        private IEnumerator WaitLogin()
        {
            while (isCanRun && tapId == null)
            {
                yield return null;
            }
            if (isCanRun)
            {
                isCanRun = false;
                string id = tapId;
                // Cleared so that a later StartRun waits for a fresh login.
                tapId = null;
                AcLoginReturn?.Invoke(id);
            }
        }

        /// <summary>
        /// 退出 TapTap，忘掉它的账户
        /// </summary>
        public void ClearTap()
        {
            isCanRun = false;
            tapId = null;
            TapLogin.Logout();
            MonoSingleton<RemindMsgManager>.Instance.DebugLog("已退出TapTap账户。", 1);
        }
    }
}
