/*
 * Handles sign-out and sign-in. Page_Load with act=out expires the userInfo cookie and redirects
 * home. btn_Login_Click checks the one-time session validation code, then looks up gf_UserLogin by
 * login id and the MD5 of the password through a parameterised query. On a match it loads the
 * user's gf_UserInfo, writes its fields into a userInfo cookie signed by CheckPower.SignCookie,
 * stamps lastDate and redirects.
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
using goodHelper.DALFactory;
using goodHelper.Common;
using goodHelper.BLL;
using goodHelper.Model;
namespace goodHelper.Web
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["act"] != null)
            { 
                if(Request.QueryString["act"]=="out")
                {
                    // Setting the expiry in the past makes the browser drop the cookie; nothing
                    // else is cleared on sign-out.
                    Response.Cookies["userInfo"].Expires = DateTime.Now.AddDays(-1);
                    Response.Redirect("default.aspx");
                }
            }
        }
        //登录
        protected void btn_Login_Click(object sender, EventArgs e)
        {
            string validateCode = txt_vali.Text;
            // A missing session value fails the same way as a wrong code.
            if(Session["validateCode"] == null || !Session["validateCode"].Equals(validateCode))
            {
                lab_ErrMsg.Text = "不正确的验证码！";
                return;
            }
            //验证码只能用一次
            Session["validateCode"] = null;
            // Both inputs pass through FormatHtml before the lookup, so a match needs the stored
            // login id and hash to match the transformed text.
            string loginid = StringFormat.FormatHtml(txt_loginID.Text);
            string password = StringFormat.FormatHtml(txt_password.Text);
            string querySql = "select id from gf_UserLogin where loginid=@loginid and password=@password";
            
            // The ?? substitutes an empty string if FormatHtml yields null for the login id.
            DataTable dtResult = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(querySql, new SqlParameter[] { new SqlParameter("@loginid", loginid ?? ""), new SqlParameter("@password", StringFormat.MD5(password)) });
            if (dtResult.Rows.Count > 0)
            {
                // Only the first matching row is used.
                long userId = long.Parse(dtResult.Rows[0]["id"].ToString());
                goodHelper.BLL.gf_UserInfo bll = new goodHelper.BLL.gf_UserInfo();
                goodHelper.Model.gf_UserInfo info = bll.GetModel(userId);
                if (info.userid.ToString() == "")
                {
                    Response.Redirect("");
                }
                //设置cookie
                HttpCookie cookie = new HttpCookie("userInfo");
                cookie.Values["userID"] = info.userid.ToString();
                cookie.Values["userName"] = info.userName;
                cookie.Values["userGroup"] = info.userGroup.ToString();
                cookie.Values["userLevel"] = info.userLevel.ToString();
                cookie.Values["userPower"] = info.userPower;
                // Signing runs after every value is in place and before the cookie is added to the
                // response.
                CheckPower.SignCookie(cookie);
                Response.Cookies.Add(cookie);
                
                //更新登录时间
                DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int("update gf_UserInfo set lastDate=getdate() where userid="+ info.userid.ToString());

                // Response.Redirect ends the response, so the error label is only set when no row
                // matched.
                Response.Redirect("Default.aspx");
                
            }
            else
            {
                lab_ErrMsg.Text = "用户名或密码不正确！";
            }
        }
    }
}
