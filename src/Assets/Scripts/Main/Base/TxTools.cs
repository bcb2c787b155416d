/*
 * Text checks for input fields: a test for special characters, a mainland mobile number test and a
 * read of the system clipboard.
 */
using System.Text.RegularExpressions;
using UnityEngine;

namespace HotILRuntime
{
    /// <summary>
    /// 文字工具
    /// </summary>
    public class TxTools
    {
        /// <summary>
        /// 是否带有特殊符号（字母、数字、汉字以外的字符）
        /// </summary>
        public bool IsHaveTeShuString(string str)
        {
            foreach (char c in str)
            {
                // char.IsLetterOrDigit accepts Unicode letters such as Chinese characters, so only
                // spaces, punctuation and symbols make this true; an empty string gives false.
                if (!char.IsLetterOrDigit(c))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 昵称是否带有非法字符
        /// </summary>
        public bool IsHaveFeiFaStr(string str)
        {
            return IsHaveTeShuString(str);
        }

        /// <summary>
        /// 是否中国大陆的手机号
        /// </summary>
        public bool IsChineseMobilePhoneNumber(string str)
        {
            // Needs exactly eleven digits: 1, then 3 to 9, then nine more, so 13800000000 matches
            // and 12800000000 does not.
            return Regex.IsMatch(str, @"^1[3-9]\d{9}$");
        }

        /// <summary>
        /// 剪贴板的内容
        /// </summary>
        public string GetCopyMsg()
        {
            return GUIUtility.systemCopyBuffer;
        }
    }
}
