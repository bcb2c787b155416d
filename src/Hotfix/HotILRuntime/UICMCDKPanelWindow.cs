/*
 * Controls the CDK panel: OnAwake gets the UICMCDKPanel component from MyGameObj and wires its
 * four buttons. Each handler plays a button sound first. The exchange button sends the user id and
 * the input text to the CMC server, and the other buttons clear the input, paste text from
 * TxTools, or close the panel.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class UICMCDKPanelWindow : Window
  {
    private UICMCDKPanel panel;

    public override void OnClose()
    {
    }

    public override void OnAwake(object parms)
    {
      base.OnAwake(parms);
      panel = MyGameObj.GetComponent<UICMCDKPanel>();
      AddButtonClickListener(panel.btnClear, BtnClearClick);
      AddButtonClickListener(panel.btnZhanTie, BtnZhanTieClick);
      AddButtonClickListener(panel.btnDuiHuan, BtnDuiHuanClick);
      AddButtonClickListener(panel.btnReturn, BtnReturnClick);
    }

    private void BtnReturnClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.禁止.GetHashCode());
      Singleton<UIManagerTools>.Instance.CloseUICMCDKPanel();
    }

    private void BtnDuiHuanClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      // Empty input sends nothing, but the click sound has already played.
      if (panel.inputTx.text == "")
      {
        return;
      }
      // The payload is "<user id>;<input text>", so id 42 with text ABC gives "42;ABC".
      string send = Singleton<UserLoginManager>.Instance.id.ToString() + ";" + panel.inputTx.text;
      Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.CMC_Server, ProtoID.CMCServerProtoID.CDKDuiHuan,send);
    }

    private void BtnZhanTieClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      panel.inputTx.text = Singleton<TxTools>.Instance.GetCopyMsg();
    }

    private void BtnClearClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      panel.inputTx.text = "";
    }
  }
}
