namespace goodHelper.Web.SysAdmin
{
    public partial class show
    {
        protected global::System.Web.UI.WebControls.Label lab_title;
        protected global::System.Web.UI.WebControls.Label lab_username;
        protected global::System.Web.UI.WebControls.Label lab_addtime;
        protected global::System.Web.UI.WebControls.Localize htm_contents;
    }
}
