/*
 * Holds the two fight views, preparation and in-fight, gives each its script in Awake and starts
 * with both hidden.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 战斗界面：obj1 战斗准备，obj2 战斗中
    /// </summary>
    public class UIFightPanel : MonoBehaviour
    {
        public GameObject obj1;
        public GameObject obj2;

        private void Awake()
        {
            obj1.AddComponent<FightZBMono>();
            obj2.AddComponent<FightIngMono>();
            obj1.SetActive(false);
            obj2.SetActive(false);
        }
    }
}
