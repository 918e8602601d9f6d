namespace goodHelper.Web
{
    public partial class Login
    {
        protected global::System.Web.UI.WebControls.TextBox txt_loginID;
        protected global::System.Web.UI.WebControls.TextBox txt_password;
        protected global::System.Web.UI.WebControls.TextBox txt_vali;
        protected global::System.Web.UI.WebControls.Button btn_Login;
        protected global::System.Web.UI.WebControls.Label lab_ErrMsg;
    }
}
