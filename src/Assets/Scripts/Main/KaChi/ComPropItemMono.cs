/*
 * Makes the generic text rows used in lists: Create builds a GameObject named by the id under a
 * parent, with a Text and, given a callback, a Button; GetName turns an id into a name.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 卡池里的一项
    /// </summary>
    public class ComPropItemData
    {
        public int id;
        /// <summary>
        /// 品质 1-4
        /// </summary>
        public int pingZhilv;
    }

    /// <summary>
    /// 通用的一项（卡池、角色、道具、排行、邮件）：以 id 命名，显示一行字，可以点击
    /// </summary>
    public class ComPropItemMono : MonoBehaviour
    {
        public Text txItem;
        public ComPropItemData data;

        public static ComPropItemMono Create(Transform parent, string id, string text, UnityAction onClick)
        {
            GameObject obj = new GameObject(id);
            obj.transform.parent = parent;
            ComPropItemMono item = obj.AddComponent<ComPropItemMono>();
            item.txItem = obj.AddComponent<Text>();
            item.txItem.text = text;
            // A null onClick leaves the row as plain text with no Button.
            if (onClick != null)
            {
                obj.AddComponent<Button>().onClick.AddListener(onClick);
            }
            return item;
        }

        /// <summary>
        /// 角色或道具的名字
        /// </summary>
        public static string GetName(int id)
        {
            // Below 2000 is a hero id, otherwise a fight prop id, e.g. 1002 versus 2001; an id
            // missing from its table throws.
            return id < 2000 ? Singleton<HeroSelfDataManager>.Instance.GetData(id).Name : Singleton<FightPropDataManager>.Instance.GetData(id).Name;
        }
    }
}
