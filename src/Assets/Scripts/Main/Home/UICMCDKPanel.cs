/*
 * Holds references to the CDK redeem panel's clear, paste, redeem and return buttons and its input
 * field.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// CDK 兑换界面
    /// </summary>
    public class UICMCDKPanel : MonoBehaviour
    {
        public Button btnClear;
        public Button btnZhanTie;
        public Button btnDuiHuan;
        public Button btnReturn;
        public InputField inputTx;
    }
}
