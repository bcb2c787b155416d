/*
 * Holds references for the home panel and its pages, and opens two external web pages. Awake
 * leaves only the first page showing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 首页界面
    /// </summary>
    public class UICMHomePanel : MonoBehaviour
    {
        public Button btnStartFight;
        public Button btnSet;
        public Button btnQuit;
        public Button btnPaiWei;
        public Button btnKaChi;
        public Button btnJiaQun;
        public Button btnPingCe;
        public Button btnGaiMing;
        public Button btnGuanBi04;
        public Button btnQueRen04;
        public Button btnShuaXing;
        public Button btnQuitRank;
        public Button btnCDK;
        public Button btnEmail;
        public InputField inputName;
        /// <summary>
        /// 首页、匹配中、排位、改名
        /// </summary>
        public GameObject obj1;
        public GameObject obj2;
        public GameObject obj3;
        public GameObject obj4;
        public GameObject newObj01;
        public GameObject newObj02;
        public Transform tfRankList;
        public Text txGaiMing;
        public Text txPaiMing;
        public Text txPiPei;
        public Text txPiPeiTime;
        public Text txSaiJiJiFeng;
        public Image imgSaiJi;

        private void Awake()
        {
            // obj1 stays active, so the home page shows first, while the other pages, newObj01 and
            // newObj02 wait hidden.
            obj2.SetActive(false);
            obj3.SetActive(false);
            obj4.SetActive(false);
            newObj01.SetActive(false);
            newObj02.SetActive(false);
        }

        /// <summary>
        /// 打开评测问卷
        /// </summary>
        public void PingCe()
        {
            // Application.OpenURL hands the address to the system, which opens it outside the
            // game, usually in the default browser.
            Application.OpenURL("https://wj.example/questionnaire/climber");
        }

        /// <summary>
        /// 加入玩家群
        /// </summary>
        public void JiaQun()
        {
            Application.OpenURL("https://qun.example/join/climber");
        }
    }
}
