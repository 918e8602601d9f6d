/*
 * Renders one page of entries for the category named by the fid query value. On first load it
 * checks fid and the page number p, then reads the category's themeCount to work out how many
 * pages there are. It clamps the requested page into that range and builds the pager HTML once
 * into PageTopShow, copying it to PageDownShow. It then binds that page's rows from gf_F.GetList
 * to datalistF. GetState and StateImg turn a row's flags and counters into a label string and an
 * icon tag.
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
namespace goodHelper.Web
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Fixed page size; the page count below and gf_F.GetList both use this value, so
                // they stay in step.
                int pageSize = 50;
                string sqlWhere = "";
                // A missing or non-numeric fid redirects to default.aspx; Response.Redirect(url)
                // ends the response, so the int.Parse(fid) further down only runs on a value
                // IsNumber accepted.
                string fid = StringFormat.GetQuerystring("fid");
                if (StringFormat.IsNumber(fid))
                {
                    sqlWhere += " classid=" + fid;
                }
                else
                {
                    Response.Redirect("default.aspx");
                }
                int pageIndex;
                // A missing or non-numeric p falls back to page 1; a numeric one is clamped into
                // range below.
                if (StringFormat.IsNumber(StringFormat.GetQuerystring("p")))
                {
                    pageIndex = int.Parse(StringFormat.GetQuerystring("p"));
                }
                else
                {
                    pageIndex = 1;
                }

                gf_Class classBll = new gf_Class();
                goodHelper.Model.gf_Class classInfo = classBll.GetModel(int.Parse(fid));
                int dataCount = classInfo.themeCount;//数据数目
                // Ceiling division: 120 entries at 50 per page gives 2 whole pages plus a
                // remainder of 20, so pageCount becomes 3.
                int pageCount = dataCount / pageSize;
                if (dataCount % pageSize > 0)
                {
                    pageCount++;
                }
                // A category with themeCount 0 still gets one page, so pageIndex clamps to 1 and
                // the pager shows a current page.
                if (pageCount < 1) { pageCount = 1; }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                // Requests past the end show the last page, e.g. p=9 with 3 pages renders page 3.
                if (pageIndex > pageCount)
                {
                    pageIndex = pageCount;
                }
                // The first write assigns rather than appends, so the pager markup starts fresh on
                // each first load.
                this.PageTopShow.InnerHtml = "<input  type=\"button\" class=\"but_new\" value=\"\" onclick=\"window.location='Post.aspx?fid=" + fid + "'\" onmouseover=\"this.className='but_new  but_new_h'\" onmouseout=\"this.className='but_new'\" />\n";
                this.PageTopShow.InnerHtml += "<span>总贴数：<font class=\"forange\">" + dataCount.ToString() + "</font>篇</span>\n"
                + "<span class=\"pgs\">";
                if (pageIndex > 1)
                {
                    this.PageTopShow.InnerHtml += "<a class=\"pages_next\" href=\"List.aspx?fid=" + fid+"&p="+(pageIndex - 1).ToString() + "\">上一页</a>\n";
                }
                // Up to two links before the current page, counted down so they come out in
                // ascending order; with pageIndex 2 only page 1 passes the > 0 check.
                for (int i = 2; i > 0; i--)
                {
                    if (pageIndex - i > 0)
                    {
                        this.PageTopShow.InnerHtml += "<a  href=\"List.aspx?fid=" + fid + "&p=" + (pageIndex - i).ToString() + "\" >" + (pageIndex - i).ToString() + "</a>\n";
                    }
                }
                this.PageTopShow.InnerHtml += "<a class='pcurr' >" + pageIndex.ToString() + "</a>\n";
                // Up to two links after the current page, never past pageCount; with pageIndex 3
                // of 4 only page 4 is added.
                for (int i = 1; i < 3; i++)
                {
                    if (pageIndex + i <= pageCount)
                    {
                        this.PageTopShow.InnerHtml += "<a href=\"List.aspx?fid=" + fid + "&p=" + (pageIndex + i).ToString() + "\" >" + (pageIndex + i).ToString() + "</a>\n";
                    }
                }
                if (pageIndex + 1 <= pageCount)
                {
                    this.PageTopShow.InnerHtml += "<a class=\"pages_next\" href=\"List.aspx?fid=" + fid + "&p=" + (pageIndex + 1).ToString() + "\">下一页</a>\n";
                }
                this.PageTopShow.InnerHtml += "</span>";
                // The jump box script reads the text input two siblings back, caps the number at
                // pageCount and navigates. Other values go through unchanged and are handled by
                // the p parsing on the next load.
                this.PageTopShow.InnerHtml += "<span>第<input type=\"text\" size=\"3\" class='ipt_pg' />页&nbsp;<a style=\"cursor: pointer\" class='btn_go' onclick=\"javascript:var value = parseInt(this.previousSibling.previousSibling.value); var page=(value>" + pageCount + ") ? " + pageCount + " : value;  location='/list.aspx?fid=" + fid + "&p='+page+''; return false;\">GO</a></span>";

                // The bottom pager is a copy of the finished top pager string, so both always
                // match.
                this.PageDownShow.InnerHtml = this.PageTopShow.InnerHtml;
                gf_F bll = new gf_F();
                // Uses the clamped pageIndex and the classid filter built above.
                DataTable dt = bll.GetList(pageSize, pageIndex, sqlWhere);
                this.datalistF.DataSource = dt.DefaultView;
                this.datalistF.DataBind();
            }
        }

        /// <summary>
        /// Global top takes precedence over top, so a row never gets both tags. The wonderful tag
        /// is added on its own, e.g. (true, true, true) gives "[总置顶][精华]".
        /// </summary>
        protected string GetState(bool isAllTop, bool isTop, bool isWonderful)
        {
            string showStr = "";
            if (isAllTop)
            {
                showStr += "[总置顶]";
            }
            else if (isTop)
            {
                showStr += "[置顶]";
            }
            if (isWonderful)
            {
                showStr += "[精华]";
            }
            return showStr;
        }
        /// <summary>
        /// Zero replies wins first. Otherwise the hot icon needs both hits over 2000 and replies
        /// over 50, e.g. 3000 hits with 40 replies gets the new icon.
        /// </summary>
        protected string StateImg(int hits, int replays)
        {
            if (replays == 0)
            {
                return "<img src=\"images/i_nor.gif\">";
            }
            else if (hits > 2000 && replays > 50)
            {
                return "<img src=\"images/i_hot.gif\">";
            }
            else
            {
                return "<img src=\"images/i_new.gif\">";
            }
        }
    }
}
