namespace goodHelper.Web
{
    public partial class reply
    {
        protected global::System.Web.UI.WebControls.TextBox txt_title;
        protected global::System.Web.UI.WebControls.HiddenField hidden_fid;
        protected global::System.Web.UI.WebControls.HiddenField hidden_classid;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea editorContent;
        protected global::System.Web.UI.WebControls.TextBox txt_vali;
        protected global::System.Web.UI.WebControls.Button btn_Save;
        protected global::System.Web.UI.WebControls.Button btn_Back;
    }
}
