/*
 * Lets a logged-in user post a new topic into one forum section. Page_Load sends visitors without
 * a valid userInfo cookie to login, then on the first load resolves the fid query string to a
 * section and keeps its id in a hidden field. The save handler first requires the one-time session
 * captcha, then checks title and body lengths, and finally builds a gf_F record from the form, the
 * hidden section id and the cookie's user fields before adding it.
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
using goodHelper.DALFactory;

namespace goodHelper.Web
{
    public partial class Post : System.Web.UI.Page
    {
        /// <summary>
        /// cookies
        /// </summary>
        public HttpCookie cookies;
        /// <summary>
        /// Fills the cookies field that btn_Save_Click reads for userID and userName, so the save
        /// handler depends on this running earlier in the same postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CheckPower.CheckCookie(Request.Cookies["userInfo"]))
            {
                cookies = Request.Cookies["userInfo"];
            }
            else
            {
                // Response.Redirect with one argument ends the response, so requests without a
                // valid cookie never reach the rest of the page.
                Response.Redirect("login.aspx");
            }
            if (!IsPostBack)
            {
                try
                {
                    gf_Class bll = new gf_Class();
                    goodHelper.Model.gf_Class model;
                    // A missing or non-numeric fid makes int.Parse throw, and the catch shows the
                    // same alert as an unknown section.
                    model = bll.GetModel(int.Parse(Request.QueryString["fid"]));
                    if (model.classId.ToString() == "")
                    {
                        MessageBox.AlertUrl("出错了！", "default.aspx");
                    }
                    // The section id travels across the postback in this hidden field, because
                    // btn_Save_Click does not read the query string.
                    hidden_classid.Value = model.classId.ToString();
                    lab_className.Text = model.className;

                }
                catch
                {
                    MessageBox.AlertUrl("出错了！", "default.aspx");
                }
            }

        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            string vali = txt_vali.Text;
            // A null session code means none was generated or the last one was already used.
            if (Session["validateCode"] == null)
            {
                MessageBox.Alert("验证码过期，点击验证码更换后重新输入！");
                return;
            }
            else if (!Session["validateCode"].Equals(vali))
            {
                MessageBox.Alert("不正确的验证码！");
                return;
            }
            else
            {
                //验证码只能用一次
                Session["validateCode"] = null;
                goodHelper.Model.gf_F model = new goodHelper.Model.gf_F();
                // Lengths are measured after FormatHtml, on the formatted text; a 9-character
                // title is rejected, while anything from 10 to 200 characters passes.
                string title = StringFormat.FormatHtml(txt_title.Text);
                string contents = StringFormat.FormatHtml(editorContent.Value);
                if (title.Length < 10 || title.Length > 200)
                {
                    MessageBox.Alert("标题不能为空，且不能超过100字！");
                    return;
                }
                else if (contents.Length < 10)
                {
                    MessageBox.Alert("内容不能少于10字！");
                    return;
                }
                else
                {
                    model.title = title;
                    model.contents = contents;

                    model.classid = int.Parse(hidden_classid.Value);
                    model.userid = long.Parse(cookies["userID"].ToString());
                    model.username = cookies["userName"].ToString();
                    model.addtime = System.DateTime.Now;
                    // A new topic starts with no hits, replies or flags, and its last-reply time
                    // equals its posting time with no last replier.
                    model.hits = 0;
                    model.replays = 0;
                    model.isAllTop = false;
                    model.isTop = false;
                    model.isWonderful = false;
                    model.lastReTime = System.DateTime.Now;
                    model.lastReUser = "";
                    model.lastReUserID = 0;

                    gf_F bll = new gf_F();
                    bll.Add(model);


                    MessageBox.AlertUrl("发表成功", "List.aspx?fid=" + model.classid.ToString());


                }
            }


        }
    }
}
