/*
 * Builds the shared page header on the first load of each page: a breadcrumb trail for the current
 * forum section, the page title and meta tags from SiteBase.config, and a greeting whose links
 * depend on whether the userInfo cookie passes CheckPower.CheckCookie. The master page's Load runs
 * after the content page's Load, so the breadcrumb is built only when the content page has left
 * htm_Nav empty.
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
    public partial class Page : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Read from the fid query string when the master page object is created, and parsed only
        /// after IsNumber accepts it.
        /// </summary>
        private string classid = StringFormat.GetQuerystring("fid");
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (htm_Nav.Text == "")
                {
                    htm_Nav.Text = "<a href=\"default.aspx\" class=\"ghome\">论坛首页</a>";
                    if (StringFormat.IsNumber(classid))
                    {
                        gf_Class bll = new gf_Class();
                        goodHelper.Model.gf_Class model = bll.GetModel(int.Parse(classid));

                        // Each class id in the section's parentStr becomes one link, sorted by the
                        // orders column; the current section is then appended as a final link with
                        // no href.
                        DataTable dt = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable("select classid,className from gf_Class where classid in (" + model.parentStr + ") order by orders");
                        for (int i = 0; dt.Rows.Count > i; i++)
                        {
                            htm_Nav.Text += " > <a href=\"List.aspx?fid=" + dt.Rows[i]["classid"].ToString() + "\" class=\"ghome\">" + dt.Rows[i]["className"].ToString() + "</a>";
                        }
                        htm_Nav.Text += " > <a class=\"ghome\">" + model.className + "</a>";
                    }
                }

                System.Xml.XmlDocument xdoc = XmlOperate.LoadXml("SiteBase.config");
                Base.SetPageInfo(Page, XmlOperate.GetNodeListValue(xdoc, "webName"), XmlOperate.GetNodeListValue(xdoc, "keywords"), XmlOperate.GetNodeListValue(xdoc, "description"), "");


                // A cookie that passes the check supplies the userName shown in the greeting; any
                // other visitor gets the guest text with login and register links.
                if (CheckPower.CheckCookie(Request.Cookies["userInfo"]))
                {
                    HttpCookie cookies = Request.Cookies["userInfo"];
                    user_info.InnerHtml = "欢迎回来：<strong>" + cookies["userName"].ToString() + "</strong> <em>|</em> <a href=\"userCenter.aspx\">用户中心</a>  <em>|</em> <a href=\"login.aspx?act=out\">退出</a>  <em>|</em>";

                }
                else
                {
                    user_info.InnerHtml = "欢迎您：<strong>游客</strong> <em>|</em> <a href=\"login.aspx\">登录</a>  <em>|</em>  <a href=\"reg.aspx\">注册</a> <em>|</em>";

                }
            }
        }
    }
}
