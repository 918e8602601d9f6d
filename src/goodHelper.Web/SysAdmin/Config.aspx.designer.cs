namespace goodHelper.Web.SysAdmin
{
    public partial class Config
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_webName;
        protected global::System.Web.UI.WebControls.TextBox txt_webSite;
        protected global::System.Web.UI.WebControls.TextBox txt_keywords;
        protected global::System.Web.UI.WebControls.TextBox txt_description;
        protected global::System.Web.UI.WebControls.TextBox txt_filter;
        protected global::System.Web.UI.WebControls.TextBox txt_F_exp;
        protected global::System.Web.UI.WebControls.TextBox txt_F_integral;
        protected global::System.Web.UI.WebControls.TextBox txt_F_gold;
        protected global::System.Web.UI.WebControls.TextBox txt_R_exp;
        protected global::System.Web.UI.WebControls.TextBox txt_R_integral;
        protected global::System.Web.UI.WebControls.TextBox txt_R_gold;
        protected global::System.Web.UI.WebControls.RadioButtonList WaterSet;
        protected global::System.Web.UI.WebControls.TextBox txt_Water;
        protected global::System.Web.UI.WebControls.Button btn_Save;
    }
}
