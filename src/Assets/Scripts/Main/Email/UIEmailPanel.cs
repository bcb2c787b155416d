/*
 * Holds references to the email panel's buttons, lists and text fields.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 邮件界面
    /// </summary>
    public class UIEmailPanel : MonoBehaviour
    {
        public Button btnLingQu;
        public Button btnLiKai;
        /// <summary>
        /// 邮件的内容
        /// </summary>
        public GameObject obj2;
        public Transform tfTiao;
        public Transform tfDaoJu;
        public Text txBiaoTi;
        public Text txFaJianRen;
        public Text txNeiRong;
        public Text txTime;

        private void Awake()
        {
            // The email content area starts hidden when the panel is created.
            obj2.SetActive(false);
        }
    }
}
