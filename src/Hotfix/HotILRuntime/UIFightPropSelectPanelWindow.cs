/*
 * Lets the player pick a fight prop. OnAwake builds the list under tfScrol, and each
 * AcPropSelectNow shows the prop's name, with 未拥有 added when it is not owned, and its description.
 * Confirming calls FightPropManager.OnYesClick and closes this panel. At guide step 5 a hint
 * appears, and AcNextClick moves the guide to 6 and closes it.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class UIFightPropSelectPanelWindow : Window
  {
    private UIFightPropSelectPanel panel;

    public override void OnClose()
    {
      Singleton<FightPropManager>.Instance.AcPropSelectNow -= AcPropSelectNow;
      Singleton<FightPropManager>.Instance.DisposeLoadUi();

      Singleton<NewPlayerManager>.Instance.AcNextClick -= AcNextClick;
    }

    public override void OnAwake(object parms)
    {
      base.OnAwake(parms);
      panel = MyGameObj.GetComponent<UIFightPropSelectPanel>();
      AddButtonClickListener(panel.btnYes, OnYesClick);
      Singleton<FightPropManager>.Instance.AcPropSelectNow += AcPropSelectNow;
      //初始化显示
      Singleton<FightPropManager>.Instance.InitShow(panel.tfScrol);
      Singleton<FightPropManager>.Instance.LoadProp();

      Singleton<NewPlayerManager>.Instance.AcNextClick += AcNextClick;

      //开启新手指导
      if (Singleton<NewPlayerManager>.Instance.isNewPlayer)
      {
        // The hint appears only when the guide is at step 5; AcNextClick ignores every other step
        // too.
        if (Singleton<NewPlayerManager>.Instance.curLv == 5)
        {
          Singleton<NewPlayerManager>.Instance.SetFang(panel.newObj05, "小狐仙：" + "可以选择一个道具" +
          "（未拥有的不可选，灰色的）加入战斗，未拥有的道具通过卡池（首页界面里）兑换。(3s后可以点击下一步)"
          );
          Singleton<NewPlayerManager>.Instance.ActiveNext(3f);
        }
      }
    }

    private void AcNextClick()
    {
      if(Singleton<NewPlayerManager>.Instance.curLv == 5)
      {
        Singleton<NewPlayerManager>.Instance.curLv += 1;
        Singleton<NewPlayerManager>.Instance.Close();
      }
    }

    private void OnYesClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<FightPropManager>.Instance.OnYesClick();
      //关闭当前
      Singleton<UIManagerTools>.Instance.CloseUIFightPropSelectPanel();
    }

    private void AcPropSelectNow(int id)
    {
      // A null entry from FightPropDataManager leaves both labels unchanged.
      FightPropData data = Singleton<FightPropDataManager>.Instance.GetData(id);
      if (data != null)
      {
        if (Singleton<FightPropManager>.Instance.IsHave(id))
        {
          panel.txName.text = data.Name;
        }
        else
        {
          panel.txName.text = data.Name + "(未拥有)";
        }

        // Each '@' in Dis becomes a line break, so "x@y@z" shows three lines and text with no '@'
        // is shown unchanged.
        string[] strDis =  data.Dis.Split('@');
        string des = "";
        for (int i = 0; i < strDis.Length; i++)
        {
          if(i == 0)
          {
            des += strDis[i];
          }
          else
          {
            des += "\n"+strDis[i];
          }
        }

        panel.txDis.text = des;
      }
    }
  }
}
