namespace goodHelper.Web.SysAdmin
{
    public partial class ClassDel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
