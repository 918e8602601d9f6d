namespace goodHelper.Web.SysAdmin
{
    public partial class ClassManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Localize ClassList;
    }
}
