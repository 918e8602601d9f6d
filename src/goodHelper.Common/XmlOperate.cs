/*
 * LoadXml maps the path against the current request, so a relative path resolves from the page's
 * folder. The node helpers use the first element with the given tag anywhere in the document,
 * giving "" or doing nothing when there is none. Changes stay in the in-memory document; nothing
 * here saves it.
 */
using System.Web;
using System.Xml;

namespace goodHelper.Common
{
    /// <summary>
    /// XML配置文件读写
    /// </summary>
    public class XmlOperate
    {
        /// <summary>
        /// 加载XML文件（相对当前页面的路径）
        /// </summary>
        public static XmlDocument LoadXml(string path)
        {
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(HttpContext.Current.Server.MapPath(path));
            return xdoc;
        }

        /// <summary>
        /// 读取节点的值
        /// </summary>
        public static string GetNodeListValue(XmlDocument xdoc, string nodeName)
        {
            XmlNodeList list = xdoc.GetElementsByTagName(nodeName);
            return list.Count > 0 ? list[0].InnerText : "";
        }

        /// <summary>
        /// 设置节点的值
        /// </summary>
        public static void SetNodeListValue(XmlDocument xdoc, string nodeName, string value)
        {
            XmlNodeList list = xdoc.GetElementsByTagName(nodeName);
            if (list.Count > 0)
            {
                list[0].InnerText = value;
            }
        }
    }
}
