namespace goodHelper.Web.SysAdmin
{
    public partial class ClassAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label labPageTitle;
        protected global::System.Web.UI.WebControls.Label labParentName;
        protected global::System.Web.UI.WebControls.HiddenField hiddenParentID;
        protected global::System.Web.UI.WebControls.TextBox txtClassName;
        protected global::System.Web.UI.WebControls.Label labClassNameErrMsg;
        protected global::System.Web.UI.WebControls.FileUpload upfile;
        protected global::System.Web.UI.WebControls.Button btn_UpLoad;
        protected global::System.Web.UI.WebControls.HiddenField hiddenImgUrl;
        protected global::System.Web.UI.HtmlControls.HtmlImage imgPreview;
        protected global::System.Web.UI.WebControls.Label labUpImgErrMsg;
        protected global::System.Web.UI.WebControls.TextBox txtDescription;
        protected global::System.Web.UI.WebControls.Label labDescriptionErrMsg;
        protected global::System.Web.UI.WebControls.HiddenField hiddenAction;
        protected global::System.Web.UI.WebControls.HiddenField hiddenClassID;
        protected global::System.Web.UI.WebControls.Button btn_Save;
    }
}
