/*
 * Handles the notice panel: if GongGaoManager.isRead is false, the return button sends "<user
 * id>;<gongGaoId>" to the login server, then closes the panel.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class UIGongGaoPanelWindow : Window
  {
    private UIGongGaoPanel panel;

    public override void OnClose()
    {
    }

    public override void OnAwake(object parms)
    {
      base.OnAwake(parms);
      panel = MyGameObj.GetComponent<UIGongGaoPanel>();
      AddButtonClickListener(panel.btnReturn, BtnReturnClick);
    }
    private void BtnReturnClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.禁止.GetHashCode());
      // The panel closes whether or not the read message is sent.
      if (!Singleton<GongGaoManager>.Instance.isRead)
      {
        Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin,ProtoID.UserLoginProtoID.ReadGongGao,
          Singleton<UserLoginManager>.Instance.id.ToString() + ";" + Singleton<GongGaoManager>.Instance.gongGaoId.ToString());
      }
      Singleton<UIManagerTools>.Instance.CloseUIGongGaoPanel();
    }
  }
}
