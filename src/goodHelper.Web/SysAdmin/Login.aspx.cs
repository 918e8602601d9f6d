/*
 * Admin sign-in. With act=out, Page_Load expires the adminUser cookie. The submit handler checks
 * the one-time session captcha, looks up gf_admin by login id and password as query parameters,
 * and on a match writes the admin's id, login id, name, group and power into an adminUser cookie,
 * signs it with CheckPower.SignCookie and redirects to adminIndex.aspx.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using goodHelper.Common;
using goodHelper.DALFactory;

namespace goodHelper.Web.SysAdmin
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Sending the cookie back with an expiry in the past makes the browser discard it.
                if (StringFormat.GetQuerystring("act") == "out")
                {
                    //清空cookies
                    Response.Cookies["adminUser"].Expires = DateTime.Now.AddDays(-1);
                }
            }
        }

        protected void but_Submit_Click(object sender, ImageClickEventArgs e)
        {
            // All three inputs, including the captcha text, pass through StringFormat.Format
            // before they are compared or queried.
            string loginID = StringFormat.Format(txtLoginID.Value);
            string pwd = StringFormat.Format(txtPwd.Value);
            string vali = StringFormat.Format(txtVali.Value);
            // Errors go to labErrMsg and the handler returns, so the login form stays on the page.
            if (Session["validateCode"] == null)
            {
                labErrMsg.Text = "验证码过期，请刷新验证码后，重新登录！";

                return;
            }
            else if (!Session["validateCode"].Equals(vali))
            {
                labErrMsg.Text = "验证码输入不正确！";

                return;
            }
            else
            {
                //验证码只能用一次
                Session["validateCode"] = null;
                string cmdText = "select id,loginID,pwd,userName,userGroup,userPower from gf_admin where loginID=@loginID and pwd=@pwd";
                DataTable dt = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(cmdText, new SqlParameter[] { new SqlParameter("@loginID", loginID), new SqlParameter("@pwd", pwd) });

                // Any returned row counts as a match, and only the first row fills the cookie.
                if (dt.Rows.Count <= 0)
                {
                    labErrMsg.Text = "不正确的用户名和密码！";
                    return;
                }
                else
                {
                    HttpCookie cookie = new HttpCookie("adminUser");
                    cookie.Values["adminID"] = dt.Rows[0]["id"].ToString();
                    cookie.Values["loginID"] = dt.Rows[0]["loginID"].ToString();
                    cookie.Values["userName"] = dt.Rows[0]["userName"].ToString();
                    cookie.Values["userGroup"] = dt.Rows[0]["userGroup"].ToString();
                    cookie.Values["userPower"] = dt.Rows[0]["userPower"].ToString();
                    // SignCookie is called after all five values are set and before the cookie is
                    // added to the response.
                    CheckPower.SignCookie(cookie);

                    Response.Cookies.Add(cookie);
                    Response.Redirect("adminIndex.aspx");
                }
            }

        }
    }
}
