/*
 * Stores forum posts in gf_F and keeps the related counters in gf_Class and gf_UserInfo in step.
 * Every call goes through the data object returned by DataOperate.CreateDAL_DBO. Add and Delete
 * batch their statements into one transaction, so the post row and the counters change together.
 * SQL text is built by concatenation, with text fields passed through DBOperate.EscapeSql. Single
 * rows are mapped to the model by DataTableBind, which GetModel, and through it GetShowModel,
 * uses.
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
	/// 数据访问类:gf_F
	/// </summary> 
	public partial class gf_F 
	{ 
		public gf_F() 
		{ }
        /// <summary>
        /// 获得最大ID
        /// </summary>
        public long GetMaxId()
        {
            return DataOperate.CreateDAL_DBO().GetMaxID("gf_F", "fid");
        }
        /// <summary>
        /// 增加一条帖子数据
        /// </summary>
		public int Add(goodHelper.Model.gf_F model) 
		{
            // The key is taken as max(fid)+1 before the insert, so the first post gets 1, and the
            // same value is reused for the class's lastThemeID.
            model.fid = GetMaxId();
            List<string> strSql = new List<string>();

			StringBuilder insertSql=new StringBuilder();
			insertSql.Append("insert into gf_F(");  
			insertSql.Append("fid,classid,title,contents,userid,username,addtime,hits,replays,lastReTime,lastReUser,lastReUserID,isAllTop,isTop,isWonderful");  
            insertSql.Append(")");
            insertSql.Append(" values (");
            insertSql.Append(model.fid + ",");
            insertSql.Append(model.classid + ",");
            insertSql.Append("'" + DBOperate.EscapeSql(model.title) + "',");
            insertSql.Append("'" + DBOperate.EscapeSql(model.contents) + "',");
            insertSql.Append(model.userid + ",");
            insertSql.Append("'" + DBOperate.EscapeSql(model.username) + "',");
            // Dates go in as DateTime's default text for the current culture, and the bool flags
            // below as 'True' or 'False'.
            insertSql.Append("'" + model.addtime + "',");
            insertSql.Append(model.hits + ",");
            insertSql.Append(model.replays + ",");
            insertSql.Append("'" + model.lastReTime + "',");
            insertSql.Append("'" + DBOperate.EscapeSql(model.lastReUser) + "',");
            insertSql.Append(model.lastReUserID + ",");
            insertSql.Append("'" + model.isAllTop + "',");
            insertSql.Append("'" + model.isTop + "',");
            insertSql.Append("'" + model.isWonderful + "'");
			insertSql.Append(")");
            strSql.Add(insertSql.ToString());
            strSql.Add("update gf_Class set themeCount=themeCount+1,lastThemeID=" + model.fid.ToString() + " where classid=" + model.classid);
            System.Xml.XmlDocument xml = XmlOperate.LoadXml("SiteBase.config");
            // The reward amounts are read from SiteBase.config nodes and pasted into the update as
            // text.
            string exp = XmlOperate.GetNodeListValue(xml, "F_exp");
            string integral = XmlOperate.GetNodeListValue(xml, "F_integral");
            string gold = XmlOperate.GetNodeListValue(xml, "F_gold");

            strSql.Add(string.Format("update gf_UserInfo set exp=exp+{0},integral=integral+{1},gold=gold+{2},themeCount=themeCount+1,lastDate=getdate() where userid={3}", exp, integral, gold, model.userid));
            // Returns the summed row count of the three statements, e.g. 3 when each touches one
            // row, or 0 when the transaction rolled back.
            return DataOperate.CreateDAL_DBO().ExecuteSqlTran(strSql);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(goodHelper.Model.gf_F model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update gf_F set ");
            // Only the title, the contents and the three flags change; counters, author and times
            // stay as stored.
            strSql.Append("title='" + DBOperate.EscapeSql(model.title) + "',");  
			strSql.Append("isAllTop='"+ model.isAllTop +"',");  
			strSql.Append("isTop='"+ model.isTop +"',");  
			strSql.Append("isWonderful='"+ model.isWonderful +"',");  
			strSql.Append("contents='" + DBOperate.EscapeSql(model.contents) + "'");  			
			strSql.Append(" where fid="+ model.fid +" ");

            // Returns the affected row count, so 0 means no post has this fid.
            return DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(strSql.ToString());
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long fid)
		{
            // The post is read first because its reply count and class are needed to correct
            // gf_Class after the rows are gone.
            goodHelper.Model.gf_F model = GetModel(fid);

            List<string> strSql = new List<string>();
            // Replies go before the post, and the post before the class update, so the subquery
            // for lastThemeID no longer sees the deleted fid and yields NULL if the class has no
            // posts left.
            strSql.Add("delete gf_R where fid=" + fid.ToString());
            strSql.Add("delete gf_F where fid=" + fid.ToString());
            strSql.Add(string.Format("update gf_Class set themeCount=themeCount-1,replyCount=replyCount-{0},lastThemeID=(select max(fid) from gf_F where classID = {1}) where classID={1}", model.replays.ToString(), model.classid.ToString()));
            // Any positive sum counts as success, e.g. a post with two replies gives 2+1+1=4.
            if (DataOperate.CreateDAL_DBO().ExecuteSqlTran(strSql) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 得到一个对象实体，并增加一次点击
        /// </summary>
        public goodHelper.Model.gf_F GetShowModel(long fid)
        {
            // The hit is counted before reading, so the returned model already includes this view;
            // the two calls are separate, not one transaction.
            DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int("update gf_F set hits=hits+1 where fid=" + fid.ToString());
            return GetModel(fid);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_F GetModel(long fid)
		{
			
			StringBuilder strSql=new StringBuilder();  
			strSql.Append("select   ");  
			strSql.Append(" fid,classid,title,contents,userid,username,addtime,hits,replays,lastReTime,lastReUser,lastReUserID,isAllTop,isTop,isWonderful ");  
			strSql.Append(" from gf_F ");  			
			strSql.Append(" where fid="+ fid +" ");

            DataTable dt = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(strSql.ToString());
            if (dt.Rows.Count > 0)
			{
                return DataTableBind(dt);
			}
			else
			{
				// A missing post gives a newly constructed model rather than null, so callers must
				// check its fields to tell the cases apart.
				return new goodHelper.Model.gf_F();
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select fid,classid,title,contents,userid,username,addtime,hits,replays,lastReTime,lastReUser,lastReUserID ");
			strSql.Append(" FROM gf_F ");
			// A whitespace-only filter adds no where clause; any other filter text is appended raw
			// and must already be valid SQL.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}

			return  DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(strSql.ToString());
		}
        /// <summary>
        /// 获得列表
        /// </summary>
        public DataTable GetList(int PageSize, int PageIndex, string strWhere)
        {
            // Sorted on lastReTime with order flag 1 and count flag 0; the column list leaves out
            // contents.
            return DataOperate.CreateDAL_DBO().GetPagingSelectS(
                "gf_F",
                "fid,classid,title,userid,username,addtime,hits,replays,lastReTime,lastReUser,lastReUserID,isAllTop,isTop,isWonderful",
                "lastReTime",
                PageSize,
                PageIndex,
                0,
                1,
                strWhere);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public goodHelper.Model.gf_F DataTableBind(DataTable dt)
        {
            goodHelper.Model.gf_F model = new goodHelper.Model.gf_F();
            // Only the first row is read; a NULL cell turns into an empty string and makes the
            // matching Parse throw FormatException.
            model.fid = long.Parse(dt.Rows[0]["fid"].ToString());
            model.classid = int.Parse(dt.Rows[0]["classid"].ToString());
            model.title = dt.Rows[0]["title"].ToString();
            model.contents = dt.Rows[0]["contents"].ToString();
            model.userid = long.Parse(dt.Rows[0]["userid"].ToString());
            model.username = dt.Rows[0]["username"].ToString();
            model.addtime = DateTime.Parse(dt.Rows[0]["addtime"].ToString());
            model.hits = int.Parse(dt.Rows[0]["hits"].ToString());
            model.replays = int.Parse(dt.Rows[0]["replays"].ToString());
            model.lastReTime = DateTime.Parse(dt.Rows[0]["lastReTime"].ToString());
            model.lastReUserID = long.Parse(dt.Rows[0]["lastReUserID"].ToString());
            model.lastReUser = dt.Rows[0]["lastReUser"].ToString();
            model.isAllTop = bool.Parse(dt.Rows[0]["isAllTop"].ToString());
            model.isTop = bool.Parse(dt.Rows[0]["isTop"].ToString());
            model.isWonderful = bool.Parse(dt.Rows[0]["isWonderful"].ToString());
            return model;
        }
	} 
} 
