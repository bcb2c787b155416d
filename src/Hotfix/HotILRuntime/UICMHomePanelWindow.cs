/*
 * Drives the home panel. OnAwake wires the buttons and subscribes to events on FightManager,
 * RankManager and NewPlayerManager, and OnClose removes those same handlers so the singletons stop
 * calling into this window. Matchmaking goes from the fight button's request through
 * AcOnCanStartFight and the AcZBTime ticks to AcOnZBSuccess, which either opens the fight panels
 * or restores the home view. The rank view keeps its season sprite in spImg and pathImg.
 * New-player guidance moves NewPlayerManager.curLv forward across several handlers here.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class UICMHomePanelWindow : Window
  {
    /// <summary>
    /// Assigned in OnAwake before any button listener or event handler is attached, so every
    /// handler can read it.
    /// </summary>
    private UICMHomePanel panel;
    /// <summary>
    /// Animation step for the dots after the matching text; AcZBTime counts it up from 1 to 4 and
    /// resets it to 0.
    /// </summary>
    private int addT = 0;
    /// <summary>
    /// The season sprite shown in imgSaiJi; it is null when nothing is loaded or after the sprite
    /// has been recycled.
    /// </summary>
    private Sprite spImg;
    /// <summary>
    /// The asset path spImg was loaded from, passed back to SpriteManager.RecycleSprite when the
    /// sprite is released.
    /// </summary>
    private string pathImg;

    /// <summary>
    /// Each event subscription made in OnAwake needs a matching removal here; a handler left
    /// attached would still be called after the window closes.
    /// </summary>
    public override void OnClose()
    {
      //移除匹配时间统计
      Singleton<FightManager>.Instance.AcZBTime -= AcZBTime;
      //是否已匹配
      Singleton<FightManager>.Instance.AcOnZBSuccess -= AcOnZBSuccess;
      //匹配成功隐藏自己的匹配ui
      Singleton<FightManager>.Instance.AcOnCanStartFight -= AcOnCanStartFight;
      //排行数据
      Singleton<RankManager>.Instance.AcOnDataChange -= AcOnDataChange;
      Singleton<NewPlayerManager>.Instance.AcOn3sEnd -= AcOn3sEnd;
      Singleton<NewPlayerManager>.Instance.AcNextClick -= AcNextClick;
    }

    public override void OnAwake(object parms)
    {
      base.OnAwake(parms);
      panel = MyGameObj.GetComponent<UICMHomePanel>();
      AddButtonClickListener(panel.btnStartFight, OnBtnFightClick);
      AddButtonClickListener(panel.btnSet, OnSetClick);
      AddButtonClickListener(panel.btnQuit, OnQuitClick);
      AddButtonClickListener(panel.btnPaiWei, OnPaiWeiClick);
      AddButtonClickListener(panel.btnKaChi, OnBtnKaChiClick);
      AddButtonClickListener(panel.btnJiaQun, OnJiaQunClick);
      AddButtonClickListener(panel.btnPingCe, OnPingCeClick);
      AddButtonClickListener(panel.btnGaiMing, OnGaiMingClick);
      AddButtonClickListener(panel.btnGuanBi04, OnGuanBi04Click);
      AddButtonClickListener(panel.btnQueRen04, OnQueRen04Click);
      AddButtonClickListener(panel.btnCDK, OnCDKClick);
      AddButtonClickListener(panel.btnEmail, OnEmailClick);
      //添加匹配时间统计
      Singleton<FightManager>.Instance.AcZBTime += AcZBTime;
      //是否已匹配
      Singleton<FightManager>.Instance.AcOnZBSuccess += AcOnZBSuccess;
      //匹配成功隐藏自己的匹配ui
      Singleton<FightManager>.Instance.AcOnCanStartFight += AcOnCanStartFight;
      // The enum's GetHashCode is used as its id; for an int-backed enum this equals the member's
      // numeric value.
      Singleton<AudioManager>.Instance.PlayBgm(AudioManager.Music.insect1.GetHashCode());

      AddButtonClickListener(panel.btnShuaXing, OnShuaXingClick);
      AddButtonClickListener(panel.btnQuitRank, OnQuitRankClick);

      //排行数据
      Singleton<RankManager>.Instance.AcOnDataChange += AcOnDataChange;
      // Clears the fight flag on entering home; UIFightPanelWindow.AcSelectPropYesClick returns
      // early while it is true, so a stale true would block the next fight setup.
      Singleton<FightManager>.Instance.isFighting = false;

      // Turns objDiaoLuo back on, because UIFightPanelWindow.OnAwake deactivates it when the fight
      // panel opens.
      MonoSingleton<GameStartManager>.Instance.objDiaoLuo.SetActive(true);

      Singleton<NewPlayerManager>.Instance.AcOn3sEnd += AcOn3sEnd;
      Singleton<NewPlayerManager>.Instance.AcNextClick += AcNextClick;

      //开启新手指导
      if (Singleton<NewPlayerManager>.Instance.isNewPlayer)
      {
        // Guide step 1 shows the first hint on newObj01 and calls ActiveNext(3f); the hint text
        // says the next step becomes clickable after 3 s.
        if (Singleton<NewPlayerManager>.Instance.curLv == 1)
        {
          Singleton<NewPlayerManager>.Instance.SetFang(panel.newObj01, "小狐仙：" + "当前区域掉落的道具，如果图像一致会被消除，" +
            "同时增加积分1，每日最高可以增加7200分。(3s后可以点击下一步)");
          Singleton<NewPlayerManager>.Instance.ActiveNext(3f);
        }
      }

    }

    #region  昵称修改
    
    /// <summary>
    /// Checks the nickname in order: not empty, at most 8 characters, then TxTools.IsHaveFeiFaStr.
    /// The first check that fails shows a reminder and returns without sending. A valid name is
    /// sent to the login server as "&lt;user id&gt;@&lt;nickname&gt;".
    /// </summary>
    private void OnQueRen04Click()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      string nickName = panel.inputName.text;
      if (nickName == "")
      {
        //提示
        MonoSingleton<RemindMsgManager>.Instance.DebugLog("请输入正确的昵称，不能为空。", 1);
        return;
      }
      // Length counts UTF-16 code units, so an 8-character name such as "abcdefgh" passes and a
      // 9-character name is rejected.
      if (nickName.Length > 8)
      {
        //提示
        MonoSingleton<RemindMsgManager>.Instance.DebugLog("请输入昵称的长度不能超过8位。", 1);
        return;
      }
      if (Singleton<TxTools>.Instance.IsHaveFeiFaStr(nickName))
      {
        MonoSingleton<RemindMsgManager>.Instance.DebugLog("请输入昵称不能携带特殊符号", 1);
        return;
      }
      //发送改变昵称
      Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.UserLogin, ProtoID.UserLoginProtoID.RenameReq, Singleton<UserLoginManager>.Instance.id.ToString()
        + "@" + nickName);
    }

    private void OnGuanBi04Click()
    {

      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.禁止.GetHashCode());

      panel.obj4.SetActive(false);
    }

    /// <summary>
    /// OnGaiMingClick shows obj4 and OnGuanBi04Click hides it; OnQueRen04Click leaves obj4 open
    /// whether or not it sends the request.
    /// </summary>
    private void OnGaiMingClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      panel.obj4.SetActive(true);
    }

    #endregion


    #region  加入攀登者,评测问卷  
    /// <summary>
    /// After the click sound, these two handlers only call the panel's own PingCe and JiaQun
    /// methods.
    /// </summary>
    private void OnPingCeClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      panel.PingCe();
    }

    private void OnJiaQunClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      panel.JiaQun();
    }

    #endregion

    #region 新手引导
    /// <summary>
    /// Guide transition from step 1: curLv goes from 1 to 2, the second hint appears on newObj02,
    /// and curLv then becomes 3. Every other curLv value is ignored here.
    /// </summary>
    private void AcNextClick()
    {
      if (Singleton<NewPlayerManager>.Instance.curLv == 1)
      {
        Singleton<NewPlayerManager>.Instance.curLv += 1;
        if (Singleton<NewPlayerManager>.Instance.curLv == 2)
        {
          Singleton<NewPlayerManager>.Instance.
            SetFang(panel.newObj02, "小狐仙：" + "咿呀，让我们点这里开启一场战斗把。");
          Singleton<NewPlayerManager>.Instance.curLv += 1;
        }
      }
    }

    /// <summary>
    /// Does the same 1-to-3 transition as AcNextClick, whichever of the two fires first. If
    /// AcNextClick has already moved curLv to 3, this call takes the second branch: curLv becomes 4
    /// and the guide closes.
    /// </summary>
    private void AcOn3sEnd(int obj)
    {
      if(Singleton<NewPlayerManager>.Instance.curLv == 1)
      {
        Singleton<NewPlayerManager>.Instance.curLv += 1;
        if (Singleton<NewPlayerManager>.Instance.curLv == 2)
        {
          Singleton<NewPlayerManager>.Instance.
            SetFang(panel.newObj02, "小狐仙：" + "咿呀，让我们点这里开启一场战斗把。");
          Singleton<NewPlayerManager>.Instance.curLv += 1;
        }
      }
      else if(Singleton<NewPlayerManager>.Instance.curLv == 3)
      {
        //点击开始战斗
        Singleton<NewPlayerManager>.Instance.curLv += 1;
        Singleton<NewPlayerManager>.Instance.Close();
      }
    }

    #endregion

    #region 卡池

    /// <summary>
    /// The email, CDK and KaChi handlers only play the click sound and ask UIManagerTools to open
    /// their panel.
    /// </summary>
    private void OnEmailClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<UIManagerTools>.Instance.OpenUIEmailPanel();
    }

    private void OnCDKClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<UIManagerTools>.Instance.OpenUICMCDKPanel();
    }

    private void OnBtnKaChiClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<UIManagerTools>.Instance.OpenUIKaChiPanel();
    }
    #endregion

    #region 排位数据初始化
    /// <summary>
    /// Runs when RankManager data changes. It releases the current season sprite, rewrites the
    /// rank, name and score labels, reloads the rank list, then loads the sprite for the new score.
    /// The release must come before pathImg is reassigned, or the old sprite's path would be lost
    /// for recycling.
    /// </summary>
    private void AcOnDataChange()
    {
      if (spImg != null)
      {
        // Detaches the sprite from imgSaiJi and spImg before recycling it, so nothing still shows
        // a sprite that has been returned.
        Sprite _m_sp = spImg;
        panel.imgSaiJi.sprite = null;
        this.spImg = null;
        Singleton<SpriteManager>.Instance.RecycleSprite(_m_sp, pathImg, false);
      }

      // An lv above 0 is shown as a place, such as 第5名 for 5; 0 or a negative value shows 100名外.
      if (Singleton<RankManager>.Instance.lv > 0)
      {
        panel.txPaiMing.text =  "第" + Singleton<RankManager>.Instance.lv.ToString() + "名";
      }
      else
      {
        panel.txPaiMing.text = "100名外";
      }
      panel.txGaiMing.text = Singleton<FightManager>.Instance.fightName1;
      // For a score of 8000 the label reads "赛季积分：8000 (星辉3)".
      panel.txSaiJiJiFeng.text = "赛季积分：" + Singleton<RankManager>.Instance.number.ToString()+
        " ("+GetXingHui(Singleton<RankManager>.Instance.number)+")";
      Singleton<RankManager>.Instance.LoadRank();

      //星辉
      pathImg = GetStrPath(Singleton<RankManager>.Instance.number);
      spImg = Singleton<SpriteManager>.Instance.LoadSprite(pathImg);
      panel.imgSaiJi.sprite = spImg;
    }

    /// <summary>
    /// Leaves the rank view: disposes RankManager's list objects, releases the season sprite the
    /// same way AcOnDataChange does, and swaps obj3 back to obj1.
    /// </summary>
    private void OnQuitRankClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<RankManager>.Instance.DisposeObj();
      if (spImg != null)
      {
        Sprite _m_sp = spImg;
        panel.imgSaiJi.sprite = null;
        this.spImg = null;
        Singleton<SpriteManager>.Instance.RecycleSprite(_m_sp, pathImg, false);
      }
      panel.obj3.SetActive(false);
      panel.obj1.SetActive(true);
    }

    /// <summary>
    /// Only asks RankManager for new data; this handler rewrites no labels, and AcOnDataChange is
    /// the handler that does.
    /// </summary>
    private void OnShuaXingClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      //刷新数据
      Singleton<RankManager>.Instance.GetMsg();
    }

    /// <summary>
    /// Opens the rank view, builds the list under tfRankList, fills the labels the same way
    /// AcOnDataChange does, and loads the sprite for the current score.
    /// </summary>
    private void OnPaiWeiClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      panel.obj1.SetActive(false);
      panel.obj3.SetActive(true);
      //初始化排位显示
      Singleton<RankManager>.Instance.InitObj(panel.tfRankList);
      panel.txGaiMing.text = Singleton<FightManager>.Instance.fightName1;
      if (Singleton<RankManager>.Instance.lv > 0)
      {
        panel.txPaiMing.text = "第" + Singleton<RankManager>.Instance.lv.ToString() + "名";
      }
      else
      {
        panel.txPaiMing.text = "100名外";
      }
      panel.txSaiJiJiFeng.text = "赛季积分：" + Singleton<RankManager>.Instance.number.ToString()+ " ("+GetXingHui(Singleton<RankManager>.Instance.number)+")";
      Singleton<RankManager>.Instance.LoadRank();

      //星辉
      pathImg = GetStrPath(Singleton<RankManager>.Instance.number);
      spImg = Singleton<SpriteManager>.Instance.LoadSprite(pathImg);
      panel.imgSaiJi.sprite = spImg;
    }
    //返回路径
    private string GetStrPath(int num)
    {
      // Maps the score to a tier from 1 to 6: below 2500 is 1, 2500–7499 is 2, 7500–14999 is 3,
      // 15000–29999 is 4, 30000–49999 is 5, and 50000 or more is 6. Negative scores fall in tier
      // 1. For example, 16000 is tier 4 and gives xing04.png.
      string nameStr = "星辉1";
      int lv = 1;
      if(num < 2500)
      {
        lv = 1;
      }else if(num >= 2500 && num < 7500)
      {
        lv = 2;
      }
      else if (num >= 7500 && num < 15000)
      {
        lv = 3;
      }
      else if (num >= 15000 && num < 30000)
      {
        lv = 4;
      }
      else if (num >= 30000 && num < 50000)
      {
        lv = 5;
      }
      else if (num >= 50000)
      {
        lv = 6;
      }

      // lv is always between 1 and 6 here, so the method always returns one of the six xing0N.png
      // paths and never the initial 星辉1.
      switch (lv)
      {
        case 1:
          nameStr = "Assets/GameMain/TYCommon/Res/Img/comui01/xing01.png";
          break;
        case 2:
          nameStr = "Assets/GameMain/TYCommon/Res/Img/comui01/xing02.png";
          break;
        case 3:
          nameStr = "Assets/GameMain/TYCommon/Res/Img/comui01/xing03.png";
          break;
        case 4:
          nameStr = "Assets/GameMain/TYCommon/Res/Img/comui01/xing04.png";
          break;
        case 5:
          nameStr = "Assets/GameMain/TYCommon/Res/Img/comui01/xing05.png";
          break;
        case 6:
          nameStr = "Assets/GameMain/TYCommon/Res/Img/comui01/xing06.png";
          break;
      }
      return nameStr;
    }

    private string GetXingHui(int num)
    {
      // Uses the same score bands as GetStrPath but returns the label 星辉N, so 2500 gives 星辉2. Both
      // methods must keep matching bands or the label and the icon will disagree.
      string nameStr = "星辉1";
      int lv = 1;
      if (num < 2500)
      {
        lv = 1;
      }
      else if (num >= 2500 && num < 7500)
      {
        lv = 2;
      }
      else if (num >= 7500 && num < 15000)
      {
        lv = 3;
      }
      else if (num >= 15000 && num < 30000)
      {
        lv = 4;
      }
      else if (num >= 30000 && num < 50000)
      {
        lv = 5;
      }
      else if (num >= 50000)
      {
        lv = 6;
      }

      switch (lv)
      {
        case 1:
          nameStr = "星辉1";
          break;
        case 2:
          nameStr = "星辉2";
          break;
        case 3:
          nameStr = "星辉3";
          break;
        case 4:
          nameStr = "星辉4";
          break;
        case 5:
          nameStr = "星辉5";
          break;
        case 6:
          nameStr = "星辉6";
          break;
      }
      return nameStr;
    }

    #endregion


    #region 退出游戏设置
    private void OnQuitClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      // Application.Quit ends the built player and is ignored in the Unity editor.
      Application.Quit();
    }

    private void OnSetClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<UIManagerTools>.Instance.OpenUISettingPanel();
    }
    #endregion

    #region 开始匹配战斗
    /// <summary>
    /// Hides obj1, shows obj2 (the matching view) and calls SetInZB. For a new player it also moves
    /// curLv forward and closes the guide, which ends the hint left on newObj02.
    /// </summary>
    private void AcOnCanStartFight()
    {
      panel.obj1.SetActive(false);
      panel.obj2.SetActive(true);
      Singleton<FightManager>.Instance.SetInZB();
      if (Singleton<NewPlayerManager>.Instance.isNewPlayer)
      {
        Singleton<NewPlayerManager>.Instance.curLv += 1;
        Singleton<NewPlayerManager>.Instance.Close();
      }
    }

    /// <summary>
    /// On true it opens fight loading, sets the FightManager state, opens the fight and hero-select
    /// panels, then closes this panel. On false it shows obj1 again and hides obj2.
    /// </summary>
    private void AcOnZBSuccess(bool obj)
    {
      if (obj == true)
      {
        //打开loading
        Singleton<UIShowLoadingManager>.Instance.Open(UIPanelId.fightLoading);
        Singleton<FightManager>.Instance.SetState(2);
        Singleton<UIManagerTools>.Instance.OpenUIFightPanel();
        Singleton<UIManagerTools>.Instance.OpenUIHeroSelectPanel();
        Singleton<UIManagerTools>.Instance.CloseUICMHomePanel();
      }
      else
      {
        panel.obj1.SetActive(true);
        panel.obj2.SetActive(false);
      }

    }

    /// <summary>
    /// obj is shown as the match time. Each tick moves addT forward, adding none, one, two or three
    /// dots after 匹配中, and obj == 1 restarts the cycle. For example, ticks 1, 2, 3, 4, 5 show 0, 1,
    /// 2, 3, 0 dots.
    /// </summary>
    private void AcZBTime(int obj)
    {
      if (obj == 1)
      {
        addT = 0;
      }
      panel.txPiPeiTime.text = obj.ToString();
      addT += 1;
      if (addT == 1)
      {
        panel.txPiPei.text = "匹配中";
      }
      else if (addT == 2)
      {
        panel.txPiPei.text = "匹配中.";
      }
      else if (addT == 3)
      {
        panel.txPiPei.text = "匹配中..";
      }
      else if (addT == 4)
      {
        panel.txPiPei.text = "匹配中...";
        addT = 0;
      }
      else
      {
        // Any addT outside 1–4 resets the counter, so the next tick shows no dots.
        addT = 0;
      }
    }

    /// <summary>
    /// Only sends the user id to the fight server; the view itself is switched later in
    /// AcOnCanStartFight.
    /// </summary>
    private void OnBtnFightClick()
    {
      Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
      Singleton<NetMsgCenter>.Instance.SendMsg(ProtoID.Son_ID.FightServer, ProtoID.FightServerProtoID.RankFightTeamBig,
        Singleton<UserLoginManager>.Instance.id);
    }
    #endregion
  }
}
