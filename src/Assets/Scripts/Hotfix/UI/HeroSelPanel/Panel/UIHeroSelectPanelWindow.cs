/*
 * Hero selection window. On awake it hooks the hero manager's selection event and hands the
 * panel's selection and hero transforms to HeroManager, which builds the list. During step 4 of
 * the new-player guide it also shows a guide bubble and enables the next button after a delay.
 * Each selection loads that hero's movable model, splits its attribute string into two columns,
 * and fills the name and description. The confirm button passes the choice to HeroManager and
 * closes the window. OnClose unhooks both events and asks the manager to dispose what it built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace HotILRuntime
{
    /// <summary>
    /// 角色选择的界面
    /// </summary>
    public class UIHeroSelectPanelWindow : Window
    {
        /// <summary>
        /// Cached panel component from this window's GameObject, set in OnAwake; every handler
        /// reads its fields, so none of them may run before OnAwake has assigned it.
        /// </summary>
        private UIHeroSelectPanel panel;
        /// <summary>
        /// 当界面被销毁之前
        /// </summary>
        public override void OnClose()
        {
            // Each unsubscription matches a subscription made in OnAwake, so the shared managers
            // keep no handler pointing at this closed panel.
            Singleton<HeroManager>.Instance.AcOnOneSelectForSelectPanel -= AcOnOneSelectForSelectPanel;
            Singleton<HeroManager>.Instance.DisposeHeroSelect();
            Singleton<HeroManager>.Instance.DisposeCanMoveHero();
            Singleton<NewPlayerManager>.Instance.AcNextClick -= AcNextClick;
        }
        /// <summary>
        /// 当界面被加载的时候
        /// </summary>
        /// <param name="parms"></param>
        public override void OnAwake(object parms)
        {
            base.OnAwake(parms);
            panel = this.MyGameObj.GetComponent<UIHeroSelectPanel>();
            base.AddButtonClickListener(panel.btnYes, OnYesClick);
            Singleton<HeroManager>.Instance.AcOnOneSelectForSelectPanel += AcOnOneSelectForSelectPanel;
            // The two transforms are handed to the manager before LoadUIHeroSelect; OnClose pairs
            // this setup with DisposeHeroSelect and DisposeCanMoveHero.
            Singleton<HeroManager>.Instance.InitHeroSelect(panel.tfSelect, panel.tfHero);
            Singleton<HeroManager>.Instance.LoadUIHeroSelect();
            Singleton<NewPlayerManager>.Instance.AcNextClick += AcNextClick;
            if (Singleton<NewPlayerManager>.Instance.isNewPlayer)
            {
                // Only guide step 4 belongs to this window; ActiveNext(3) holds the next button
                // back, and AcNextClick later moves the guide on from this step.
                if (Singleton<NewPlayerManager>.Instance.curLv == 4)
                {
                    Singleton<NewPlayerManager>.Instance.SetFang(panel.newObj04, "小狐仙：可以选择一个角色（未拥有的不可选，灰色的）加入战斗，未拥有的角色通过卡池（首页界面里）兑换。(3s后可以点击下一步)");
                    Singleton<NewPlayerManager>.Instance.ActiveNext(3);
                }
            }
        }
        #region 按钮一系列的点击事件
        /// <summary>
        /// 当对话框下一步被点击的时候
        /// </summary>
        private void AcNextClick()
        {
            // NewPlayerManager's AcNextClick is shared, so this guard keeps the handler from
            // advancing steps that belong to other windows; at step 4 it moves to 5 and closes the
            // guide.
            if (Singleton<NewPlayerManager>.Instance.curLv == 4)
            {
                Singleton<NewPlayerManager>.Instance.curLv++;
                Singleton<NewPlayerManager>.Instance.Close();
            }
        }
        /// <summary>
        /// 角色选择的确定按钮被点击的时候
        /// </summary>
        private void OnYesClick()
        {
            Singleton<AudioManager>.Instance.PlayBtn(AudioManager.Music.关闭1.GetHashCode());
            Singleton<HeroManager>.Instance.OnHeroSelectYes();
            Singleton<UIManagerTools>.Instance.CloseUIHeroSelectPanel();
        }
        #endregion
        /// <summary>
        /// 当角色被点击的时候
        /// </summary>
        /// <param name="id"></param>
        private void AcOnOneSelectForSelectPanel(int id)
        {
            // The movable model is loaded first, then the texts are filled from the attribute
            // string and the hero data.
            Singleton<HeroManager>.Instance.LoadHeroCanMovePlayer(id);
            //然后读取属性值
            string value = Singleton<HeroManager>.Instance.GetHeroShuXingMsg(id);
            //然后从属性值里面获取有属性的字符串，主要是tag
            if (value != "")
            {
                // Attributes are '@'-separated and dealt alternately into two columns: even
                // indexes go to txShow1, odd ones to txShow2. Indexes 0 and 1 replace the column
                // text, which clears the previous hero's; later parts are appended after a blank
                // line. For example, "A@B@C" gives txShow1 = "A\n\nC" and txShow2 = "B". If the
                // value is empty, both columns keep the previous hero's text.
                string[] shuXings = value.Split('@');
                int p = 0;
                for (int i = 0; i < shuXings.Length; i++)
                {
                    if (i == 0 || i == 1)
                    {
                        if (p == 0)
                        {
                            panel.txShow1.text = shuXings[i];
                        }
                        else
                        {
                            panel.txShow2.text = shuXings[i];
                        }
                    }
                    else
                    {
                        if (p == 0)
                        {
                            panel.txShow1.text += "\n\n" + shuXings[i];
                        }
                        else
                        {
                            panel.txShow2.text += "\n\n" + shuXings[i];
                        }
                    }
                    // p flips between 0 and 1 on every pass, so it always equals i % 2 and picks
                    // the column.
                    if (p == 0)
                    {
                        p = 1;
                    }
                    else
                    {
                        p = 0;
                    }
                }
            }
            //首先获取这个角色
            HeroSelfData data = Singleton<HeroSelfDataManager>.Instance.GetData(id);
            // With no data for this id, the name and description keep whatever the previous
            // selection set.
            if (data != null)
            {
                if (Singleton<HeroManager>.Instance.IsHaveHero(id))
                {
                    panel.txName.text = data.Name;
                }
                else
                {
                    // Heroes the player does not own are still shown, with only the suffix on the
                    // name marking them as not owned.
                    panel.txName.text = data.Name + "（未拥有）";
                }
                // The description parts are joined with single newlines, so "x@y" becomes "x\ny".
                // This equals replacing every '@' with '\n'; a string without '@' is shown
                // unchanged.
                string[] shuXings2 = data.Dis.Split('@');
                string value12 = "";
                for (int i = 0; i < shuXings2.Length; i++)
                {
                    if (i == 0)
                    {
                        value12 = shuXings2[i];
                    }
                    else
                    {
                        value12 += "\n" + shuXings2[i];
                    }
                }
                panel.txDis.text = value12;
            }

        }

    }
}
