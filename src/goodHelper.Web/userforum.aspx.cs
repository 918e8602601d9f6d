/*
 * Lists the topics posted by one user, pagesize rows at a time. The user id comes from the uid
 * query string when it is numeric, otherwise from the userid value of a userInfo cookie that
 * passes the check, and without either the visitor is sent to login. After that the page follows
 * the same flow as the search page: count the rows, set the paging controls, bind page 1, then
 * rebind from the paging handlers with a userid filter and GetClassName lookups against dt_class.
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
using goodHelper.DALFactory;

namespace goodHelper.Web
{
    public partial class userforum : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by the page-count arithmetic and by gf_F.GetList, so both split the rows the same
        /// way.
        /// </summary>
        public int pagesize = 20;//常量每页显示20条记录
        /// <summary>
        /// Spliced directly into the SQL text by GetCountPage and FDataBind, so it reaches them
        /// only after Page_Load has confirmed it is numeric.
        /// </summary>
        public string userid = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling htm_Nav here stops the master page, whose Load runs later, from building its
            // section breadcrumb.
            Localize nav = (Localize)Page.Master.FindControl("htm_Nav");
            nav.Text = "<a href=\"default.aspx\" class=\"ghome\">论坛首页</a> > <a href=\"\" class=\"ghome\">用户中心</a>";

            // Runs on every request, postbacks included, so dt_class is filled whenever FDataBind
            // rebinds.
            bll = new gf_Class();
            dt_class = bll.GetList("");

            userid = StringFormat.GetQuerystring("uid");
            // uid=15 selects user 15; uid=abc or no uid falls back to the cookie; with no valid
            // cookie, userid stays empty and the visitor is sent to login.
            if (userid == "" || !StringFormat.IsNumber(userid))
            {
                if (CheckPower.CheckCookie(Request.Cookies["userInfo"]))
                {

                    HttpCookie cookies = Request.Cookies["userInfo"];
                    userid = cookies["userid"].ToString();
                }
                else
                {
                    userid = "";
                }
                if (userid == "")
                {
                    Response.Redirect("login.aspx?act=userForum");
                }
            }
            // Also catches a cookie userid that is present but not numeric; the redirect ends the
            // response before any query runs.
            if (!StringFormat.IsNumber(userid))
            {
                Response.Redirect("login.aspx?act=userForum");
            }
            if (!IsPostBack)
            {
                GetCountPage();
                FDataBind(1);
            }
        }
        /// <summary>
        /// 统计记录数，总页数
        /// </summary>
        protected void GetCountPage()
        {
            string strsql = "select count(fid) from gf_F where userid=" + userid;
            //绑定总记录数
            int recordCount = (int)DataOperate.CreateDAL_DBO().GetSingle(strsql);
            // Rounds up: 41 topics give 41/20+1 = 3 pages, 20 give 1, and 0 give 0, and the last
            // two cases disable paging.
            int pageCount = recordCount % pagesize == 0 ? recordCount / pagesize : recordCount / pagesize + 1;
            this.lab_DataCount.Text = recordCount.ToString();
            //绑定总页数
            this.lab_PageCount.Text = pageCount.ToString();

            //判断分页Linkbutton的Enabled属性
            if (pageCount == 0 || pageCount == 1)
            {
                //查询全不出来或则只有一页
                this.btn_UpperPage.Enabled = false;
                this.btn_LowerPage.Enabled = false;
                this.txt_JumpPage.ReadOnly = true;
                this.btn_JumpPage.Enabled = false;
            }
            else
            {
                //超过一页
                this.btn_UpperPage.Enabled = true;
                this.btn_LowerPage.Enabled = true;
                this.txt_JumpPage.ReadOnly = false;
                this.btn_JumpPage.Enabled = true;
            }

        }
        protected void FDataBind(int pageIndex)
        {
            // Must match the condition in GetCountPage, or the page count will not fit the rows
            // shown.
            string swhere = " userid=" + userid;

            gf_F bllF = new gf_F();

            DataTable dt = bllF.GetList(pagesize, pageIndex, swhere);
            datalistF.DataSource = dt.DefaultView;
            datalistF.DataBind();
            // Stored in the label so the paging handlers can read the current page on the next
            // postback.
            this.lab_PageIndex.Text = pageIndex.ToString();
        }
        //单击事件
        protected void btn_JumpPage_Click(object sender, EventArgs e)
        {
            int pageCount = int.Parse(this.lab_PageCount.Text);
            int pageNow = int.Parse(this.lab_PageIndex.Text);

            int tempPage = 1;
            bool flg = false;

            try
            {
                // Text that is not an integer leaves flg false and the click is ignored.
                tempPage = int.Parse(this.txt_JumpPage.Text);
                flg = true;
            }
            catch (Exception)
            {
                flg = false;
            }
            if (flg)
            {
                // Out-of-range input is moved into range: 9 with 3 pages becomes 3, and 0 becomes
                // 1; the list is rebound only if the page changes.
                if (tempPage > pageCount)
                {
                    tempPage = pageCount;
                }
                else
                {
                    if (tempPage < 1)
                    {
                        tempPage = 1;
                    }
                }
                if (pageNow != tempPage)
                {
                    FDataBind(tempPage);
                }
            }
        }
        protected void btn_UpperPage_Click(object sender, EventArgs e)
        {
            int pageNow = int.Parse(this.lab_PageIndex.Text);
            // Stops at page 1.
            if (pageNow > 1)
            {
                pageNow = pageNow - 1;
                FDataBind(pageNow);
            }
        }
        protected void btn_LowerPage_Click(object sender, EventArgs e)
        {
            int pageCount = int.Parse(this.lab_PageCount.Text);
            int pageNow = int.Parse(this.lab_PageIndex.Text);

            // Stops at the page count stored by GetCountPage.
            if (pageNow < pageCount)
            {
                pageNow = pageNow + 1;
                FDataBind(pageNow);
            }
        }

        gf_Class bll;
        DataTable dt_class;

        /// <summary>
        /// 得到栏目名称
        /// </summary>        
        protected string GetClassName(object classid)
        {
            // Compares the string forms of the ids one row at a time and gives an empty string
            // when no section matches.
            for (int i = 0; i < dt_class.Rows.Count; i++)
            {
                if (classid.ToString() == dt_class.Rows[i]["classid"].ToString())
                {
                    return dt_class.Rows[i]["className"].ToString();
                }
            }
            return "";

        }
    }
}
