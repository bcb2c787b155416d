/*
 * Prop showcase window. PropShowManager fills panel.tfScal and reports a countdown through
 * AcJiHuoDaoJiShi. While the count is positive, the text shows the seconds left and this window
 * attaches no listener to the return button. At zero the listener is attached so the player can
 * close the window. OnClose unhooks the countdown and has the manager dispose its objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
namespace HotILRuntime
{
    /// <summary>
    /// 道具展示界面的窗口
    /// </summary>
    public class UIPropShowPanelWindow : Window
    {
        private UIPropShowPanel panel;
        /// <summary>
        /// 当界面被销毁之前
        /// </summary>
        public override void OnClose()
        {
            Singleton<PropShowManager>.Instance.AcJiHuoDaoJiShi -= AcJiHuoDaoJiShi;
            Singleton<PropShowManager>.Instance.DisposeObj();
        }
        /// <summary>
        /// 当界面被加载的时候
        /// </summary>
        /// <param name="parms"></param>
        public override void OnAwake(object parms)
        {
            base.OnAwake(parms);
            panel = this.MyGameObj.GetComponent<UIPropShowPanel>();
            Singleton<PropShowManager>.Instance.InitUi(panel.tfScal);
            Singleton<PropShowManager>.Instance.AcJiHuoDaoJiShi += AcJiHuoDaoJiShi;
        }
        /// <summary>
        /// 当道具启用倒计时开启的时候
        /// </summary>
        /// <param name="obj"></param>
        private void AcJiHuoDaoJiShi(int obj)
        {
            // A positive value shows as "Ns" followed by the wait text, for example 3 becomes
            // "3s…"; zero or a negative value attaches OnReturnClick and switches the text to the
            // exit prompt.
            if (obj > 0)
            {
                panel.txJiShi.text = ColorTools.GetColorMsg(obj + "s", ColorType.XiaQiu) + "后可以点击。";
            }
            else
            {
                base.AddButtonClickListener(panel.btnReturn, OnReturnClick);
                panel.txJiShi.text = ColorTools.GetColorMsg("可以点击退出了。", ColorType.XiaQiu);
            }
        }
        /// <summary>
        /// 当退出返回界面的时候
        /// </summary>
        private void OnReturnClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<UIManagerTools>.Instance.CloseUIPropShowPanel();
        }
    }
}
