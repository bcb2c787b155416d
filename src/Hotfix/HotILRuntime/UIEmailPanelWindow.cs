/*
 * Shows the mail list and the selected mail. OnAwake gives the panel's tfTiao and tfDaoJu
 * transforms to EmailManager, subscribes to its click and data-update events, then loads the list.
 * Clicking an entry parses its '#'-separated record into the text fields, the attachment and a
 * remaining-time label. Claiming sends the current mail id to the CMC server. OnClose detaches
 * both events and disposes EmailManager's objects.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class UIEmailPanelWindow : Window
  {
    private UIEmailPanel panel;

    public override void OnClose()
    {
      Singleton<EmailManager>.Instance.AcOnEmailTiaoClick -= AcOnEmailTiaoClick;
      Singleton<EmailManager>.Instance.AcOnEmailDataUp -= AcOnEmailDataUp;
      Singleton<EmailManager>.Instance.Dispose();
    }

    public override void OnAwake(object parms)
    {
      base.OnAwake(parms);
      panel = MyGameObj.GetComponent<UIEmailPanel>();
      AddButtonClickListener(panel.btnLingQu, BtnLingQuClick);
      AddButtonClickListener(panel.btnLiKai, BtnLiKaiClick);
      Singleton<EmailManager>.Instance.InitUI(panel.tfTiao, panel.tfDaoJu);
      Singleton<EmailManager>.Instance.AcOnEmailTiaoClick += AcOnEmailTiaoClick;
      Singleton<EmailManager>.Instance.AcOnEmailDataUp += AcOnEmailDataUp;
      // Runs after both subscriptions, so clicks on the entries it builds reach
      // AcOnEmailTiaoClick.
      LoadTiao();
    }

    private void BtnLiKaiClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.禁止.GetHashCode());
      Singleton<UIManagerTools>.Instance.CloseUIEmailPanel();
    }

    private void AcOnEmailDataUp()
    {
      Singleton<EmailManager>.Instance.LoadTiao();
    }

    /// <summary>
    /// Sends "&lt;user id&gt;;&lt;curId&gt;", for example "42;7", then clears the attachment
    /// objects and hides obj2 without waiting for a reply.
    /// </summary>
    private void BtnLingQuClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      //领取当前邮箱中的东西
      Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.CMC_Server, ProtoID.CMCServerProtoID.EmailGetFjReq,
        Singleton<UserLoginManager>.Instance.id.ToString() + ";" + Singleton<EmailManager>.Instance.curId.ToString());
      Singleton<EmailManager>.Instance.DisposeObjFj();
      panel.obj2.SetActive(false);
    }

    private void AcOnEmailTiaoClick(int obj)
    {
      // An empty string, or a record that does not have exactly 7 fields, is ignored and the
      // previous detail view stays as it was. The fields are id, m_biaoti, m_faJian, m_neiRong,
      // m_fuJian, m_days and m_createTime.
      string str = Singleton<EmailManager>.Instance.GetEmailContent(obj);
      if (str != "")
      {
        string[] strs = str.Split('#');
        if (strs.Length == 7)
        {
          panel.obj2.SetActive(true);
          // Fields 0 and 5 must be integers, because int.Parse throws a FormatException otherwise.
          int m_id = int.Parse(strs[0]);
          string m_biaoti = strs[1];
          string m_faJian = strs[2];
          string m_neiRong = strs[3];
          string m_fuJian = strs[4];
          int m_days = int.Parse(strs[5]);
          string m_createTime = strs[6];
          panel.txBiaoTi.text = m_biaoti;
          panel.txFaJianRen.text = "发件人：" + m_faJian;

          // A body of "0" means no text. Otherwise each '@' becomes a line break, so "a@b" shows
          // two lines.
          if (m_neiRong == "0")
          {
            panel.txNeiRong.text = "";
          }
          else
          {
            string[] neiRongS = m_neiRong.Split('@');
            for (int i = 0; i < neiRongS.Length; i++)
            {
              if (i == 0)
              {
                panel.txNeiRong.text = neiRongS[i];
              }
              else
              {
                panel.txNeiRong.text += "\n" + neiRongS[i];
              }
            }
          }


          // An attachment of "0" means none; any other value is passed to EmailManager.LoadFuJian.
          if (m_fuJian != "0")
          {
            Singleton<EmailManager>.Instance.LoadFuJian(m_fuJian);
          }
          //过期时间
          //当前取来的时间
          int isGuoShi = Singleton<TimeTools>.Instance.GetTimeOldForTimeNewNow(m_createTime);
          // isGuoShi is compared against a lifetime in seconds, so it is treated as seconds since
          // m_createTime; a result of 0 shows the date-error text.
          if (isGuoShi != 0)
          {
            // The lifetime in seconds; for example, 3 days gives 259200.
            int days = m_days * 24 * 60 * 60;
            // If the elapsed seconds are more than the lifetime, the date-error text is shown
            // instead of a remaining time.
            if (days >= isGuoShi)
            {
              //值是计算了天数的,其他值没有计算
              int cha = days - isGuoShi;

              int day = 0;
              int xiaoshi = 0;
              int fenzhong = 0;
              // Splits the remaining seconds into days, hours and minutes. For example, 90061 s
              // becomes 1 day, 1 hour and 1 minute, and the leftover 1 s is dropped.
              while (cha >= 24 * 60 * 60)
              {
                cha = cha - 24 * 60 * 60;
                day += 1;
              }
              while (cha >= 60 * 60)
              {
                cha = cha - 60 * 60;
                xiaoshi += 1;
              }
              while (cha >= 60)
              {
                cha = cha - 60;
                fenzhong += 1;
              }

              // Leading zero units are left out: with 0 days only hours and minutes are shown, and
              // under 60 s shows the less-than-a-minute text.
              if (day != 0)
              {
                panel.txTime.text = "剩余时间：" + day.ToString() + "天" + xiaoshi.ToString() + "小时" + fenzhong.ToString() + "分钟";
              }
              else
              {
                if (xiaoshi != 0)
                {
                  panel.txTime.text = "剩余时间：" + xiaoshi.ToString() + "小时" + fenzhong.ToString() + "分钟";
                }
                else
                {
                  if (fenzhong != 0)
                  {
                    panel.txTime.text = "剩余时间：" + fenzhong.ToString() + "分钟";
                  }
                  else
                  {
                    panel.txTime.text = "剩余时间：不足一分钟";
                  }
                }
              }



            }
            else
            {
              //日期异常
              panel.txTime.text = "日期异常。";
            }
          }
          else
          {
            //日期异常
            panel.txTime.text = "日期异常。";
          }

        }
      }
    }

    public void LoadTiao()
    {
      Singleton<EmailManager>.Instance.LoadTiao();
    }


  }
}
