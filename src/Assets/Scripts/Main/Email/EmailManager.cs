using System;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 邮件
    /// </summary>
    public class EmailManager
    {
        public int curId;
        public Action<int> AcOnEmailTiaoClick;
        public Action AcOnEmailDataUp;

        public void InitUI(Transform tfTiao, Transform tfDaoJu) { }
        public void LoadTiao() { }
        public void LoadFuJian(string fuJian) { }
        public void DisposeObjFj() { }
        public void Dispose() { }
        public string GetEmailContent(int id) { return ""; }
    }
}
