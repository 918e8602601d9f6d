/*
 * Posts a reply to an entry. Page_Load requires a valid userInfo cookie and sends anyone without
 * one to login.aspx. On first load it looks up the entry from the pid query value, stores its fid
 * and classid in hidden fields and prefills the title with "Re:". btn_Save_Click checks the
 * one-time validation code and formats and length-checks the content. It then adds a gf_R carrying
 * the cookie's user id and name and the current time, and returns to the thread page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using goodHelper.BLL;
using goodHelper.Common;
using goodHelper.Model;
namespace goodHelper.Web
{
    public partial class reply : System.Web.UI.Page
    {
        /// <summary>
        /// Set on each request that passes CheckCookie, so btn_Save_Click can read the author from
        /// it on postback.
        /// </summary>
        public HttpCookie cookies;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckPower.CheckCookie(Request.Cookies["userInfo"]))
            {
                cookies = Request.Cookies["userInfo"];
            }
            else
            {
                Response.Redirect("login.aspx");
            }
            if (!IsPostBack)
            {
                // A missing or non-numeric pid makes long.Parse throw, which lands in the catch
                // and redirects to Error.htm.
                try
                {
                    goodHelper.BLL.gf_F bll  = new goodHelper.BLL.gf_F();
                    goodHelper.Model.gf_F info = bll.GetModel(long.Parse(Request.QueryString["pid"]));
                    if(info.fid.ToString()=="")
                    {
                        MessageBox.AlertUrl("出错了！", "default.aspx");
                    }
                    hidden_fid.Value = info.fid.ToString();
                    hidden_classid.Value = info.classid.ToString();
                    txt_title.Text = "Re:"+info.title;
                }
                catch
                {
                    Response.Redirect("Error.htm");
                }
            }
        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            string validateCode = txt_vali.Text;
            // An expired session code and a wrong code get separate messages; both stop before
            // anything is saved.
            if (Session["validateCode"] == null)
            {
                MessageBox.Alert("验证码过期，点击验证码更换后重新输入！");
                return;
            }
            else if (!Session["validateCode"].Equals(validateCode))
            {
                MessageBox.Alert("不正确的验证码！");
                return;
            }
            //验证码只能用一次
            Session["validateCode"] = null;
            long pid = long.Parse(hidden_fid.Value);
            string title = StringFormat.FormatHtml(txt_title.Text);
            string contents = StringFormat.FormatHtml(editorContent.Value);
            // The 10-character minimum is measured after FormatHtml.
            if(contents.Length<10)
            {
                MessageBox.Alert("内容不能少于10字！");
                return;
            }
            goodHelper.BLL.gf_R bll = new goodHelper.BLL.gf_R();
            goodHelper.Model.gf_R info = new goodHelper.Model.gf_R();
            info.fid = pid;
            info.title = title;
            info.contents = contents;
            // The author id and name come from the cookie, not from the form.
            info.userid = long.Parse(cookies["userid"].ToString());
            info.userName = cookies["username"].ToString();
            // A new reply gets the same moment for addtime and lastEdit.
            info.addtime = DateTime.Now;
            info.lastEdit = DateTime.Now;
            bll.Add(info);
            // The classid kept in the hidden field supplies the fid value of the thread link.
            MessageBox.AlertUrl("回复成功","thread.aspx?fid="+this.hidden_classid.Value+"&pid="+pid.ToString());
        }
    }
}
