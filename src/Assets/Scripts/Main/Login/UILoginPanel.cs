/*
 * Holds the login screen's buttons, input fields, toggle and TapLoginMono for other code to wire
 * up. Its only behaviour of its own is hiding objUi2.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public class UILoginPanel : MonoBehaviour
    {
        public Button btnLogin;
        public Button btnZhuCeYiJian;
        public Button btnQiTaZhuCe;
        public Button btnPhone;
        public Button btnZiDingYi;
        public Button btnGuanBiobj2;
        public Button btnYinSi;
        public Button btnTap;
        public InputField inputAc;
        public InputField inputPs;
        public InputField inputAc2;
        public InputField inputPs2;
        public Toggle togYingSi;
        /// <summary>
        /// 其他注册方式的界面
        /// </summary>
        public GameObject objUi2;
        public TapLoginMono tapLoginMono;

        private void Awake()
        {
            // Awake runs before any Start, so the panel first shows with objUi2 hidden.
            objUi2.SetActive(false);
        }
    }
}
