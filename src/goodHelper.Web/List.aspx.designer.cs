namespace goodHelper.Web
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageTopShow;
        protected global::System.Web.UI.WebControls.DataList datalistF;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageDownShow;
    }
}
