/*
 * Lets the signed-in user replace their avatar. Each request sets the navigation literal and
 * requires a valid userInfo cookie, taking the user id from it; the first load shows the current
 * avatar or the default. btn_upload_Click saves the posted file through UploadFile.SaveFile. On
 * success it stores the path with UpdateUserImg for that user and returns to userCenter.aspx.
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
    /// <summary>
    /// 上传头像
    /// </summary>
    public partial class userImg : System.Web.UI.Page
    {
        /// <summary>
        /// Filled from the cookie in Page_Load on every request, including postbacks, so the upload
        /// handler, which runs after Page_Load, has it.
        /// </summary>
        private string userid = "";
        private HttpCookie cookies;
        protected void Page_Load(object sender, EventArgs e)
        {
            Localize htm_Nav=(Localize)this.Page.Master.FindControl("htm_Nav");
            htm_Nav.Text = "<a href=\"default.aspx\" class=\"ghome\">论坛首页</a> > <a href=\"userCenter.aspx\" class=\"ghome\">用户中心</a> > <a href=\"\" class=\"ghome\">修改头像</a>";

            
            if (CheckPower.CheckCookie(Request.Cookies["userInfo"]))
            {
                cookies = Request.Cookies["userInfo"];
                userid = cookies["userid"].ToString();
            }
            else
            {
                Response.Redirect("login.aspx?act=userImg");
            }
            if(!IsPostBack)
            {
                goodHelper.BLL.gf_UserInfo bll  =new goodHelper.BLL.gf_UserInfo();
                goodHelper.Model.gf_UserInfo info = bll.GetModel(long.Parse(userid));
                // An empty userImg falls back to the default avatar.
                if(info.userImg !="")
                {
                    userimg.Src = info.userImg; 
                }
                else
                {
                    userimg.Src = "/images/default.gif";
                }
            }
        }

        protected void btn_upload_Click(object sender, EventArgs e)
        {
            // An empty file name means no file was chosen; this is checked before SaveFile is
            // called.
            if (upload_Img.FileName == "")
            {
                MessageBox.Alert("请指定上传文件");
                return;
            }
            goodHelper.BLL.gf_UserInfo bll = new goodHelper.BLL.gf_UserInfo();
            string[] res = goodHelper.Common.UploadFile.SaveFile(this.upload_Img.PostedFile);
            // "1" in element 0 marks success, with the saved path in element 1; otherwise element
            // 1 holds the error text shown in lab_errMsg.
            if (res[0]=="1")
            {
                bll.UpdateUserImg(res[1], long.Parse(userid));
                MessageBox.AlertUrl("修改成功","userCenter.aspx");
            }
            else
            {
                this.lab_errMsg.Text = res[1];
            }
        }
    }
}
