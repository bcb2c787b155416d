/*
 * Opens and closes UI panels, allowing one open window per window type. Open makes a GameObject
 * named after the panel component type, adds that component, pairs it with a new Window object and
 * records it; Close removes the record, lets the window react, then destroys the object. The
 * public methods are fixed pairs that tie each window type to its panel component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 界面的打开和关闭：打开时创建界面物体和它的窗口，关闭时通知窗口并销毁物体
    /// </summary>
    public class UIManagerTools
    {
        /// <summary>
        /// Keyed by window type; a key is present exactly while that window is open.
        /// </summary>
        private readonly Dictionary<Type, Window> windows = new Dictionary<Type, Window>();

        private void Open<W, P>() where W : Window, new() where P : MonoBehaviour
        {
            // A second Open of a window that is already open does nothing, so no duplicate panel
            // is made.
            if (windows.ContainsKey(typeof(W)))
            {
                return;
            }
            GameObject obj = new GameObject(typeof(P).Name);
            // The panel component's Awake runs here, before the Window object exists.
            obj.AddComponent<P>();
            W window = new W();
            window.MyGameObj = obj;
            // Recording the window before OnAwake means an Open of the same window from inside
            // OnAwake returns early.
            windows[typeof(W)] = window;
            window.OnAwake(null);
        }

        private void Close<W>() where W : Window
        {
            Window window;
            if (windows.TryGetValue(typeof(W), out window))
            {
                // Removing first means a Close of the same window from inside OnClose finds
                // nothing and does nothing; closing a window that isn't open also does nothing.
                windows.Remove(typeof(W));
                window.OnClose();
                // Unity defers Destroy to the end of the frame, so the panel object is still there
                // for the rest of this frame.
                UnityEngine.Object.Destroy(window.MyGameObj);
            }
        }

        public void OpenUILoginPanel() { Open<UILoginPanelWindow, UILoginPanel>(); }
        public void CloseUILoginPanel() { Close<UILoginPanelWindow>(); }
        public void OpenUIShowLoadingPanel() { Open<UIShowLoadingPanelWindow, UIShowLoadingPanel>(); }
        public void CloseUIShowLoadingPanel() { Close<UIShowLoadingPanelWindow>(); }
        public void OpenUICMHomePanel() { Open<UICMHomePanelWindow, UICMHomePanel>(); }
        public void CloseUICMHomePanel() { Close<UICMHomePanelWindow>(); }
        public void OpenUISettingPanel() { Open<UISettingPanelWindow, UISettingPanel>(); }
        public void CloseUISettingPanel() { Close<UISettingPanelWindow>(); }
        public void OpenUIGongGaoPanel() { Open<UIGongGaoPanelWindow, UIGongGaoPanel>(); }
        public void CloseUIGongGaoPanel() { Close<UIGongGaoPanelWindow>(); }
        public void OpenUICMCDKPanel() { Open<UICMCDKPanelWindow, UICMCDKPanel>(); }
        public void CloseUICMCDKPanel() { Close<UICMCDKPanelWindow>(); }
        public void OpenUIKaChiPanel() { Open<UIKaChiPanelWindow, UIKaChiPanel>(); }
        public void CloseUIKaChiPanel() { Close<UIKaChiPanelWindow>(); }
        public void OpenUIPropShowPanel() { Open<UIPropShowPanelWindow, UIPropShowPanel>(); }
        public void CloseUIPropShowPanel() { Close<UIPropShowPanelWindow>(); }
        public void OpenUIFightPanel() { Open<UIFightPanelWindow, UIFightPanel>(); }
        public void OpenUIHeroSelectPanel() { Open<UIHeroSelectPanelWindow, UIHeroSelectPanel>(); }
        public void CloseUIHeroSelectPanel() { Close<UIHeroSelectPanelWindow>(); }
        public void OpenUIFightPropSelectPanel() { Open<UIFightPropSelectPanelWindow, UIFightPropSelectPanel>(); }
        public void CloseUIFightPropSelectPanel() { Close<UIFightPropSelectPanelWindow>(); }
        public void OpenUIEmailPanel() { Open<UIEmailPanelWindow, UIEmailPanel>(); }
        public void CloseUIEmailPanel() { Close<UIEmailPanelWindow>(); }
    }
}
