/*
 * Admin editor for an existing topic. The first load checks that fid is numeric, loads the topic,
 * shows its title and body through StringFormat.Invert, and keeps fid in a hidden field. Save
 * loads the record again by that id, writes the edited text through FormatHtml along with the
 * three flag checkboxes, and updates it, so every other field keeps its stored value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using goodHelper.BLL;
using goodHelper.Common;

namespace goodHelper.Web.SysAdmin
{
    public partial class F_Update : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckPower.CheckAdminPower();

            if (!IsPostBack)
            {
                string fid = StringFormat.GetQuerystring("fid");

                if (!StringFormat.IsNumber(fid))
                {
                    MessageBox.AlertUrl("fid不正确！", "AdminIndexMain.aspx");
                    return;
                }
                gf_F bll = new gf_F();
                goodHelper.Model.gf_F model = bll.GetModel(long.Parse(fid));
                // Stored text goes through Invert for editing and through FormatHtml again on
                // save, so these two calls need to stay paired.
                txtTitle.Text = StringFormat.Invert(model.title);
                hidden_fid.Value = fid;
                chk_IsAllTop.Checked = model.isAllTop;
                chk_IsTop.Checked = model.isTop;
                chk_IsWonderful.Checked = model.isWonderful;
                editorContent.Value = StringFormat.Invert(model.contents);
            }
        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            long fid = long.Parse(hidden_fid.Value);
            gf_F bll = new gf_F();
            goodHelper.Model.gf_F model = bll.GetModel(fid);
            // The 500-character limit is checked on the raw title, before FormatHtml changes its
            // length.
            if (txtTitle.Text.Length > 500)
            {
                MessageBox.Alert("标题太长了");
                return;
            }
            model.title = StringFormat.FormatHtml(txtTitle.Text);
            model.contents = StringFormat.FormatHtml(editorContent.Value);
            model.isAllTop = chk_IsAllTop.Checked;
            model.isTop = chk_IsTop.Checked;
            model.isWonderful = chk_IsWonderful.Checked;

            bll.Update(model);
            MessageBox.AlertUrl("修改成功！", "F_Manage.aspx");
        }
    }
}
