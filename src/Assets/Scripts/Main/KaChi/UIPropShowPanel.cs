/*
 * Holds a button, a transform and a text for other code; it has no logic.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 道具展示界面
    /// </summary>
    public class UIPropShowPanel : MonoBehaviour
    {
        public Button btnReturn;
        public Transform tfScal;
        public Text txJiShi;
    }
}
