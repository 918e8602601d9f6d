namespace goodHelper.Web.SysAdmin
{
    public partial class AdminIndexLeft
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl menu;
    }
}
