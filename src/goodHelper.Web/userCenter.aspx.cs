/*
 * Shows a user's profile. The navigation literal on the master page is set on every request. On
 * first load a uid query value picks whose profile to show and disables the image edit element;
 * without one, the uid comes from a valid userInfo cookie, or the visitor is sent to login. A
 * non-numeric uid goes to Error.htm; otherwise the gf_UserInfo model fills the avatar and labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using goodHelper.Common;
using goodHelper.BLL;
using goodHelper.Model;
namespace goodHelper.Web
{
    public partial class userCenter : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        { 
            // The master page must contain a Localize named htm_Nav; the cast fails if the control
            // is of another type.
            Localize htm_Nav=(Localize)this.Page.Master.FindControl("htm_Nav");
            htm_Nav.Text = "<a href=\"default.aspx\" class=\"ghome\">论坛首页</a> > <a href=\"\" class=\"ghome\">用户中心</a>";


            if(!IsPostBack)
            {
                HttpCookie cookies;
                string uid = StringFormat.GetQuerystring("uid");
                // No uid in the query means the visitor's own profile.
                if (uid == "")
                {
                    if (CheckPower.CheckCookie(Request.Cookies["userInfo"]))
                    {
                        cookies = Request.Cookies["userInfo"];
                        uid = cookies["userid"].ToString();
                    }
                    else
                    {
                        uid = "";
                    }
                    if (uid == "")
                    {
                        Response.Redirect("login.aspx?act=userCenter");
                    }
                }
                else
                {
                    // Viewing by uid disables the image edit element, even when the uid is the
                    // visitor's own.
                    lab_EditImg.Disabled = true;
                }
                // The IsNumber check comes before the long.Parse below.
                if (!StringFormat.IsNumber(uid))
                {
                    Response.Redirect("Error.htm");
                }
                goodHelper.BLL.gf_UserInfo bll = new goodHelper.BLL.gf_UserInfo();
                goodHelper.Model.gf_UserInfo info = bll.GetModel(long.Parse(uid));
                // An empty userImg falls back to the default avatar.
                if (info.userImg != "")
                {
                    userimg.Src = info.userImg;
                }
                else
                {
                    userimg.Src = "/images/default.gif";
                }
                this.lab_userName.Text = info.userName;
                this.lab_exp.Text = info.exp.ToString();
                this.lab_gold.Text = info.gold.ToString();
                this.lab_integral.Text = info.integral.ToString();

                this.lab_replyCount.Text = info.replyCount.ToString();
                this.lab_themeCount.Text = info.themeCount.ToString();

                this.lab_regDate.Text = info.regDate.ToString();
                this.lab_lastDate.Text = info.lastDate.ToString();
            }
        }
    }
}
