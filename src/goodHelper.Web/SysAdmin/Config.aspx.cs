/*
 * Admin page for editing the site settings kept in SiteBase.config. On the first load the value of
 * each named node is copied into its form field. On save the file is loaded again, every node is
 * overwritten from its field, and the whole document is written back to disk. Load and save use
 * the same thirteen node names, so a setting added to one method has to be added to the other.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using goodHelper.Common;

namespace goodHelper.Web.SysAdmin
{
    public partial class Config : System.Web.UI.Page
    {
        /// <summary>
        /// The leading ../ reaches the folder above SysAdmin, where the master page loads
        /// SiteBase.config; Save resolves the same path through Server.MapPath.
        /// </summary>
        string fileUrl = "../SiteBase.config";

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckPower.CheckAdminPower();

            // Fields are filled only on the first load, because refilling them on a postback would
            // replace the admin's edits before btn_Save_Click reads them.
            if (!IsPostBack)
            {
                System.Xml.XmlDocument xdoc = XmlOperate.LoadXml(fileUrl);
                txt_webName.Text = XmlOperate.GetNodeListValue(xdoc, "webName");
                txt_webSite.Text = XmlOperate.GetNodeListValue(xdoc, "webSite");
                txt_keywords.Text = XmlOperate.GetNodeListValue(xdoc, "keywords");
                txt_description.Text = XmlOperate.GetNodeListValue(xdoc, "description");
                txt_filter.Text = XmlOperate.GetNodeListValue(xdoc, "filter");
                txt_F_exp.Text = XmlOperate.GetNodeListValue(xdoc, "F_exp");
                txt_F_integral.Text = XmlOperate.GetNodeListValue(xdoc, "F_integral");
                txt_F_gold.Text = XmlOperate.GetNodeListValue(xdoc, "F_gold");
                txt_R_exp.Text = XmlOperate.GetNodeListValue(xdoc, "R_exp");
                txt_R_integral.Text = XmlOperate.GetNodeListValue(xdoc, "R_integral");
                txt_R_gold.Text = XmlOperate.GetNodeListValue(xdoc, "R_gold");
                WaterSet.SelectedValue = XmlOperate.GetNodeListValue(xdoc, "WaterSet");
                txt_Water.Text = XmlOperate.GetNodeListValue(xdoc, "WaterTxt");
            }
        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            // Loading the file again means any node this form does not set keeps the value
            // currently stored in the file.
            System.Xml.XmlDocument xdoc = XmlOperate.LoadXml(fileUrl);
            XmlOperate.SetNodeListValue(xdoc, "webName", txt_webName.Text);
            XmlOperate.SetNodeListValue(xdoc, "webSite", txt_webSite.Text);
            XmlOperate.SetNodeListValue(xdoc, "keywords", txt_keywords.Text);
            XmlOperate.SetNodeListValue(xdoc, "description", txt_description.Text);
            XmlOperate.SetNodeListValue(xdoc, "filter", txt_filter.Text);
            XmlOperate.SetNodeListValue(xdoc, "F_exp", txt_F_exp.Text);
            XmlOperate.SetNodeListValue(xdoc, "F_integral", txt_F_integral.Text);
            XmlOperate.SetNodeListValue(xdoc, "F_gold", txt_F_gold.Text);
            XmlOperate.SetNodeListValue(xdoc, "R_exp", txt_R_exp.Text);
            XmlOperate.SetNodeListValue(xdoc, "R_integral", txt_R_integral.Text);
            XmlOperate.SetNodeListValue(xdoc, "R_gold", txt_R_gold.Text);
            XmlOperate.SetNodeListValue(xdoc, "WaterSet", WaterSet.SelectedValue);
            XmlOperate.SetNodeListValue(xdoc, "WaterTxt", txt_Water.Text);

            // Save writes the entire document back to the mapped path, replacing the file's
            // previous contents.
            xdoc.Save(Server.MapPath(fileUrl));
        }
    }
}
