using System;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public class NewPlayerManager
    {
        public bool isNewPlayer;
        public int curLv = 1;
        public Action<int> AcOn3sEnd;
        public Action AcNextClick;

        public void SetFang(GameObject obj, string msg) { }
        public void ActiveNext(float time) { }
        public void Close() { }
    }
}
