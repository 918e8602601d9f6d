/*
 * Small string helpers for pages: query-string reading that turns a missing key into "", a
 * digits-only test, HTML encoding and decoding for saving and showing user text, an uppercase hex
 * MD5, and a trim that maps null to "".
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace goodHelper.Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public class StringFormat
    {
        /// <summary>
        /// 获取地址栏参数，没有时返回空字符串
        /// </summary>
        public static string GetQuerystring(string name)
        {
            return HttpContext.Current.Request.QueryString[name] ?? "";
        }

        /// <summary>
        /// 是否为数字
        /// </summary>
        public static bool IsNumber(string str)
        {
            // Null and "" give false; there is no length limit, so a digit run too long for a long
            // still passes.
            return str != null && Regex.IsMatch(str, @"^\d+$");
        }

        /// <summary>
        /// 将用户输入的文本编码后保存
        /// </summary>
        public static string FormatHtml(string str)
        {
            return HttpUtility.HtmlEncode(str);
        }

        /// <summary>
        /// 还原编码后的文本，用于显示和编辑
        /// </summary>
        public static string Invert(string str)
        {
            return HttpUtility.HtmlDecode(str);
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        public static string MD5(string str)
        {
            byte[] hash = System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                // X2 writes two uppercase hex digits per byte, so the 16-byte hash gives 32
                // characters.
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 去掉首尾空格
        /// </summary>
        public static string Format(string str)
        {
            return str == null ? "" : str.Trim();
        }
    }
}
