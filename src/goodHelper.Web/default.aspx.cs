/*
 * Builds the home page's list of top-level sections (parentID 0) as raw HTML, one li per section
 * with image, name, description and enter link, grouped two per ul.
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
using goodHelper.DALFactory;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            gf_Class bll = new gf_Class();
            DataTable dt = bll.GetList(" parentID=0");

            ListForum.InnerHtml = "";
            string url = "";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                url = "list.aspx?fid=" + dt.Rows[i]["classid"].ToString();
                // Five sections: i=0 opens a ul and i=1 closes it, i=2 and i=3 do the same, and
                // i=4 opens and closes its own ul as the last row; with no rows nothing is
                // written.
                if (i % 2 == 0)
                {
                    ListForum.InnerHtml += "<ul>\n";
                }
                ListForum.InnerHtml += "<li>\n";
                ListForum.InnerHtml += "  <dl>\n";
                ListForum.InnerHtml += "    <dt><a href=\"" + url + "\"><img alt=\"" + dt.Rows[i]["className"].ToString() + "\" src=\"" + dt.Rows[i]["ImgUrl"].ToString() + "\" width='64' height='73' /></a></dt>\n";
                ListForum.InnerHtml += "    <dd><strong><a href=\"" + url + "\">" + dt.Rows[i]["className"].ToString() + "</a></strong>\n";
                ListForum.InnerHtml += "      <p>" + dt.Rows[i]["description"].ToString() + "</p>\n";
                ListForum.InnerHtml += "      <a class=\"btn_enter\" href=\"" + url + "\">进入板块</a>\n";
                ListForum.InnerHtml += "    </dd>\n";
                ListForum.InnerHtml += "  </dl>\n";
                ListForum.InnerHtml += "</li>\n";
                if (i % 2 == 1 || i == dt.Rows.Count - 1)
                {
                    ListForum.InnerHtml += "</ul>\n";
                }


            }
        }
    }
}
