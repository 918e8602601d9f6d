/*
 * Lists every category as table rows in the ClassList literal, after the admin power check. Rows
 * come from gf_Class.GetList("") in the order returned. Each row is indented by its depth, marked
 * by whether it has children, and given add-child, edit and delete links keyed by classID.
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
namespace goodHelper.Web.SysAdmin
{
    public partial class ClassManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            goodHelper.Common.CheckPower.CheckAdminPower();
            if (!IsPostBack)
            {
                goodHelper.BLL.gf_Class bll = new gf_Class();
                DataTable dt = bll.GetList("");
                string depthStr = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ClassList.Text += "<tr class=\"hover\">\n";
                   
                    // Two non-breaking spaces per depth level, so depth 2 gives four before the
                    // icon.
                    for (int k = 0; k < int.Parse(dt.Rows[i]["depth"].ToString()); k++)
                    {
                        depthStr += "&nbsp;&nbsp;";
                    }
                    // A child count above zero picks the expandable icon; zero picks the leaf
                    // icon.
                    if (int.Parse(dt.Rows[i]["child"].ToString()) > 0)
                    {
                        depthStr += "<img src='images/plusfollow.gif'>";
                    }
                    else
                    {
                        depthStr += "<img src='images/nofollow.gif'>";
                    } 
                    ClassList.Text += "<td>" + depthStr + dt.Rows[i]["className"].ToString()+ "</td>\n";
                    ClassList.Text += "<td>" + dt.Rows[i]["description"].ToString() + "</td>\n";
                    // The same classID fills all three {0} placeholders.
                    ClassList.Text += string.Format("<td><a href=\"ClassAdd.aspx?parentID={0}\">添加下级分类</a>　<a href=\"ClassAdd.aspx?action=edit&classID={0}\">修改</a> <a href=\"ClassDel.aspx?classID={0}\">删除</a></td>\n", dt.Rows[i]["classID"].ToString());
                     
                    // depthStr is reset after each row so indentation does not carry into the next
                    // one.
                    ClassList.Text += "</tr>\n"; depthStr = "";
                }
            }
        }
    }
}
