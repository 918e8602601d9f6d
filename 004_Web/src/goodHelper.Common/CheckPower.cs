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
            if (context.Request.Cookies["adminUser"] == null)
            {
                context.Response.Redirect("~/SysAdmin/Login.aspx");
            }
        }
    }
}
