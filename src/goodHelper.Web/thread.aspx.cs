/*
 * Displays one forum topic and a page of its replies. The numeric pid and fid query values select
 * the topic and build links. The topic's title, content and author card are written into Localize
 * controls, and a pager built from the reply count is written into PageTop and copied to PageDown.
 * Replies for the clamped page number are then bound to datalistR. All of this runs only on the
 * first request, not on postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using goodHelper.Common;
using goodHelper.BLL;
using goodHelper.Model;


namespace goodHelper.Web
{
    public partial class thread : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack) {
                string fid = StringFormat.GetQuerystring("fid");
                string pid = StringFormat.GetQuerystring("pid");
                int page = 0;
                // The one-argument Response.Redirect ends the request, so a bad fid or pid stops
                // processing here.
                if (fid == "" || !StringFormat.IsNumber(fid)) {
                    Response.Redirect("Error.htm");
                }
                if (pid == "" || !StringFormat.IsNumber(pid)) {
                    Response.Redirect("Error.htm");
                }
                // A missing or non-numeric page value falls back to page 1.
                if (StringFormat.IsNumber(StringFormat.GetQuerystring("page"))) {
                    page = int.Parse(StringFormat.GetQuerystring("page"));
                }
                else {
                    page = 1;
                }

                goodHelper.BLL.gf_F fBll = new goodHelper.BLL.gf_F();
                goodHelper.Model.gf_F fInfo = fBll.GetShowModel(long.Parse(pid));
                if (fInfo.fid.ToString() == "") {
                    Response.Redirect("Error.htm");
                }
                this.htm_fTitle.Text = "<span><font>发布时间："+fInfo.addtime.ToString("yyyy-MM-dd HH:mm:ss")+"</font> <em>[楼主]</em></span><strong>"+fInfo.title+"</strong>";
                this.htm_fContent.Text = StringFormat.Invert(fInfo.contents);
                this.htm_fAuthor.Text = GetUserInfo(fInfo.userid);

                // Page count is a ceiling division: 45 replies with 20 per page give (45+19)/20 =
                // 3 pages; zero replies give 0, which is raised to 1 below so the pager always has
                // a current page.
                int pageSize = 20,totalCount= fInfo.replays,pageCount= (fInfo.replays + pageSize - 1)/pageSize;
                if (pageCount < 1) { pageCount = 1; }
                // An out-of-range page is clamped, so page=9 with 3 pages shows page 3.
                if (page > pageCount) { page = pageCount; }

                this.PageTop.InnerHtml = "<input name=\"\" type=\"button\" class=\"but_new\" value=\"\" onclick=\"window.location='post.aspx?fid="+fid+"'\" onmouseover=\"this.className = 'but_new but_new_h'\" onmouseout=\"this.className = 'but_new'\" />";
                this.PageTop.InnerHtml += "<input name=\"\" type=\"button\" class=\"but_reply\" value=\"\" onclick=\"window.location='reply.aspx?pid="+pid+"&fid="+fid+"'\" onmouseover=\"this.className = 'but_reply but_reply_h'\" onmouseout=\"this.className = 'but_reply'\"  />";
                this.PageTop.InnerHtml += "<span>回复数：<font class=\"forange\">"+totalCount+"</font>篇  查看数：<font class=\"forange\">" + fInfo.hits.ToString() + "</font>次</span>";


                // Pager layout: previous link, up to two page numbers on each side of the current
                // one, then next link; e.g. page 4 of 5 renders 上一页 2 3 [4] 5 下一页.
                this.PageTop.InnerHtml += "<span class=\"pgs\">";
                if (page > 1)
                { this.PageTop.InnerHtml += "<a class=\"pages_next\" href=\"/thread.aspx?fid=" + fid + "&pid=" + pid + "&page=" + (page - 1).ToString() + "\">上一页</a>"; }
                // j counts down from 2 so the lower page numbers come out in ascending order
                // before the current page.
                for (int j = 2; j > 0; j--)
                {
                    if (page - j > 0)
                    {
                        this.PageTop.InnerHtml += "<a href='thread.aspx?fid=" + fid + "&pid=" + pid + "&page=" + (page - j).ToString() + "'>" + (page - j).ToString() + "</a>";
                    }
                }
                this.PageTop.InnerHtml += "<a class='pcurr' >" + page.ToString() + "</a>";
                for (int j = 1; j < 3; j++)
                {
                    if (page + j <= pageCount)
                    {
                        this.PageTop.InnerHtml += "<a href='thread.aspx?fid=" + fid + "&pid=" + pid + "&page=" + (page + j).ToString() + "'>" + (page + j).ToString() + "</a>";
                    }
                }
                if (page < pageCount)
                { this.PageTop.InnerHtml += "<a class=\"pages_next\" href=\"/thread.aspx?fid=" + fid + "&pid=" + pid + "&page=" + (page + 1).ToString() + "\">下一页</a>"; }
                this.PageTop.InnerHtml += "</span>";

                // The same pager markup is reused at the bottom of the list.
                PageDown.InnerHtml=PageTop.InnerHtml;

                
                goodHelper.BLL.gf_R rBll = new goodHelper.BLL.gf_R();
                // Replies are filtered by a column named fid holding the topic's pid, with the
                // page size and clamped page number passed for paging.
                DataTable dt = rBll.GetList(pageSize, page, "fid="+pid);
                datalistR.DataSource = dt.DefaultView;
                datalistR.DataBind();
            }

        }

        /// <summary>
        /// Builds the author card HTML from the user model fetched by id; a broken avatar image
        /// falls back to /images/default.gif in the browser.
        /// </summary>
        protected string GetUserInfo(long userid) {
            goodHelper.BLL.gf_UserInfo user = new goodHelper.BLL.gf_UserInfo();
            goodHelper.Model.gf_UserInfo model = user.GetModel(userid);
            string str = "";
            str += "<div class=\"authorinfo\">\n";
            str += "  <span class=\"arrow\"></span>\n";
            str += "  <div class=\"author_photo\">\n";
            str += "    <div class=\"author_photo_in\"><span class=\"author_photo_bg\"></span>\n";
            str += "      <img src=\"" + model.userImg + "\" onerror=\"this.src = '/images/default.gif'\" />\n";
            str += "    </div>\n";
            str += "  </div>\n";
            str += "         <p class=\"uname\"><a href=\"userCenter.aspx?uid="+model.userid+"\">"+ model.userName+"</a></p>";
            str += "  <dl>\n";
            str += "    <dt>主题：</dt><dd><strong>" + model.themeCount.ToString() + "</strong></dd>\n";
            str += "    <dt>经验：</dt><dd><strong>" + model.exp.ToString() + "</strong></dd>\n";
            str += "    <dt>积分：</dt><dd><strong>" + model.integral.ToString() + "</strong></dd>\n";
            str += "    <dt>金币：</dt><dd><strong>" + model.gold.ToString() + "</strong></dd>\n";
            str += "  </dl>\n";
            str += "</div>\n";
            return str;
        }


        /// <summary>
        /// Thin wrapper over StringFormat.Invert, the same transform applied to the topic content.
        /// </summary>
        protected string FormatString(string str) {
            return StringFormat.Invert(str);
        }

    }
}
