/*
 * Sends a JavaScript alert as inline script. Alert appends it to the current output. AlertUrl
 * clears the buffer, sends the alert plus a redirect and ends the response, so nothing after the
 * call runs. Js escapes both texts for their single-quoted literals.
 */
using System.Web;

namespace goodHelper.Common
{
    /// <summary>
    /// 弹出提示框
    /// </summary>
    public class MessageBox
    {
        /// <summary>
        /// 弹出提示
        /// </summary>
        public static void Alert(string msg)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">alert('" + Js(msg) + "');</script>");
        }

        /// <summary>
        /// 弹出提示后转到指定地址，并结束输出
        /// </summary>
        public static void AlertUrl(string msg, string url)
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.Charset = "utf-8";
            response.Write("<script type=\"text/javascript\">alert('" + Js(msg) + "');location.href='" + Js(url) + "';</script>");
            response.End();
        }

        private static string Js(string str)
        {
            return HttpUtility.JavaScriptStringEncode(str);
        }
    }
}
