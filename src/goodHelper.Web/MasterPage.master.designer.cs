namespace goodHelper.Web
{
    public partial class Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl user_info;
        protected global::System.Web.UI.WebControls.Localize htm_Nav;
    }
}
