/*
 * Card pool window. It shows the count of prop 1001, lets the player buy one of three pool slots
 * or refresh the pool, sends the two ad requests, and opens the hero and prop selection windows.
 * Each server request goes through NetMsgCenter, with the user id as the first part of the payload
 * where one is built. The window itself changes only when KaChiManager raises AcOnKaChiDataChange
 * or PropManager raises OnPropChange. OnAwake and the data-change handler both reload the items
 * into tfItem and set the three price labels from each item's quality level. OnClose unhooks both
 * events and disposes the items.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
namespace HotILRuntime
{
    /// <summary>
    /// 卡池界面的窗口
    /// </summary>
    public class UIKaChiPanelWindow : Window
    {
        /// <summary>
        /// Cached panel component, assigned in OnAwake.
        /// </summary>
        private UIKaChiPanel panel;
        /// <summary>
        /// 当界面被销毁之前
        /// </summary>
        public override void OnClose()
        {
            Singleton<PropManager>.Instance.OnPropChange -= OnPropChange;
            Singleton<KaChiManager>.Instance.AcOnKaChiDataChange -= AcOnKaChiDataChange;
            Singleton<KaChiManager>.Instance.DisposeItem();
        }
        /// <summary>
        /// 当界面被加载的时候
        /// </summary>
        /// <param name="parms"></param>
        public override void OnAwake(object parms)
        {
            base.OnAwake(parms);
            panel = this.MyGameObj.GetComponent<UIKaChiPanel>();
            base.AddButtonClickListener(panel.btnClose, OnReturnClick);
            // The label is filled once here; after that OnPropChange keeps it current.
            panel.txJingBi.text = "x" + Singleton<PropManager>.Instance.GetPropIntStr(1001);
            Singleton<PropManager>.Instance.OnPropChange += OnPropChange;
            base.AddButtonClickListener(panel.btnGouMai01, OnbtnGouMai01Click);
            base.AddButtonClickListener(panel.btnGouMai02, OnbtnGouMai02Click);
            base.AddButtonClickListener(panel.btnGouMai03, OnbtnGouMai03Click);
            base.AddButtonClickListener(panel.btnShuaXing, OnShuaXingClick);
            base.AddButtonClickListener(panel.btnHero, OnHeroClick);
            base.AddButtonClickListener(panel.btnProp, OnPropClick);
            //看广告的按钮添加
            base.AddButtonClickListener(panel.btnShiPingZhuanQian, OnShipingZhuangQianClick);
            base.AddButtonClickListener(panel.btnShiPingShuaXing, OnShiPingShuaXingClick);
            //添加当卡池数据改变的时候
            Singleton<KaChiManager>.Instance.AcOnKaChiDataChange += AcOnKaChiDataChange;
            // LoadItem fills objLoad, which the loop below reads by index.
            Singleton<KaChiManager>.Instance.LoadItem(panel.tfItem);
            //然后进行刷新
            for (int i = 0; i < Singleton<KaChiManager>.Instance.objLoad.Count; i++)
            {
                GameObject obj = Singleton<KaChiManager>.Instance.objLoad[i];
                ComPropItemMono com = obj.GetComponent<ComPropItemMono>();
                if (com != null)
                {
                    int lv = com.data.pingZhilv;
                    if (i == 0)
                    {
                        if (lv == 1)
                        {
                            panel.txJingBi01.text = "x" + 300.ToString();
                        }
                        else if (lv == 2)
                        {
                            panel.txJingBi01.text = "x" + 600.ToString();
                        }
                        else if (lv == 3)
                        {
                            panel.txJingBi01.text = "x" + 1500.ToString();
                        }
                        else if (lv == 4)
                        {
                            panel.txJingBi01.text = "x" + 2600.ToString();
                        }
                    }
                    else if (i == 1)
                    {
                        if (lv == 1)
                        {
                            panel.txJingBi02.text = "x" + 300.ToString();
                        }
                        else if (lv == 2)
                        {
                            panel.txJingBi02.text = "x" + 600.ToString();
                        }
                        else if (lv == 3)
                        {
                            panel.txJingBi02.text = "x" + 1500.ToString();
                        }
                        else if (lv == 4)
                        {
                            panel.txJingBi02.text = "x" + 2600.ToString();
                        }
                    }
                    else if (i == 2)
                    {
                        if (lv == 1)
                        {
                            panel.txJingBi03.text = "x" + 300.ToString();
                        }
                        else if (lv == 2)
                        {
                            panel.txJingBi03.text = "x" + 600.ToString();
                        }
                        else if (lv == 3)
                        {
                            panel.txJingBi03.text = "x" + 1500.ToString();
                        }
                        else if (lv == 4)
                        {
                            panel.txJingBi03.text = "x" + 2600.ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 当广告刷新的时候
        /// </summary>
        private void OnShiPingShuaXingClick()
        {
            //刷新
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // selectLv is set before the request; this button uses 2 and sends "id;2", while the
            // other ad button uses 1.
            Singleton<AdsComManager>.Instance.selectLv = 2;
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.AdsReq, Singleton<UserLoginManager>.Instance.id + ";" + 2);
        }
        /// <summary>
        /// 当广告转卡的时候
        /// </summary>
        private void OnShipingZhuangQianClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<AdsComManager>.Instance.selectLv = 1;
            // Same pattern with 1, sending "id;1".
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.AdsReq, Singleton<UserLoginManager>.Instance.id + ";" + 1);
        }

        /// <summary>
        /// 当卡池数据改变的时候
        /// </summary>
        private void AcOnKaChiDataChange()
        {
            //刷新
            Singleton<KaChiManager>.Instance.LoadItem(panel.tfItem);
            //然后进行刷新
            for (int i = 0; i < Singleton<KaChiManager>.Instance.objLoad.Count; i++)
            {
                GameObject obj = Singleton<KaChiManager>.Instance.objLoad[i];
                ComPropItemMono com = obj.GetComponent<ComPropItemMono>();
                if (com != null)
                {
                    int lv = com.data.pingZhilv;
                    if (i == 0)
                    {
                        if (lv == 1)
                        {
                            panel.txJingBi01.text = "x" + 300;
                        }
                        else if (lv == 2)
                        {
                            panel.txJingBi01.text = "x" + 600;
                        }
                        else if (lv == 3)
                        {
                            panel.txJingBi01.text = "x" + 1500;
                        }
                        else if (lv == 4)
                        {
                            panel.txJingBi01.text = "x" + 2600;
                        }
                    }
                    else if (i == 1)
                    {
                        if (lv == 1)
                        {
                            panel.txJingBi02.text = "x" + 300;
                        }
                        else if (lv == 2)
                        {
                            panel.txJingBi02.text = "x" + 600;
                        }
                        else if (lv == 3)
                        {
                            panel.txJingBi02.text = "x" + 1500;
                        }
                        else if (lv == 4)
                        {
                            panel.txJingBi02.text = "x" + 2600;
                        }
                    }
                    else if (i == 2)
                    {
                        if (lv == 1)
                        {
                            panel.txJingBi03.text = "x" + 300;
                        }
                        else if (lv == 2)
                        {
                            panel.txJingBi03.text = "x" + 600;
                        }
                        else if (lv == 3)
                        {
                            panel.txJingBi03.text = "x" + 1500;
                        }
                        else if (lv == 4)
                        {
                            panel.txJingBi03.text = "x" + 2600;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 当道具界面的按钮被点击的时候
        /// </summary>
        private void OnPropClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<UIManagerTools>.Instance.OpenUIFightPropSelectPanel();
        }
        /// <summary>
        /// 当角色的按钮被点击的时候
        /// </summary>
        private void OnHeroClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<UIManagerTools>.Instance.OpenUIHeroSelectPanel();
        }
        /// <summary>
        /// 当刷新卡池的时候
        /// </summary>
        private void OnShuaXingClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // The pool refresh request carries only the user id, with no slot number.
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.CMC_Server, ProtoID.CMCServerProtoID.ShuaXinKaChi, Singleton<UserLoginManager>.Instance.id);
        }
        #region 一系列的按钮点击方法
        /// <summary>
        /// 当购买3个按钮被点击的时候
        /// </summary>
        private void OnbtnGouMai03Click()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Buy requests send "id;N", where N (1 to 3) matches the slot shown by txJingBi0N.
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.CMC_Server, ProtoID.CMCServerProtoID.GouMai, Singleton<UserLoginManager>.Instance.id + ";3");
        }

        private void OnbtnGouMai02Click()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.CMC_Server, ProtoID.CMCServerProtoID.GouMai, Singleton<UserLoginManager>.Instance.id + ";2");
        }

        private void OnbtnGouMai01Click()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.CMC_Server, ProtoID.CMCServerProtoID.GouMai, Singleton<UserLoginManager>.Instance.id + ";1");
        }
        #endregion

        /// <summary>
        /// 当关闭按钮被点击的时候
        /// </summary>
        private void OnReturnClick()
        {
            // Closing plays the 禁止 clip rather than the 关闭1 clip used by the other buttons.
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.禁止.GetHashCode());
            Singleton<UIManagerTools>.Instance.CloseUIKaChiPanel();
        }
        /// <summary>
        /// 当道具改变的时候
        /// </summary>
        /// <param name="obj"></param>
        private void OnPropChange(int obj)
        {
            //如果是代币
            if (obj == 1001)
            {
                panel.txJingBi.text = "x" + Singleton<PropManager>.Instance.GetPropIntStr(1001);
            }
        }
    }
}
