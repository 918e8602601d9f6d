/*
 * Keeps the forum profile rows in gf_UserInfo, one per userid. Add creates a profile with starting
 * values and UpdateUserImg changes only the image path. The read methods return either a single
 * mapped model or a DataTable, all through the factory data object with SQL built as text.
 * Experience, points, gold and the post and reply counters are raised by gf_F.Add and gf_R.Add,
 * not here.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using goodHelper.DALFactory;
namespace goodHelper.DAL
{
	/// <summary>
	/// 数据访问类:gf_UserInfo
	/// </summary>
	public partial class gf_UserInfo
	{
		public gf_UserInfo()
		{}

        /// <summary>
        /// 增加一条数据
        /// </summary>
		public int Add(long userid,string userName)
		{
            // New profiles start with no image or rights text, zero experience, points, gold and
            // counters, group and level 1, and both dates set to now.
            goodHelper.Model.gf_UserInfo model = new Model.gf_UserInfo();
            model.userid= userid;
            model.userName=userName; 
            model.userImg="";
            model.exp=0;
            model.integral=0;
            model.gold=0;
            model.themeCount=0;
            model.replyCount=0;
            model.regDate= DateTime.Now;
            model.lastDate= DateTime.Now;
            model.userGroup=1;
            model.userLevel=1;
            model.userPower="";

			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into gf_UserInfo(");
			strSql.Append("userid,userName,userImg,exp,integral,gold,themeCount,replyCount,regDate,lastDate,userGroup,userLevel,userPower");
			strSql.Append(")");
			strSql.Append(" values (");
			strSql.Append(model.userid+",");
            strSql.Append("'" + DBOperate.EscapeSql(model.userName) + "',");
            strSql.Append("'" + DBOperate.EscapeSql(model.userImg) + "',");
			strSql.Append(model.exp+",");
			strSql.Append(model.integral+",");
			strSql.Append(model.gold+",");
			strSql.Append(model.themeCount+",");
			strSql.Append(model.replyCount+",");
			// Dates are written as DateTime's default text for the current culture.
			strSql.Append("'"+model.regDate+"',");
			strSql.Append("'"+model.lastDate+"',");
			strSql.Append(model.userGroup+",");
			strSql.Append(model.userLevel+",");
			strSql.Append("'"+DBOperate.EscapeSql(model.userPower)+"'");
			strSql.Append(")");

            // Returns the affected row count, 1 when the row is inserted.
            return DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(strSql.ToString());
        }

        /// <summary>
        /// 更新会员头像
        /// </summary>
        public int UpdateUserImg(string ImgUrl, long userid)
        {
            // Only the image path changes; the count is 0 when no profile has this userid.
            string sql = "update gf_UserInfo set UserImg='" + DBOperate.EscapeSql(ImgUrl) + "' where userid=" + userid.ToString() + "";
            return DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(sql);
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(long userid)
		{
			return false;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public  Model.gf_UserInfo GetModel(long userid)
		{
			
			StringBuilder strSql=new StringBuilder();  
			strSql.Append("select   ");  
			strSql.Append(" userid,userName,userImg,exp,integral,gold,themeCount,replyCount,regDate,lastDate,userGroup,userLevel,userPower ");  
			strSql.Append(" from gf_UserInfo ");  
			strSql.Append(" where userid="+userid+" ");
            DataTable dt = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(strSql.ToString());
			if (dt.Rows.Count > 0)
			{
                return DataTableBind(dt);
			}
			else
			{
                // An unknown userid gives a newly constructed model rather than null.
                return new Model.gf_UserInfo();
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select userid,userName,userImg,exp,integral,gold,themeCount,replyCount,regDate,lastDate,userGroup,userLevel,userPower ");
			strSql.Append(" FROM gf_UserInfo ");
			// An empty or whitespace filter lists every profile; otherwise the text is used raw as
			// the where clause.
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
            // Ordered on userid with order flag 1 and count flag 0, returning all profile columns.
            return DataOperate.CreateDAL_DBO().GetPagingSelectS(
                "gf_UserInfo",
                "userid,userName,userImg,exp,integral,gold,themeCount,replyCount,regDate,lastDate,userGroup,userLevel,userPower",
                "userid",
                PageSize,
                PageIndex,
                0,
                1,
                strWhere);
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        public goodHelper.Model.gf_UserInfo DataTableBind(DataTable dt)
        {
            goodHelper.Model.gf_UserInfo model = new Model.gf_UserInfo();
            model.userid = long.Parse(dt.Rows[0]["userid"].ToString());
            // DataRow column lookup ignores case when the name is unique, so UserName finds the
            // userName column.
            model.userName = dt.Rows[0]["UserName"].ToString();
            model.userImg = dt.Rows[0]["userImg"].ToString();
            // Numeric and date columns are parsed from their text, so a NULL in any of them throws
            // FormatException.
            model.exp = int.Parse(dt.Rows[0]["exp"].ToString());
            model.integral = int.Parse(dt.Rows[0]["integral"].ToString());
            model.gold = int.Parse(dt.Rows[0]["gold"].ToString());
            model.themeCount = int.Parse(dt.Rows[0]["themeCount"].ToString());
            model.replyCount = int.Parse(dt.Rows[0]["replyCount"].ToString());
            model.regDate = DateTime.Parse(dt.Rows[0]["regDate"].ToString());
            model.lastDate = DateTime.Parse(dt.Rows[0]["lastDate"].ToString());
            model.userGroup = int.Parse(dt.Rows[0]["userGroup"].ToString());
            model.userLevel = int.Parse(dt.Rows[0]["userLevel"].ToString());
            model.userPower = dt.Rows[0]["userPower"].ToString();
            return model;
        }
	}
}
