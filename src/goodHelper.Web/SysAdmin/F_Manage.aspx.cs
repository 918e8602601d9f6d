/*
 * Admin listing of gf_F entries with title search and postback paging. The search text lives in
 * hidden_SearchTxt, and the current page and page count in the lab_PageIndex and lab_PageCount
 * labels; every handler reads its state back from those controls. GetCountPage runs before
 * FDataBind whenever the filter or the data change, because the paging handlers rely on the count
 * it writes. Row commands redirect to view or edit pages, or delete and rebind.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using goodHelper.BLL;
using goodHelper.Common;
namespace goodHelper.Web.SysAdmin
{
    public partial class F_Manage : System.Web.UI.Page
    {
        /// <summary>
        /// Page size shared by the count in GetCountPage and by GetList in FDataBind.
        /// </summary>
        public int pagesize = 20;
        protected void Page_Load(object sender, EventArgs e)
        {
            CheckPower.CheckAdminPower();
            if (!IsPostBack)
            {
                GetCountPage();
                FDataBind(1);
            }
        }
        protected void GetCountPage()
        {
            // Quotes are doubled because the text sits inside a quoted LIKE literal. FormatHtml is
            // applied here as in FDataBind, so the count and the list filter on the same text.
            string searchTxt = (StringFormat.FormatHtml(hidden_SearchTxt.Value) ?? "").Replace("'", "''");
            int dataTotal =(int)DALFactory.DataOperate.CreateDAL_DBO().GetSingle("select count(fid) from gf_F where title like '%" + searchTxt + "%'");
            // Ceiling division: 45 matches at 20 per page gives 3 pages; 0 matches gives 0.
            int pageCount = dataTotal % pagesize == 0 ? dataTotal / pagesize : dataTotal / pagesize + 1;
            lab_DataCount.Text = dataTotal.ToString();
            lab_PageCount.Text = pageCount.ToString();
            // With 0 or 1 pages every navigation control is disabled or read-only.
            if (pageCount == 0 || pageCount == 1)
            {
                btn_UpperPage.Enabled = false;
                btn_LowerPage.Enabled = false;
                txt_JumpPage.ReadOnly = true;
                btn_JumpPage.Enabled = false;
            }
            else
            {
                btn_UpperPage.Enabled = true;
                btn_LowerPage.Enabled = true;
                txt_JumpPage.ReadOnly = false;
                btn_JumpPage.Enabled = true;
            }
        }
        protected void FDataBind(int pageIndex)
        {
            string searchTxt = (StringFormat.FormatHtml(hidden_SearchTxt.Value) ?? "").Replace("'", "''");
            string sqlWhere = "";
            // An empty search passes no filter to GetList.
            if (searchTxt != "")
            {
                sqlWhere = " title like '%" + searchTxt + "%'";
            }
            gf_F bll = new gf_F();
            DataTable dt = bll.GetList(pagesize, pageIndex, sqlWhere);
            this.datalistF.DataSource = dt.DefaultView;
            this.datalistF.DataBind();
            // This label is the only record of the current page between postbacks.
            this.lab_PageIndex.Text = pageIndex.ToString();
        }

        protected void btn_Search_Click(object sender, EventArgs e)
        {
            // The trimmed text is kept in the hidden field so later paging uses the same filter.
            hidden_SearchTxt.Value = txt_Search.Text.Trim();
            //跳转到第1页显示
            GetCountPage();
            FDataBind(1);
        }

        protected void btn_JumpPage_Click(object sender, EventArgs e)
        {
            int pageCount = int.Parse(this.lab_PageCount.Text);
            int oldpageIndex = int.Parse(this.lab_PageIndex.Text);
            int jumpIndex = 1;
            bool jumpRight = false;
            // Non-numeric input leaves jumpRight false and the handler does nothing.
            try
            {
                jumpIndex = int.Parse(this.txt_JumpPage.Text);
                jumpRight = true;
            }
            catch (Exception)
            {
                jumpRight = false;
            }
            if (jumpRight == true)
            {
                // Out-of-range targets clamp: 9 with 3 pages goes to 3, and 0 or less goes to 1.
                // Nothing rebinds when the target equals the current page.
                if (jumpIndex > pageCount)
                {
                    jumpIndex = pageCount;
                }
                else if (jumpIndex < 1)
                {
                    jumpIndex = 1;
                }
                if (oldpageIndex != jumpIndex)
                {
                    FDataBind(jumpIndex);
                }
            }
        }

        protected void btn_UpperPage_Click(object sender, EventArgs e)
        {
            int oldpageIndex = int.Parse(this.lab_PageIndex.Text);
            // On page 1 the handler does nothing.
            if (oldpageIndex > 1)
            {
                oldpageIndex--;
                FDataBind(oldpageIndex);
            }
        }

        protected void btn_LowerPage_Click(object sender, EventArgs e)
        {
            int pageCount = int.Parse(this.lab_PageCount.Text);
            int oldpageIndex = int.Parse(this.lab_PageIndex.Text);
            if (oldpageIndex < pageCount)
            {
                oldpageIndex++;
                FDataBind(oldpageIndex);
            }
        }

        /// <summary>
        /// CommandName picks the action and CommandArgument carries the row id; any other command
        /// name is ignored.
        /// </summary>
        protected void datalistF_ItemCommand(object source,DataListCommandEventArgs e)
        {
            string opt = e.CommandName;
            switch (opt)  
            {
                case ("show"):
                     Response.Redirect("show.aspx?id="+ e.CommandArgument.ToString());
                     break;
                 case ("update"):
                     Response.Redirect("f_update.aspx?fid=" + e.CommandArgument.ToString());
                     break;
                case ("delete"):
                Delete_F(e.CommandArgument.ToString());
                     break;
            }

        }
        protected void Delete_F(string fid)
        {
            goodHelper.BLL.gf_F bll = new goodHelper.BLL.gf_F();
            bll.Delete(long.Parse(fid));
            // The count is refreshed before rebinding at the same page index, so the labels
            // reflect the deletion.
            GetCountPage();
            FDataBind(int.Parse(lab_PageIndex.Text));
        }
    }
}
