/*
 * Settings window with background, button and effect volume sliders, a save button, a quit button
 * and a Tap-clear button. Dragging a slider applies its value to AudioManager at once, but only
 * Save writes all three values back into the local user data before closing. Leaving through any
 * other path therefore keeps the stored values unchanged, while the audio already applied stays in
 * effect. On awake the sliders are loaded from the stored values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
namespace HotILRuntime
{
    /// <summary>
    /// 设置界面
    /// </summary>
    public class UISettingPanelWindow : Window
    {
        private UISettingPanel panel;
        /// <summary>
        /// 当被销毁之前
        /// </summary>
        public override void OnClose()
        {

        }
        /// <summary>
        /// 当被加载的时候
        /// </summary>
        /// <param name="parms"></param>
        public override void OnAwake(object parms)
        {
            base.OnAwake(parms);
            panel = this.MyGameObj.GetComponent<UISettingPanel>();
            base.AddButtonClickListener(panel.btnSave, OnSaveClick);
            base.AddButtonClickListener(panel.btnOver, OnOverClick);
            base.AddButtonClickListener(panel.btnTapClear, OnTapClick);
            // The listeners are added before the stored values are assigned below, so each
            // assignment that changes a slider also pushes that value to AudioManager.
            panel.bgSlider.onValueChanged.AddListener(OnBgSliderChange);
            panel.btnSlider.onValueChanged.AddListener(OnBtnSliderChange);
            panel.eftSlider.onValueChanged.AddListener(OnEftSliderChange);
            //获取当前的音量
            UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            if (data != null)
            {
                panel.bgSlider.value = data.AuBeiJingValue;
                panel.btnSlider.value = data.AuAnNiuValue;
                panel.eftSlider.value = data.AuEffctValue;
                // Writes the data back unchanged, since only the sliders were read from it.
                Singleton<UserLocalSettingManager>.Instance.SetUserData(data);
            }
        }
        /// <summary>
        /// 当TAp清除按钮被点击的时候
        /// </summary>
        private void OnTapClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            //清除TAp的账户密码信息
            panel.ClearTap();
        }
        /// <summary>
        /// 当音效拖动的时候
        /// </summary>
        /// <param name="arg0"></param>
        private void OnEftSliderChange(float arg0)
        {
            Singleton<AudioManager>.Instance.SetEffectAu(arg0);
        }
        /// <summary>
        /// 当按钮那拖动条
        /// </summary>
        /// <param name="arg0"></param>
        private void OnBtnSliderChange(float arg0)
        {
            Singleton<AudioManager>.Instance.SetAnNiuAu(arg0);
        }
        /// <summary>
        /// 当背景音乐拖动的时候
        /// </summary>
        /// <param name="arg0"></param>
        private void OnBgSliderChange(float arg0)
        {
            Singleton<AudioManager>.Instance.SetBeiJingAu(arg0);
        }
        /// <summary>
        /// 当退出游戏的时候
        /// </summary>
        private void OnOverClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Application.Quit does nothing inside the Unity Editor; it only ends a built player.
            Application.Quit();
        }
        /// <summary>
        /// 当保存音量的时候
        /// </summary>
        private void OnSaveClick()
        {
            //进行数据的保存
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            // Without local user data nothing is saved, but the window still closes.
            if(data !=null)
            {
                //进行更改
                data.AuBeiJingValue = panel.bgSlider.value;
                data.AuAnNiuValue = panel.btnSlider.value;
                data.AuEffctValue = panel.eftSlider.value;
                Singleton<UserLocalSettingManager>.Instance.SetUserData(data);
            }
            Singleton<UIManagerTools>.Instance.CloseUISettingPanel();
        }
    }
}
