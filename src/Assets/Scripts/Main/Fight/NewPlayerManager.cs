/*
 * Runs steps of the beginner guide. SetFang shows a guide object with a next button holding a line
 * of text, and ActiveNext keeps that button from working for a given number of seconds. When the
 * wait ends AcOn3sEnd receives curLv, and clicks from then on raise AcNextClick. Call SetFang
 * before ActiveNext, since SetFang resets the button to not working.
 */
using System;
using System.Collections;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 新手引导：在引导物体上显示一句话和下一步按钮，按钮过几秒才能点
    /// </summary>
    public class NewPlayerManager
    {
        public bool isNewPlayer;
        public int curLv = 1;
        public Action<int> AcOn3sEnd;
        public Action AcNextClick;
        private GameObject objFang;
        private GameObject objNext;
        private bool canNext;

        public void SetFang(GameObject obj, string msg)
        {
            // Closing first removes the previous guide's button, so only one is shown.
            Close();
            objFang = obj;
            objFang.SetActive(true);
            objNext = ComPropItemMono.Create(obj.transform, "btnNext", msg, () =>
            {
                if (canNext)
                {
                    AcNextClick?.Invoke();
                }
            }).gameObject;
        }

        public void ActiveNext(float time)
        {
            canNext = false;
            MonoSingleton<GameStartManager>.Instance.StartCoroutine(WaitNext(time));
        }

        private IEnumerator WaitNext(float time)
        {
            yield return new WaitForSeconds(time);
            canNext = true;
            AcOn3sEnd?.Invoke(curLv);
        }

        public void Close()
        {
            canNext = false;
            if (objFang != null)
            {
                objFang.SetActive(false);
                UnityEngine.Object.Destroy(objNext);
                objFang = null;
            }
        }
    }
}
