/*
 * Shows one topic in the admin area. After the admin cookie check, a non-numeric id alerts and
 * sends the admin back to F_Manage.aspx. Otherwise the topic is loaded by id and its labels are
 * filled, with the stored contents HTML-decoded so they render as markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using goodHelper.BLL;
using goodHelper.Common;

namespace goodHelper.Web.SysAdmin
{
    /// <summary>
    /// 查看主题
    /// </summary>
    public partial class show : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckPower.CheckAdminPower();

            string id = StringFormat.GetQuerystring("id");
            if (!StringFormat.IsNumber(id))
            {
                MessageBox.AlertUrl("id不正确！", "F_Manage.aspx");
                return;
            }
            gf_F bll = new gf_F();
            goodHelper.Model.gf_F model = bll.GetModel(long.Parse(id));
            lab_title.Text = model.title;
            lab_username.Text = model.username;
            lab_addtime.Text = model.addtime.ToString();
            htm_contents.Text = StringFormat.Invert(model.contents);
        }
    }
}
