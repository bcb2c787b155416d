/*
 * Loading window that, on awake, moves its GameObject under GameStartManager's ui1TF so it shows
 * on that layer. It subscribes to nothing, so OnClose has nothing to undo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
namespace HotILRuntime
{
    /// <summary>
    /// 显示进度条的窗口
    /// </summary>
    public class UIShowLoadingPanelWindow : Window
    {
        private UIShowLoadingPanel panel;
        /// <summary>
        /// 当界面被销毁之前
        /// </summary>
        public override void OnClose()
        {
        }
        /// <summary>
        /// 当界面被加载的时候
        /// </summary>
        /// <param name="parms"></param>
        public override void OnAwake(object parms)
        {
            base.OnAwake(parms);
            panel = this.MyGameObj.GetComponent<UIShowLoadingPanel>();
            //显示在第一层
            this.MyGameObj.transform.parent = MonoSingleton<GameStartManager>.Instance.ui1TF;
        }
    }
}
