namespace goodHelper.Web
{
    public partial class Search
    {
        protected global::System.Web.UI.WebControls.DataList datalistF;
        protected global::System.Web.UI.WebControls.Label lab_DataCount;
        protected global::System.Web.UI.WebControls.Label lab_PageCount;
        protected global::System.Web.UI.WebControls.LinkButton btn_UpperPage;
        protected global::System.Web.UI.WebControls.Label lab_PageIndex;
        protected global::System.Web.UI.WebControls.LinkButton btn_LowerPage;
        protected global::System.Web.UI.WebControls.TextBox txt_JumpPage;
        protected global::System.Web.UI.WebControls.Button btn_JumpPage;
    }
}
