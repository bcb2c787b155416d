/*
 * Shows an item just bought: a successful purchase reply stores its id and opens the show panel,
 * whose InitUi builds the item display and counts 3, 2, 1, 0 out through AcJiHuoDaoJiShi, one
 * second apart. The countdown runs on GameStartManager, so it outlives the panel until DisposeObj
 * stops it and destroys the display.
 */
using System;
using System.Collections;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 道具展示：买到的东西，倒计时到0才能退出
    /// </summary>
    public class PropShowManager
    {
        public Action<int> AcJiHuoDaoJiShi;
        private int showId;
        private GameObject objShow;
        private Coroutine daoJiShi;

        /// <summary>
        /// 购买的回复 1;id 或 0;原因
        /// </summary>
        public void OnNetMsg(int proto, string body)
        {
            // Only the GouMai reply, whose id is GouMai plus one, is handled.
            if (proto != ProtoID.CMCServerProtoID.GouMai + 1)
            {
                return;
            }
            string[] strs = body.Split(';');
            if (strs[0] != "1")
            {
                MonoSingleton<RemindMsgManager>.Instance.DebugLog(strs[1], 2);
                return;
            }
            showId = int.Parse(strs[1]);
            Singleton<UIManagerTools>.Instance.OpenUIPropShowPanel();
        }

        public void InitUi(Transform tf)
        {
            objShow = ComPropItemMono.Create(tf, showId.ToString(), "获得：" + ComPropItemMono.GetName(showId), null).gameObject;
            daoJiShi = MonoSingleton<GameStartManager>.Instance.StartCoroutine(DaoJiShi(3));
        }

        private IEnumerator DaoJiShi(int time)
        {
            // Delays the first value by a frame, so it is not sent inside InitUi's StartCoroutine
            // call.
            yield return null;
            for (; time >= 0; time--)
            {
                AcJiHuoDaoJiShi?.Invoke(time);
                yield return new WaitForSeconds(1);
            }
        }

        public void DisposeObj()
        {
            MonoSingleton<GameStartManager>.Instance.StopCoroutine(daoJiShi);
            UnityEngine.Object.Destroy(objShow);
        }
    }
}
