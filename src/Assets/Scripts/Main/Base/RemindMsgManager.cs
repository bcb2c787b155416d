/*
 * Shows one message at a time in a Text that hides itself after a countdown; each call replaces
 * the text and restarts the timer.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HotILRuntime
{
    /// <summary>
    /// 屏幕上的提示消息，显示一会儿后隐藏
    /// </summary>
    public class RemindMsgManager : MonoSingleton<RemindMsgManager>
    {
        public Text txMsg;
        private float showTime;

        public void DebugLog(string msg, int level)
        {
            txMsg.gameObject.SetActive(true);
            txMsg.text = msg;
            //等级越高显示越久
            showTime = 2f * level;
        }

        /// <summary>
        /// Counts down in scaled time, so level 2 shows for 4 seconds; a level of 0 or less sets no
        /// positive time, and the text stays until a later call.
        /// </summary>
        private void Update()
        {
            if (showTime > 0)
            {
                showTime -= Time.deltaTime;
                if (showTime <= 0)
                {
                    txMsg.gameObject.SetActive(false);
                }
            }
        }
    }
}
