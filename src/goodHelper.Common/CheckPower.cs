/*
 * Guards the admin pages with a signed cookie. SignCookie puts "sign=", an uppercase hex
 * HMAC-SHA256 of the cookie value keyed by the cookieKey app setting, and "&" in front of that
 * value. CheckCookie splits at the first '&' and recomputes the HMAC over the rest.
 * CheckAdminPower redirects to the admin login when the adminUser cookie fails that check. Signing
 * and checking must read the same key, or every cookie fails.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace goodHelper.Common
{
    /// <summary>
    /// 权限检查
    /// </summary>
    public class CheckPower
    {
        /// <summary>
        /// 检查管理员是否登录，未登录转到后台登录页
        /// </summary>
        public static void CheckAdminPower()
        {
            HttpContext context = HttpContext.Current;
            if (!CheckCookie(context.Request.Cookies["adminUser"]))
            {
                context.Response.Redirect("~/SysAdmin/Login.aspx");
            }
        }

        /// <summary>
        /// 给登录cookie签名，签名放在最前面，客户端改动其后的值时签名不再相符
        /// </summary>
        public static void SignCookie(HttpCookie cookie)
        {
            //浏览器只保留到第一个分号（如编码后的昵称中的“&amp;”）为止
            string value = cookie.Value.Split(';')[0];
            cookie.Value = "sign=" + GetSign(value) + "&" + value;
        }

        /// <summary>
        /// 检查登录cookie存在且签名相符
        /// </summary>
        public static bool CheckCookie(HttpCookie cookie)
        {
            string value = cookie == null ? "" : cookie.Value;
            int index = value.IndexOf('&');
            // A missing cookie becomes "" and fails. Example: in "sign=AB&x=1" the '&' is at 7, so
            // Substring(5, 2) gives "AB", which is compared with GetSign("x=1").
            return value.StartsWith("sign=") && index > 0 && value.Substring(5, index - 5) == GetSign(value.Substring(index + 1));
        }

        /// <summary>
        /// 用Web.config中的cookieKey计算签名
        /// </summary>
        private static string GetSign(string value)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(System.Web.Configuration.WebConfigurationManager.AppSettings["cookieKey"])))
            {
                return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(value))).Replace("-", "");
            }
        }
    }
}
