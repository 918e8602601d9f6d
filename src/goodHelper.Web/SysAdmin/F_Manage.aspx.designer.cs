namespace goodHelper.Web.SysAdmin
{
    public partial class F_Manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txt_Search;
        protected global::System.Web.UI.WebControls.Button btn_Search;
        protected global::System.Web.UI.WebControls.HiddenField hidden_SearchTxt;
        protected global::System.Web.UI.WebControls.DataList datalistF;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl downHtml;
        protected global::System.Web.UI.WebControls.Label lab_DataCount;
        protected global::System.Web.UI.WebControls.Label lab_PageCount;
        protected global::System.Web.UI.WebControls.LinkButton btn_UpperPage;
        protected global::System.Web.UI.WebControls.Label lab_PageIndex;
        protected global::System.Web.UI.WebControls.LinkButton btn_LowerPage;
        protected global::System.Web.UI.WebControls.TextBox txt_JumpPage;
        protected global::System.Web.UI.WebControls.Button btn_JumpPage;
    }
}
