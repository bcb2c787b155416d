/*
 * Holds references for the prop selection panel; newObj05 starts hidden when the panel wakes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 道具选择界面
    /// </summary>
    public class UIFightPropSelectPanel : MonoBehaviour
    {
        public Button btnYes;
        public GameObject newObj05;
        public Transform tfScrol;
        public Text txName;
        public Text txDis;

        private void Awake()
        {
            newObj05.SetActive(false);
        }
    }
}
