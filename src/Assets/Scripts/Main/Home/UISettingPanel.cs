/*
 * Holds the settings panel's buttons and three sliders, and passes the TapTap clear on to
 * TaptapManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 设置界面
    /// </summary>
    public class UISettingPanel : MonoBehaviour
    {
        public Button btnSave;
        public Button btnOver;
        public Button btnTapClear;
        public Slider bgSlider;
        public Slider btnSlider;
        public Slider eftSlider;

        /// <summary>
        /// 退出 TapTap 并忘掉它的账户
        /// </summary>
        public void ClearTap()
        {
            Singleton<TaptapManager>.Instance.ClearTap();
        }
    }
}
