/*
 * Fills a Web Forms page's head: sets the title, then appends a keywords meta tag, a description
 * meta tag and headHtml as an unencoded literal, in that order, so headHtml lands after both tags.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace goodHelper.Common
{
    /// <summary>
    /// 页面公共方法
    /// </summary>
    public class Base
    {
        /// <summary>
        /// 设置页面标题、关键字、描述及其它头部内容
        /// </summary>
        public static void SetPageInfo(Page page, string title, string keywords, string description, string headHtml)
        {
            page.Title = title;
            HtmlMeta meta = new HtmlMeta();
            meta.Name = "keywords";
            meta.Content = keywords;
            page.Header.Controls.Add(meta);
            meta = new HtmlMeta();
            meta.Name = "description";
            meta.Content = description;
            page.Header.Controls.Add(meta);
            page.Header.Controls.Add(new LiteralControl(headHtml));
        }
    }
}
