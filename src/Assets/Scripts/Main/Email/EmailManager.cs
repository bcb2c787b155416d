/*
 * Holds the email list the server sends and builds clickable email rows and attachment items under
 * the transforms given by InitUI. OnNetMsg replaces the list and raises AcOnEmailDataUp. LoadTiao
 * rebuilds one row per email, and a click stores the id in curId and raises AcOnEmailTiaoClick.
 * Emails are ';'-separated records with '#'-separated fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 邮件：服务器发来的列表，每封 id#标题#发件人#内容#附件#天数#创建时间，附件 id/数量@id/数量 或 0
    /// </summary>
    public class EmailManager
    {
        public int curId;
        public Action<int> AcOnEmailTiaoClick;
        public Action AcOnEmailDataUp;
        private string[] emails = new string[0];
        private readonly List<GameObject> objTiao = new List<GameObject>();
        private readonly List<GameObject> objFj = new List<GameObject>();
        private Transform tfTiao;
        private Transform tfDaoJu;

        public void OnNetMsg(int proto, string body)
        {
            // Both the push and the reply to the attachment request, its request id plus one,
            // carry the full list.
            if (proto == ProtoID.CMCServerProtoID.EmailPush || proto == ProtoID.CMCServerProtoID.EmailGetFjReq + 1)
            {
                // Splitting "" would give one empty record that LoadTiao could not parse, so an
                // empty body means no emails.
                emails = body == "" ? new string[0] : body.Split(';');
                AcOnEmailDataUp?.Invoke();
            }
        }

        public void InitUI(Transform tfTiao, Transform tfDaoJu)
        {
            this.tfTiao = tfTiao;
            this.tfDaoJu = tfDaoJu;
        }

        public void LoadTiao()
        {
            objTiao.ForEach(UnityEngine.Object.Destroy);
            objTiao.Clear();
            foreach (string email in emails)
            {
                string[] strs = email.Split('#');
                int id = int.Parse(strs[0]);
                // id is a new local on each pass, so each row's click reports its own email.
                objTiao.Add(ComPropItemMono.Create(tfTiao, strs[0], strs[1], () =>
                {
                    curId = id;
                    AcOnEmailTiaoClick?.Invoke(id);
                }).gameObject);
            }
        }

        public void LoadFuJian(string fuJian)
        {
            DisposeObjFj();
            foreach (string str in fuJian.Split('@'))
            {
                string[] strs = str.Split('/');
                int id = int.Parse(strs[0]);
                // Each part is "id/count": "1001/50@2003/1" gives "金币 x50" and the name of item
                // 2003 followed by " x1".
                objFj.Add(ComPropItemMono.Create(tfDaoJu, strs[0], (id == 1001 ? "金币" : ComPropItemMono.GetName(id)) + " x" + strs[1], null).gameObject);
            }
        }

        public void DisposeObjFj()
        {
            objFj.ForEach(UnityEngine.Object.Destroy);
            objFj.Clear();
        }

        public void Dispose()
        {
            DisposeObjFj();
            objTiao.ForEach(UnityEngine.Object.Destroy);
            objTiao.Clear();
        }

        public string GetEmailContent(int id)
        {
            // Matching on "id#" keeps id 1 from matching a record that starts "12#"; with no match
            // the result is "".
            return Array.Find(emails, e => e.StartsWith(id + "#")) ?? "";
        }
    }
}
