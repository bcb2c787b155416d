/*
 * Shows the loading panel for one second, then closes it and opens the next panel chosen by
 * UIPanelId.
 */
using System.Collections;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 加载条：显示一会儿，然后打开要去的界面
    /// </summary>
    public class UIShowLoadingManager
    {
        public void Open(UIPanelId id)
        {
            Singleton<UIManagerTools>.Instance.OpenUIShowLoadingPanel();
            // A coroutine needs a MonoBehaviour host, so it runs on the GameStartManager singleton
            // and stops if that object is destroyed.
            MonoSingleton<GameStartManager>.Instance.StartCoroutine(Loading(id));
        }

        private IEnumerator Loading(UIPanelId id)
        {
            yield return new WaitForSeconds(1);
            Singleton<UIManagerTools>.Instance.CloseUIShowLoadingPanel();
            // Only UIPanel opens a panel here; for fightLoading the loading panel is just closed.
            if (id == UIPanelId.UIPanel)
            {
                Singleton<UIManagerTools>.Instance.OpenUICMHomePanel();
            }
        }
    }
}
