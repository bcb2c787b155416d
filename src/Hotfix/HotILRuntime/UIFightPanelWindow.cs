/*
 * Runs the fight panel's stages. A chosen hero sets the prop-selection state and opens the prop
 * panel. A chosen prop sets the preparation state and starts FightZBMono on obj1. AcJieDuan4Start
 * and AcOnFightStart switch between obj1's FightZBMono and obj2's FightIngMono. OnClose detaches
 * all four events, disposes FightZBMono and the props, and clears isFighting.
 */
using UnityEngine;

namespace HotILRuntime
{
  public class UIFightPanelWindow : Window
  {
    private UIFightPanel panel;

    public override void OnClose()
    {
      Singleton<HeroManager>.Instance.AcHeroIdSelectYes -= AcHeroIdSelectYes;
      Singleton<FightPropManager>.Instance.AcSelectPropYesClick -= AcSelectPropYesClick;
      Singleton<FightManager>.Instance.AcOnFightStart -= AcOnFightStart;
      Singleton<FightManager>.Instance.AcJieDuan4Start -= AcJieDuan4Start;
      // GetComponent returns null when obj1 has no FightZBMono, so this null check and the ones
      // below skip the call.
      FightZBMono inFight = panel.obj1.GetComponent<FightZBMono>();
      if (inFight != null)
      {
        inFight.Dispose();
      }
      Singleton<FightPropManager>.Instance.DisposeProp();
      Singleton<FightManager>.Instance.isFighting = false;
    }

    public override void OnAwake(object parms)
    {
      base.OnAwake(parms);
      panel = MyGameObj.GetComponent<UIFightPanel>();
      Singleton<HeroManager>.Instance.AcHeroIdSelectYes += AcHeroIdSelectYes;
      Singleton<FightPropManager>.Instance.AcSelectPropYesClick += AcSelectPropYesClick;
      Singleton<FightManager>.Instance.AcOnFightStart += AcOnFightStart;
      Singleton<FightManager>.Instance.AcJieDuan4Start += AcJieDuan4Start;
      Singleton<AudioManager>.Instance.PlayBgm(AudioManager.Music.unknow.GetHashCode());

      //销毁碰撞体
      MonoSingleton<GameStartManager>.Instance.objDiaoLuo.SetActive(false);
    }

    private void AcJieDuan4Start()
    {
      panel.obj1.SetActive(true);
      panel.obj2.SetActive(false);
      FightZBMono inFight = panel.obj1.GetComponent<FightZBMono>();
      if (inFight != null)
      {
        inFight.AcJieDuan4Start();
      }
    }

    private void AcOnFightStart()
    {
      panel.obj1.SetActive(false);
      panel.obj2.SetActive(true);
      FightIngMono inFight = panel.obj2.GetComponent<FightIngMono>();
      if (inFight != null)
      {
        inFight.Init();
      }
    }

    private void AcSelectPropYesClick(int id)
    {
      // Stops a second prop confirmation from starting preparation again; the flag is set true
      // below and cleared in OnClose or on the home panel.
      if (Singleton<FightManager>.Instance.isFighting)
      {
        return;
      }
      // Falls back to prop 2001 when the chosen id is not owned, so an unowned 2005 starts with
      // 2001.
      int propID = 2001;
      if (Singleton<FightPropManager>.Instance.IsHave(id))
      {
        propID = id;
      }
      Singleton<FightManager>.Instance.SetState(FightType.StepType.战斗准备阶段.GetHashCode());
      Singleton<FightManager>.Instance.SetFirstPropId(propID);
      Debug.LogError("战斗准备阶段");
      //启动战斗
      panel.obj1.SetActive(true);
      panel.obj2.SetActive(false);
      Singleton<FightManager>.Instance.isFighting = true;
      //将英雄id和道具id 发送出去
      FightZBMono inFight = panel.obj1.GetComponent<FightZBMono>();
      if (inFight != null)
      {
        inFight.Init();
      }
    }

    private void AcHeroIdSelectYes(int id)
    {
      // An unowned hero id falls back to 1001 before the id is stored.
      int heroId = 1001;
      if (Singleton<HeroManager>.Instance.IsHaveHero(id))
      {
        heroId = id;
      }
      Singleton<FightManager>.Instance.SetState(FightType.StepType.选道具阶段.GetHashCode());
      Singleton<FightManager>.Instance.SetFirstId(heroId);
      Singleton<UIManagerTools>.Instance.OpenUIFightPropSelectPanel();
    }
  }
}
