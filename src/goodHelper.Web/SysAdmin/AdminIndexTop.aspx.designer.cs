namespace goodHelper.Web.SysAdmin
{
    public partial class AdminIndexTop
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
