/*
 * Holds references to the card pool panel's buttons, item parent and coin texts for other code to
 * wire up; it has no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 卡池界面
    /// </summary>
    public class UIKaChiPanel : MonoBehaviour
    {
        public Button btnClose;
        public Button btnGouMai01;
        public Button btnGouMai02;
        public Button btnGouMai03;
        public Button btnShuaXing;
        public Button btnHero;
        public Button btnProp;
        public Button btnShiPingZhuanQian;
        public Button btnShiPingShuaXing;
        public Transform tfItem;
        public Text txJingBi;
        public Text txJingBi01;
        public Text txJingBi02;
        public Text txJingBi03;
    }
}
