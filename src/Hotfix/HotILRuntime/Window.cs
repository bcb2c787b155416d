/*
 * Base for windows: subclasses get an optional load parameter in OnAwake, must implement OnClose,
 * and register UI listeners through the two helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace HotILRuntime
{
    /// <summary>
    /// 所有窗口的基类：一个窗口对应一个界面
    /// </summary>
    public abstract class Window
    {
        /// <summary>
        /// 界面的物体
        /// </summary>
        public GameObject MyGameObj;
        /// <summary>
        /// 当界面被加载的时候
        /// </summary>
        public virtual void OnAwake(object parms)
        {
        }
        /// <summary>
        /// 当界面被销毁之前
        /// </summary>
        public abstract void OnClose();

        protected void AddButtonClickListener(Button btn, UnityAction action)
        {
            // AddListener adds without replacing, so registering the same action twice makes it
            // run twice.
            btn.onClick.AddListener(action);
        }

        protected void AddToggleChangeListener(Toggle tog, UnityAction<bool> action)
        {
            tog.onValueChanged.AddListener(action);
        }
    }
}
