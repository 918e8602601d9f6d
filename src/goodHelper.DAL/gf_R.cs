/*
 * Stores replies in gf_R, each tied to a post by fid and numbered within it by ranking. Add
 * computes the next ranking. It then, in one transaction, inserts the reply, updates the post's
 * reply count and last-reply fields, bumps the class's reply count and rewards the user with
 * amounts from SiteBase.config. The other methods read, edit or remove single gf_R rows through
 * the factory data object, and DataTableBind maps a row to the model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using goodHelper.DALFactory;
using goodHelper.Model;
using goodHelper.Common;
namespace goodHelper.DAL
{
	/// <summary>
	/// 数据访问类:gf_R
	/// </summary>
	public partial class gf_R
	{
		public gf_R()
		{}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(goodHelper.Model.gf_R model)
        {
            List<string> strSql = new List<string>();
            try
            {
                // The next ranking is the post's current highest plus one, e.g. replies ranked 1
                // to 4 give 5.
                model.ranking = int.Parse(DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable("select max(ranking)+1 from gf_R where fid=" + model.fid.ToString()).Rows[0][0].ToString());
            }
            catch
            {
                // With no replies max() is NULL, so the cell text is empty and int.Parse throws;
                // the first reply of a post therefore lands here and gets 1.
                model.ranking = 1;
            }

            StringBuilder insertSql = new StringBuilder();
            insertSql.Append("insert into gf_R(");
            insertSql.Append("fid,title,contents,userid,userName,ranking,addtime,lastEdit");
            insertSql.Append(")");
            insertSql.Append(" values (");
            insertSql.Append(model.fid + ",");
            insertSql.Append("'" + DBOperate.EscapeSql(model.title) + "',");
            insertSql.Append("'" + DBOperate.EscapeSql(model.contents) + "',");
            insertSql.Append(model.userid + ",");
            insertSql.Append("'" + DBOperate.EscapeSql(model.userName) + "',");
            insertSql.Append(model.ranking + ",");
            insertSql.Append("'" + model.addtime + "',");
            insertSql.Append("'" + model.lastEdit + "'");
            insertSql.Append(")");
            strSql.Add(insertSql.ToString());
            // The post's last-reply time and user are copied from this reply; lastReUserID is
            // written as quoted text.
            strSql.Add(string.Format("update gf_F set replays=replays+1,lastReTime='{0}',lastReUserID='{1}',lastReUser='{2}' where fid={3}", model.addtime.ToString(), model.userid.ToString(), DBOperate.EscapeSql(model.userName), model.fid));
            // The class is found through the post, so this works without the model carrying a
            // classid.
            strSql.Add("update gf_Class set replyCount=replyCount+1 where classid=(select classid from gf_F where fid=" + model.fid + ")");

            System.Xml.XmlDocument xml = XmlOperate.LoadXml("SiteBase.config");
            string exp = XmlOperate.GetNodeListValue(xml, "R_exp");
            string integral = XmlOperate.GetNodeListValue(xml, "R_integral");
            string gold = XmlOperate.GetNodeListValue(xml, "R_gold");

            strSql.Add(string.Format("update gf_UserInfo set exp=exp+{0},integral=integral+{1},gold=gold+{2},replyCount=replyCount+1,lastDate=getdate() where userid={3}", exp, integral, gold, model.userid));
            // Returns the summed row count, 4 when each statement touches one row, or 0 after a
            // rollback.
            return DataOperate.CreateDAL_DBO().ExecuteSqlTran(strSql);

        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public void Update(goodHelper.Model.gf_R model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update gf_R set ");
            strSql.Append("title='" + DBOperate.EscapeSql(model.title) + "',");
            strSql.Append("contents='" + DBOperate.EscapeSql(model.contents) + "',");
			strSql.Append("lastEdit='"+ model.lastEdit +"'");			
			strSql.Append(" where rid="+ model.rid);
            // The affected row count is discarded, so callers get no sign of whether rid matched.
            DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(strSql.ToString());
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long rid)
		{
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from gf_R ");
            // Removes only the gf_R row; no counters in gf_F, gf_Class or gf_UserInfo are changed
            // here.
            strSql.Append(" where rid=" + rid);
            if (DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(strSql.ToString())>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_R GetModel(long rid)
		{
			
			StringBuilder strSql=new StringBuilder();  
			strSql.Append("select   ");  
			strSql.Append(" rid,fid,title,contents,userid,userName,ranking,addtime,lastEdit ");  
			strSql.Append(" from gf_R ");  
            strSql.Append(" where rid=" + rid);
            DataTable dt = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(strSql.ToString());
			if (dt.Rows.Count > 0)
			{
                return DataTableBind(dt);
			}
			else
			{
				// A missing reply gives a newly constructed model rather than null.
				return new goodHelper.Model.gf_R();
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select rid,fid,title,contents,userid,userName,ranking,addtime,lastEdit ");
			strSql.Append(" FROM gf_R ");
			// The filter text is appended raw; null throws on Trim, while an empty or whitespace
			// filter returns the whole table.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(strSql.ToString());
		}
        /// <summary>
        /// 获得列表
        /// </summary>
        public DataTable GetList(int PageSize, int PageIndex, string strWhere)
        {
            // Sorted on lastEdit with order flag 0, the opposite flag value to the post and user
            // lists, and count flag 0.
            return DataOperate.CreateDAL_DBO().GetPagingSelectS(
                "gf_R",
                "rid,fid,title,contents,userid,userName,ranking,addtime,lastEdit",
                "lastEdit",
                PageSize,
                PageIndex,
                0,
                0,
                strWhere);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public goodHelper.Model.gf_R DataTableBind(DataTable dt)
        {
            goodHelper.Model.gf_R model = new goodHelper.Model.gf_R();
            // Reads only the first row; every non-text column must be non-NULL or its Parse throws
            // FormatException.
            model.rid = long.Parse(dt.Rows[0]["rid"].ToString());
            model.fid = long.Parse(dt.Rows[0]["fid"].ToString());
            model.title = dt.Rows[0]["title"].ToString();
            model.contents = dt.Rows[0]["contents"].ToString();
            model.userid = long.Parse(dt.Rows[0]["userid"].ToString());
            model.userName = dt.Rows[0]["userName"].ToString();
            model.ranking = int.Parse(dt.Rows[0]["ranking"].ToString());
            model.addtime = DateTime.Parse(dt.Rows[0]["addtime"].ToString());
            model.lastEdit = DateTime.Parse(dt.Rows[0]["lastEdit"].ToString());
            return model;
        }
	}
}
