namespace goodHelper.Web.SysAdmin
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtLoginID;
        protected global::System.Web.UI.HtmlControls.HtmlInputPassword txtPwd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtVali;
        protected global::System.Web.UI.WebControls.ImageButton but_Submit;
        protected global::System.Web.UI.WebControls.Label labErrMsg;
    }
}
