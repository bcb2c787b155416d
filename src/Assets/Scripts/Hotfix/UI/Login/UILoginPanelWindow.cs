/*
 * Login screen. It checks the entered credentials, sends login or registration requests through
 * NetMsgCenter, and turns the replies into UI changes. There are three registration paths
 * (one-click, custom account and phone number); they share the IsCanRegister cooldown check and
 * differ only in the leading type number of the "type;payload" string. A registration reply fills
 * the inputs, stores them locally and chains straight into BtnLoginClick. A successful login reply
 * stores the credentials, opens the loading screen and closes this window. The privacy toggle
 * gates both login paths, and its state is kept under common-string key 1002.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.Events;

namespace HotILRuntime
{
    /// <summary>
    /// 登录界面
    /// </summary>
    public class UILoginPanelWindow : Window
    {
        /// <summary>
        /// Cached panel component, assigned in OnAwake before any listener can fire.
        /// </summary>
        private UILoginPanel panel;
        /// <summary>
        /// 当被销毁之前
        /// </summary>
        public override void OnClose()
        {
            // Two AcLoginReturn overloads exist: the string one serves the Tap event and the bool
            // one serves UserLoginManager. Each += and -= picks its overload from the event's
            // delegate type.
            Singleton<TaptapManager>.Instance.AcLoginReturn -= AcLoginReturn;
            Singleton<UserLoginManager>.Instance.AcLoginReturn -= AcLoginReturn;
            Singleton<UserLoginManager>.Instance.AcZhuCeReturn -= AcZhuCeReturn;
        }
        /// <summary>
        /// 当被加载的时候
        /// </summary>
        /// <param name="parms"></param>
        public override void OnAwake(object parms)
        {
            base.OnAwake(parms);
            panel = this.MyGameObj.GetComponent<UILoginPanel>();
            //为按钮添加点击事件
            base.AddButtonClickListener(panel.btnLogin, BtnLoginClick);
            base.AddButtonClickListener(panel.btnZhuCeYiJian, BtnRegisterClick);
            //读隐私
            base.AddButtonClickListener(panel.btnQiTaZhuCe, BtnQiTaZhuCeClick);
            // The toggle listener is added before isOn is set below. When that assignment changes
            // the toggle's state, ToggleChange writes back to key 1002 the same value that was
            // just read from it.
            base.AddToggleChangeListener(panel.togYingSi, ToggleChange);

            base.AddButtonClickListener(panel.btnPhone, BtnPhoneClick);
            base.AddButtonClickListener(panel.btnZiDingYi, BtnZiDingYiClick);
            base.AddButtonClickListener(panel.btnGuanBiobj2, BtnGuanBiObj2Click);
            base.AddButtonClickListener(panel.btnYinSi, BtnYinSiClick);

            base.AddButtonClickListener(panel.btnTap, OnTapClick);
            //添加Tap下的一系列的回调
            Singleton<TaptapManager>.Instance.AcLoginReturn += AcLoginReturn;
            //赋予账户和密码
            Singleton<UserLoginManager>.Instance.AcLoginReturn += AcLoginReturn;
            Singleton<UserLoginManager>.Instance.AcZhuCeReturn += AcZhuCeReturn;
            // Saved credentials prefill the login inputs only when local user data exists;
            // otherwise the inputs keep their scene defaults.
            UserSettingData data1 = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            if (data1 != null)
            {
                panel.inputAc.text = data1.Account;
                panel.inputPs.text = data1.Password;
            }
            //读取隐私的值
            if (IsReadYinSi())
            {
                panel.togYingSi.isOn = true;
            }
            else
            {
                panel.togYingSi.isOn = false;
            }
            //播放音效
            Singleton<AudioManager>.Instance.PlayBgm(AudioManager.Music.登录.GetHashCode());
        }
        /// <summary>
        /// 当Tap登录成功的时候
        /// </summary>
        /// <param name="obj"></param>
        private void AcLoginReturn(string obj)
        {
            //向服务器发送信
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.TapLogin, obj);
        }
        /// <summary>
        /// 当TAp登录按钮被用户点击的时候
        /// </summary>
        private void OnTapClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Same privacy gate as BtnLoginClick; nothing is sent to Tap while the toggle is off.
            if (!panel.togYingSi.isOn)
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog("请先同意隐私协议,勾选《隐私协议》前面的选框。", 1);
                return;
            }
            //发送登录的请求
            panel.tapLoginMono.OnTapLoginButtonClick();
            //允许接受网络通讯
            Singleton<TaptapManager>.Instance.isCanRun = true;
            //开启
            Singleton<TaptapManager>.Instance.StartRun();
        }
        /// <summary>
        /// 当隐私协议读取按钮被点击的时候
        /// </summary>
        private void BtnYinSiClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            //将网址地址传进去,打开隐私协议的网页
            Application.OpenURL(@"https://privacy.example/posts/studio-privacy-agreement");
        }
        /// <summary>
        /// 当关闭obj2当点击的时候
        /// </summary>
        private void BtnGuanBiObj2Click()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Hides objUi2, the second input panel that BtnQiTaZhuCeClick shows.
            panel.objUi2.SetActive(false);
        }
        /// <summary>
        /// 当注册的自定义注册的时候
        /// </summary>
        private void BtnZiDingYiClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Custom registration accepts accounts of 6 to 11 characters (a length of 12 or more
            // is rejected) and passwords of 4 to 11. For example, "abc12" (5 characters) fails the
            // account rule and "abcdef" passes. Neither field may contain characters that
            // IsHaveTeShuString flags. Each failure shows a reminder and stops before anything is
            // sent.
            if (IsCanRegister())
            {
                string ac = panel.inputAc2.text;
                string pd = panel.inputPs2.text;
                if (ac == "")
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("账户空的数据。", 1);
                    return;
                }
                if (pd == "")
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("密码空的数据。", 1);
                    return;
                }
                if (ac.Length < 6 || ac.Length >= 12)
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("账号的长度只能是6到11。", 2);
                    return;
                }
                if (pd.Length < 4 || pd.Length >= 12)
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("密码的长度只能是4到11。", 2);
                    return;
                }
                if (Singleton<TxTools>.Instance.IsHaveTeShuString(ac))
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("账号无法带有特殊符号。", 2);
                    return;
                }
                if (Singleton<TxTools>.Instance.IsHaveTeShuString(pd))
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("密码无法带有特殊符号。", 2);
                    return;
                }
                // Type 3 payload, for example "3;abcdef/1234"; the reply arrives in AcZhuCeReturn.
                Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.ZhuCe, 3 + ";" + ac + "/" + pd);
            }
        }
        /// <summary>
        /// 当手机账户注册被点击的时候
        /// </summary>
        private void BtnPhoneClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            if (IsCanRegister())
            {
                string ac = panel.inputAc2.text;
                string pd = panel.inputPs2.text;
                if (ac == "")
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("账户空的数据。", 1);
                    return;
                }
                if (pd == "")
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("密码空的数据。", 1);
                    return;
                }
                // The phone path replaces the account length rule with IsChineseMobilePhoneNumber
                // and checks only the password for special characters.
                if (!Singleton<TxTools>.Instance.IsChineseMobilePhoneNumber(ac))
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("账号不是电话号，请输入电话号。", 2);
                    return;
                }
                if (pd.Length < 4 || pd.Length >= 12)
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("密码的长度只能是4到11。", 2);
                    return;
                }
                if (Singleton<TxTools>.Instance.IsHaveTeShuString(pd))
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("无法带有特殊符号。", 2);
                    return;
                }
                // Type 2 payload, for example "2;<phone>/<password>", in the same
                // "type;account/password" layout as custom registration.
                Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.ZhuCe, 2 + ";" + ac + "/" + pd);
            }
        }
        /// <summary>
        /// 当隐私的开关被点击的时候
        /// </summary>
        /// <param name="arg0"></param>
        private void ToggleChange(bool arg0)
        {
            // Key 1002 holds "1" or "0" and is read back by IsReadYinSi on the next awake.
            if (arg0)
            {
                Singleton<UserLocalSettingManager>.Instance.WriteNewComStr(1002, "1");
            }
            else
            {
                Singleton<UserLocalSettingManager>.Instance.WriteNewComStr(1002, "0");
            }
        }
        /// <summary>
        /// Returns false when there is no local user data, when the common-string dictionary is
        /// empty, when key 1002 is missing, or when its value is "0". Any other stored value counts
        /// as accepted.
        /// </summary>
        public bool IsReadYinSi()
        {
            if (Singleton<UserLocalSettingManager>.Instance.GetUserData() == null)
            {
                return false;
            }
            Dictionary<int, string> dir = Singleton<UserLocalSettingManager>.Instance.GetComStrDic();
            if (!(dir.Count > 0))
            {
                return false;
            }
            if (!dir.ContainsKey(1002))
            {
                return false;
            }
            if (dir[1002] == "0")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 当注册返还数据的时候
        /// </summary>
        /// <param name="obj"></param>
        private void AcZhuCeReturn(string obj)
        {
            //账户+密码+biaoji
            string[] strs = obj.Split('/');
            // The reply is expected as "account/password/tag"; any other number of parts is
            // dropped without a message or a login.
            if (strs.Length != 3)
            {
                return;
            }
            string ac = strs[0];
            string pd = strs[1];
            string tag = strs[2];
            panel.inputAc.text = ac;
            panel.inputPs.text = pd;

            // The new credentials are saved locally and the tag is handed to UserLoginManager
            // before the chained login is sent.
            UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            if (data != null)
            {
                data.Account = panel.inputAc.text;
                data.Password = panel.inputPs.text;
                Singleton<UserLocalSettingManager>.Instance.SetUserData(data);
            }
            Singleton<UserLoginManager>.Instance.SetBiaoJiId(tag);
            //开启登录按钮的点击事件
            BtnLoginClick();

        }
        /// <summary>
        /// 当登录成功的时候
        /// </summary>
        /// <param name="obj"></param>
        private void AcLoginReturn(bool obj)
        {
            // A false reply changes nothing here; the window stays open with its inputs as they
            // were.
            if (obj)
            {
                UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
                if (data != null)
                {
                    data.Account = panel.inputAc.text;
                    data.Password = panel.inputPs.text;
                    Singleton<UserLocalSettingManager>.Instance.SetUserData(data);
                }
                //开启加载界面,游戏场景
                Singleton<UIShowLoadingManager>.Instance.Open(UIPanelId.UIPanel);
                Singleton<UIManagerTools>.Instance.CloseUILoginPanel();
            }

        }
        /// <summary>
        /// 当其他注册的时候
        /// </summary>
        private void BtnQiTaZhuCeClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Shows objUi2, which holds the inputAc2/inputPs2 fields used by the custom and phone
            // registration paths.
            panel.objUi2.SetActive(true);
        }
        /// <summary>
        /// 当注册的按钮被点击的时候
        /// </summary>
        private void BtnRegisterClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            if (IsCanRegister())
            {
                // One-click registration sends "1;0" with no credentials; the account and password
                // come back through AcZhuCeReturn.
                Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.ZhuCe, 1 + ";" + 0);
            }
        }
        /// <summary>
        /// 判断是否能自定义注册
        /// </summary>
        /// <returns></returns>
        private bool IsCanRegister()
        {
            // Registration is allowed when there is no local user data, when ServerStr is "0" or
            // "0;0", or when key 1001 is absent. Otherwise TimeTools compares the time stored
            // under key 1001 with now. A result of 0 or of 180 and above allows registration;
            // anything in between shows the remaining 180 - js and returns false. For example, js
            // = 45 shows 135 and blocks the request.
            UserSettingData data = Singleton<UserLocalSettingManager>.Instance.GetUserData();
            if (data == null)
            {
                return true;
            }
            if (data.ServerStr == "0" || data.ServerStr == "0;0")
            {
                return true;
            }
            Dictionary<int, string> dir = Singleton<UserLocalSettingManager>.Instance.GetComStrDic();
            if (dir.ContainsKey(1001))
            {
                string oldTime = dir[1001];
                int js = Singleton<TimeTools>.Instance.GetTimeOldForTimeNewNow(oldTime);
                if (js == 0)
                {
                    return true;
                }
                else if (js >= 180)
                {
                    return true;
                }
                else
                {
                    MonoSingleton<RemindMsgManager>.Instance.DebugLog("剩余刷新的注册时间：" + (180 - js), 2);
                }
            }
            else
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 当登录按钮被点击的时候
        /// </summary>
        private void BtnLoginClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            // Without the privacy toggle no login request is sent, including the one chained from
            // a registration reply.
            if (!panel.togYingSi.isOn)
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog("请先同意隐私协议，点击隐私协议的复选框，如果您想更清楚的了解隐私协议，请点击隐私协议读取隐私协议内容。", 3);
                return;
            }
            string ac = panel.inputAc.text;
            string ps = panel.inputPs.text;
            // The account is compared with "" and the password with IsNullOrEmpty; either empty
            // field stops the login.
            if (ac == "" || string.IsNullOrEmpty(ps))
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog("无法输入空数据。", 1); return;
            }
            if (Singleton<TxTools>.Instance.IsHaveTeShuString(ac) || Singleton<TxTools>.Instance.IsHaveTeShuString(ps))
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog("请不要输入特殊符号。", 1); return;
            }
            // The login payload is "account;password", for example "abcdef;1234".
            string str = ac + ";" + ps;
            Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.Login, str);
        }
    }
}
