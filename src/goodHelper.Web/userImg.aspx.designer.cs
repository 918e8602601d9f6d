namespace goodHelper.Web
{
    public partial class userImg
    {
        protected global::System.Web.UI.HtmlControls.HtmlImage userimg;
        protected global::System.Web.UI.WebControls.FileUpload upload_Img;
        protected global::System.Web.UI.WebControls.Button btn_upload;
        protected global::System.Web.UI.WebControls.Label lab_errMsg;
    }
}
