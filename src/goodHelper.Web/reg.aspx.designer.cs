namespace goodHelper.Web
{
    public partial class Reg
    {
        protected global::System.Web.UI.WebControls.TextBox txt_loginID;

        protected global::System.Web.UI.WebControls.TextBox txt_userName;

        protected global::System.Web.UI.WebControls.TextBox txt_password;

        protected global::System.Web.UI.WebControls.TextBox txt_rePassword;

        protected global::System.Web.UI.WebControls.TextBox txt_vali;

        protected global::System.Web.UI.WebControls.Button btn_Login;

        protected global::System.Web.UI.WebControls.Label lab_ErrMsg;
    }
}
