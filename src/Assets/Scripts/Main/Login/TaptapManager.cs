using System;

namespace HotILRuntime
{
    /// <summary>
    /// TapTap 登录
    /// </summary>
    public class TaptapManager
    {
        public Action<string> AcLoginReturn;
        public bool isCanRun;

        public void StartRun()
        {
        }

        public void ClearTap()
        {
        }
    }
}
