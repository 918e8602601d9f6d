/*
 * Adds or edits a forum category, with the admin power check on every request. On first load,
 * action=edit loads the category by classID and fills the form; otherwise the new category is
 * placed under the parentID query value or at top level. Hidden fields carry the mode, parent and
 * class id across postbacks, and hiddenImgUrl carries the uploaded image path. btn_Save_Click
 * reads these to update or insert through gf_Class, then alerts and moves to ClassManage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using goodHelper.BLL;
namespace goodHelper.Web.SysAdmin
{
    public partial class ClassAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            goodHelper.Common.CheckPower.CheckAdminPower();
            if (!IsPostBack)
            {
                goodHelper.Model.gf_Class info = new goodHelper.Model.gf_Class();
                gf_Class bll = new gf_Class();
                if(goodHelper.Common.StringFormat.GetQuerystring("action") =="edit")
                {
                    if(goodHelper.Common.StringFormat.GetQuerystring("classID")=="")
                    {
                        goodHelper.Common.MessageBox.AlertUrl("修改出错", "ClassManage.aspx");
                    }
                    info = bll.GetModel(int.Parse(goodHelper.Common.StringFormat.GetQuerystring("classID")));
                    hiddenAction.Value = "edit";
                    // btn_Save_Click reloads the row from hiddenClassID rather than from the query
                    // string, so the edit target must be kept here.
                    hiddenParentID.Value = info.parentID.ToString();
                    hiddenClassID.Value = info.classId.ToString();
                    // parentID 0 marks a top-level category, the same "0" written for new
                    // top-level ones below.
                    if (info.parentID == 0)
                    {
                        labParentName.Text = "无上级分类（顶级）";
                    }
                    else
                    {
                        goodHelper.Model.gf_Class parentInfo = bll.GetModel(info.parentID);
                        labParentName.Text = parentInfo.className;
                    }
                    txtClassName.Text = info.className;
                    // FormatHtml is applied to the description on save, and Invert is applied
                    // before the text goes back into the text box.
                    txtDescription.Text = goodHelper.Common.StringFormat.Invert(info.description);
                    // Keeping the current image URL in hiddenImgUrl means a save without a new
                    // upload keeps the existing image.
                    hiddenImgUrl.Value = info.ImgUrl;
                    imgPreview.Src = info.ImgUrl;
                    labPageTitle.Text = "修改论坛版块";
                    btn_Save.Text = "保存修改";
                }
                else
                {
                    hiddenAction.Value = "add";
                    if (goodHelper.Common.StringFormat.GetQuerystring("parentID") == "")
                    {
                        hiddenParentID.Value = "0";
                        labParentName.Text = "无上级分类（顶级）";
                    }
                    else
                    {
                        // The parent's own classId is stored rather than the raw query text.
                        info = bll.GetModel(int.Parse(goodHelper.Common.StringFormat.GetQuerystring("parentID")));
                        hiddenParentID.Value = info.classId.ToString();
                        labParentName.Text = info.className;
                    }
                }
            }
        }

        protected void btn_UpLoad_Click(object sender, EventArgs e)
        {
            // SaveFile returns a pair. Element 0 is "1" on success, with element 1 holding the
            // saved path; otherwise element 1 holds the message to show.
            string[] res = goodHelper.Common.UploadFile.SaveFile(this.upfile.PostedFile);
            if (res[0] == "1")
            {
                hiddenImgUrl.Value = res[1];
                imgPreview.Src = res[1];
                labUpImgErrMsg.Text = "";
            }
            else
            {
                // A failed upload clears hiddenImgUrl, so a save after it stores an empty image
                // URL, in edit mode as well.
                hiddenImgUrl.Value = "";
                labUpImgErrMsg.Text = res[1];
            }
        }

        protected void btn_Save_Click(object sender, EventArgs e)
        {
            bool errMark = false;
            // Both length checks run before returning, so each field can show its own message; a
            // 21-character name and a 501-character description report both. Lengths are measured
            // on the raw input, before FormatHtml.
            if(this.txtClassName.Text.Length>20)
            {
                this.labClassNameErrMsg.Text = "<font color=red>添加的内容长度不能超过20字！</font>";
                errMark = true;
            }
            if (this.txtDescription.Text.Length > 500)
            {
                this.labDescriptionErrMsg.Text = "<font color=red>描述的内容长度不能超过500字！</font>";
                errMark = true;
            }
            if (errMark == true)
            {
                return;
            }


            gf_Class bll = new gf_Class();
            goodHelper.Model.gf_Class info = new goodHelper.Model.gf_Class();
            if (hiddenAction.Value == "edit")
            {
                // Edit reloads the stored row and changes only the name, image and description,
                // leaving parentID and the counters as stored.
                info = bll.GetModel(int.Parse(hiddenClassID.Value));
                info.className =this.txtClassName.Text;
                info.ImgUrl = hiddenImgUrl.Value;
                info.description = goodHelper.Common.StringFormat.FormatHtml(txtDescription.Text);
                bll.Update(info);
                goodHelper.Common.MessageBox.AlertUrl("修改成功","ClassManage.aspx");
            }
            else
            {
                info.parentID = int.Parse(hiddenParentID.Value);
                info.className = this.txtClassName.Text;
                info.ImgUrl = hiddenImgUrl.Value;
                info.description = goodHelper.Common.StringFormat.FormatHtml(txtDescription.Text);
                // A new category starts with zero counters, no last entry and an empty
                // managerUserID.
                info.lastThemeID = 0;
                info.managerUserID = "";
                info.themeCount = 0;
                info.replyCount = 0;
                bll.Add(info);
                goodHelper.Common.MessageBox.AlertUrl("添加成功", "ClassManage.aspx");
            }
        }
    }
}
