namespace goodHelper.Web
{
    public partial class thread
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageTop;

        protected global::System.Web.UI.WebControls.Localize htm_fAuthor;

        protected global::System.Web.UI.WebControls.Localize htm_fTitle;

        protected global::System.Web.UI.WebControls.Localize htm_fContent;

        protected global::System.Web.UI.WebControls.DataList datalistR;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PageDown;
    }
}
