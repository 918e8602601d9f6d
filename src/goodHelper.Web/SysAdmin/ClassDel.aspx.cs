/*
 * Admin-only deletion of one category chosen by the numeric classID query value. It looks up child
 * categories, alerts if any exist, calls the delete and sends the browser back to
 * ClassManage.aspx; a missing or non-numeric ID just redirects there.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using goodHelper.Common;
using goodHelper.BLL;
using goodHelper.IDAL;
using goodHelper.DALFactory;


namespace goodHelper.Web.SysAdmin
{
    /// <summary>
    /// 删除栏目页面
    /// </summary>
    public partial class ClassDel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            CheckPower.CheckAdminPower();

            if (StringFormat.IsNumber(StringFormat.GetQuerystring("classID")))
            {

                gf_Class bll = new gf_Class();
                // parentStr is wrapped in commas so that its first and last entries can be matched
                // too; the ID reaching this filter has already passed the IsNumber check.
                DataTable dt = bll.GetList("','+parentStr+',' like ',%" + StringFormat.GetQuerystring("classID") + ",%'");
                if (dt.Rows.Count > 0)
                {
                    MessageBox.AlertUrl("分类下还有子分类，不可删除！", "ClassManage.aspx");
                }


                bll.Delete(int.Parse(StringFormat.GetQuerystring("classID")));


                MessageBox.AlertUrl("删除成功！", "ClassManage.aspx");
            }
            else
            {
                Response.Redirect("ClassManage.aspx");
            }
        }
    }
}
