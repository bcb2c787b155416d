/*
 * Shows the notice text; it is read once in Awake, so later changes show only after the panel is
 * reopened.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 公告界面
    /// </summary>
    public class UIGongGaoPanel : MonoBehaviour
    {
        public Button btnReturn;
        public Text txGongGao;

        private void Awake()
        {
            txGongGao.text = Singleton<GongGaoManager>.Instance.neiRong;
        }
    }
}
