/*
 * Admin side menu. After the admin power check, the action query value chooses which links fill
 * the menu element, all opening in the main frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace goodHelper.Web.SysAdmin
{
    public partial class AdminIndexLeft : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            goodHelper.Common.CheckPower.CheckAdminPower();
            if (Request.QueryString["action"] != null)
            {
                // "main" gives the category manage and add links and "f" gives the entry
                // management link; any other value or none leaves the menu as declared in markup.
                switch (Request.QueryString["action"])
                {
                    case "main":
                        menu.InnerHtml = "<li><a href='ClassManage.aspx' target='main'>分类管理</a></li>";
                        menu.InnerHtml += "<li><a href='ClassAdd.aspx' target='main'>分类添加</a></li>";
                        break;
                    case "f":
                        menu.InnerHtml = "<li><a href='F_Manage.aspx' target='main'>主题管理</a></li>";
                        break;
                }
            }
        }
    }
}
