namespace goodHelper.Web.SysAdmin
{
    public partial class F_Update
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.HiddenField hidden_fid;
        protected global::System.Web.UI.WebControls.CheckBox chk_IsAllTop;
        protected global::System.Web.UI.WebControls.CheckBox chk_IsTop;
        protected global::System.Web.UI.WebControls.CheckBox chk_IsWonderful;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea editorContent;
        protected global::System.Web.UI.WebControls.Button btn_Save;
    }
}
