public partial class _Default
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ListForum;
}
