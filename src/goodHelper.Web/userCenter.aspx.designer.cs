namespace goodHelper.Web
{
    public partial class userCenter
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage userimg;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lab_EditImg;
        protected global::System.Web.UI.WebControls.Label lab_userName;
        protected global::System.Web.UI.WebControls.Label lab_exp;
        protected global::System.Web.UI.WebControls.Label lab_integral;
        protected global::System.Web.UI.WebControls.Label lab_gold;
        protected global::System.Web.UI.WebControls.Label lab_themeCount;
        protected global::System.Web.UI.WebControls.Label lab_replyCount;
        protected global::System.Web.UI.WebControls.Label lab_regDate;
        protected global::System.Web.UI.WebControls.Label lab_lastDate;
    }
}
