/*
 * Holds references for the hero selection panel's lists, texts and button; newObj04 starts hidden
 * when the panel wakes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 角色选择界面
    /// </summary>
    public class UIHeroSelectPanel : MonoBehaviour
    {
        public Button btnYes;
        public GameObject newObj04;
        public Transform tfSelect;
        public Transform tfHero;
        public Text txShow1;
        public Text txShow2;
        public Text txName;
        public Text txDis;

        private void Awake()
        {
            newObj04.SetActive(false);
        }
    }
}
