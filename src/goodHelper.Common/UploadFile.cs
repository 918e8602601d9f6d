/*
 * Saves an uploaded image under /upload and returns {"1", site-relative URL} or {"0", message}.
 * Only the lowercased extension is checked, against five image types. The file name is a
 * millisecond timestamp plus a GUID, so names do not collide, and the folder is created when
 * absent.
 */
using System;
using System.IO;
using System.Web;

namespace goodHelper.Common
{
    /// <summary>
    /// 上传图片
    /// </summary>
    public class UploadFile
    {
        /// <summary>
        /// 保存上传的图片，成功返回{"1",地址}，失败返回{"0",错误信息}
        /// </summary>
        public static string[] SaveFile(HttpPostedFile postedFile)
        {
            if (postedFile == null || postedFile.ContentLength == 0)
            {
                return new string[] { "0", "请选择上传的图片！" };
            }
            string ext = Path.GetExtension(postedFile.FileName).ToLower();
            if (Array.IndexOf(new string[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp" }, ext) < 0)
            {
                return new string[] { "0", "只能上传jpg、gif、png、bmp格式的图片！" };
            }
            string url = "/upload/" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N") + ext;
            string path = HttpContext.Current.Server.MapPath("~" + url);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            postedFile.SaveAs(path);
            return new string[] { "1", url };
        }
    }
}
