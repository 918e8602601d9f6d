/*
 * Registration handler: a one-time session captcha, matching MD5 hashes of the two passwords, and
 * unused nickname and login checks must all pass first. Then a gf_UserLogin row is inserted, its
 * id is read back, a profile is added through gf_UserInfo, and a signed userInfo cookie is issued
 * before redirecting to default.aspx.
 */
using System;
using System.Data;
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
    public partial class Reg : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btn_Login_Click(object sender, EventArgs e)
        {
            string validateCode = txt_vali.Text;
            // A null session value means no captcha was issued for this session; the match is an
            // exact, case-sensitive string comparison.
            if (Session["validateCode"] == null || !Session["validateCode"].Equals(validateCode))
            {
                lab_ErrMsg.Text = "不正确的验证码！"; return;
            }
            //验证码只能用一次
            Session["validateCode"] = null;

            string email = StringFormat.FormatHtml(txt_loginID.Text);
            string loginPWD = StringFormat.MD5(txt_password.Text);
            string repeatLoginPWD = StringFormat.MD5(txt_rePassword.Text);
            string userName = StringFormat.FormatHtml(txt_userName.Text);
            // Single quotes are doubled because these values are spliced into SQL string literals,
            // e.g. a'b becomes a''b; the unescaped values are still used for the profile and the
            // cookie.
            string sqlEmail = email.Replace("'", "''");
            string sqlUserName = userName.Replace("'", "''");

            // Equal hashes come from equal inputs, so comparing the MD5 strings stands in for
            // comparing the typed passwords.
            if (!loginPWD.Equals(repeatLoginPWD))
            {
                lab_ErrMsg.Text = "两次密码输入不一致！"; return;
            }

            DataTable userTable = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable("select * from gf_UserInfo where userName = '" + sqlUserName + "'");
            if (userTable.Rows.Count > 0)
            {
                lab_ErrMsg.Text = "该昵称已经被其它用户占用，请换一个！"; return;
            }

            userTable = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable("select * from gf_UserLogin where loginID = '" + sqlEmail + "'");
            if (userTable.Rows.Count > 0)
            {
                lab_ErrMsg.Text = "该账号已被使用，请换一个！"; return;
            }

            string insertSql = "insert into gf_UserLogin(loginID,password,regDate) values('" + sqlEmail + "','" + loginPWD + "',getdate())";
            DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(insertSql);
            // The new id is looked up by loginID, which the check above found unused, so Rows[0]
            // is expected to be the row just inserted.
            string selectSql = "select id from gf_UserLogin where loginID='" + sqlEmail + "'";
            string userID = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(selectSql).Rows[0][0].ToString();
            goodHelper.BLL.gf_UserInfo userBll = new goodHelper.BLL.gf_UserInfo();
            userBll.Add(Convert.ToInt64(userID), userName);

            HttpCookie cookie = new HttpCookie("userInfo");
            cookie.Values["userID"] = userID;
            cookie.Values["userName"] = userName;
            // New accounts start in group 1 at level 1 with an empty power string; SignCookie runs
            // only after all values are set.
            cookie.Values["userGroup"] = "1";
            cookie.Values["userLevel"] = "1";
            cookie.Values["userPower"] = "";
            CheckPower.SignCookie(cookie);
            Response.Cookies.Add(cookie);
            Response.Redirect("default.aspx");

        }


    }
}
