/*
 * Stores categories in the gf_Class table as a tree. Each row records its ancestor chain
 * (parentStr), the tree it belongs to (rootID), its display position within that tree (orders),
 * its level (depth) and a child counter. Add derives those tree fields from the parent row, then
 * passes the insert and the order and counter adjustments as one list to ExecuteSqlTran. Delete
 * reads the row first and sends the reverse adjustments the same way. GetModel and GetList read
 * rows back, and DataTableBind turns the first row of a result into a model.
 */
namespace goodHelper.DAL
{
	using System;
	using System.Data;
	using System.Text;
	using System.Collections.Generic;
	using goodHelper.DALFactory;
	using goodHelper.IDAL;
	using goodHelper.Model;
	/// <summary>
	/// 数据访问类:gf_Class
	/// </summary>
	public class gf_Class
	{  
        public gf_Class()
		{}
		  /// <summary>
		  /// Returns whatever GetMaxID yields for the classID column, cast to int; Add uses it as
		  /// the new row's key.
		  /// </summary>
		  public int GetMaxId()
        {
            return (int)DataOperate.CreateDAL_DBO().GetMaxID("gf_Class", "classID");
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(goodHelper.Model.gf_Class model)
		{
            model.classId = GetMaxId();

            #region 设置相关数据
            // A parentID of 0 makes the row the top of a new tree, with rootID taken from GetMaxID
            // on the rootID column; any other value places the row under that parent.
            if (model.parentID != 0)
            {
                DataTable tblParent = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable("select classID,parentStr,rootID,orders,depth from gf_Class where classID=" + model.parentID);
                if (tblParent.Rows.Count > 0)
                {
                    // The child inherits the parent's chain plus the parent itself, e.g. parentStr
                    // "0,3" with parentID 7 gives "0,3,7", and a parent at depth 2 gives depth 3.
                    // If no parent row is found, these four fields keep whatever the caller set.
                    model.parentStr = tblParent.Rows[0]["parentStr"].ToString() + "," + model.parentID.ToString();
                    model.rootID = int.Parse(tblParent.Rows[0]["rootID"].ToString());
                    // orders starts equal to the parent's; the later statements in the list then
                    // place the new row directly below the parent.
                    model.orders = int.Parse(tblParent.Rows[0]["orders"].ToString());
                    model.depth = int.Parse(tblParent.Rows[0]["depth"].ToString()) + 1;
                }
            }
            else
            {
                model.parentStr = "0";
                model.rootID = (int)DataOperate.CreateDAL_DBO().GetMaxID("gf_Class", "rootID");
                model.orders = 0;
                model.depth = 1;
            }
            #endregion
            #region insert sql
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("insert into gf_Class(");
            sbSql.Append("classId,parentID,parentStr,rootID,orders,depth,child,className,description,ImgUrl,themeCount,replyCount,lastThemeID,managerUserID");
            sbSql.Append(")");
            sbSql.Append(" values (");
            sbSql.Append(model.classId + ",");
            sbSql.Append(model.parentID + ",");
            sbSql.Append("'" + DBOperate.EscapeSql(model.parentStr) + "',");
            sbSql.Append(model.rootID + ",");
            sbSql.Append(model.orders + ",");
            sbSql.Append(model.depth + ",");
            sbSql.Append(model.child + ",");
            sbSql.Append("'" + DBOperate.EscapeSql(model.className) + "',");
            sbSql.Append("'" + DBOperate.EscapeSql(model.description) + "',");
            sbSql.Append("'" + DBOperate.EscapeSql(model.ImgUrl) + "',");
            sbSql.Append(model.themeCount + ",");
            sbSql.Append(model.replyCount + ",");
            sbSql.Append(model.lastThemeID + ",");
            sbSql.Append("'" + DBOperate.EscapeSql(model.managerUserID) + "'");
            sbSql.Append(")");
            #endregion
            List<string> listStr = new List<string>();
            listStr.Add(sbSql.ToString());
            // Every row of the same tree after the parent moves down one place, then the new row
            // takes the freed slot: with the parent at orders 2 and rows at 3 and 4, those become
            // 4 and 5 and the new row gets 3. The new row was inserted with the parent's orders,
            // so this shift leaves it untouched.
            listStr.Add(string.Format("update gf_Class set orders=orders+1 where rootID={0} and orders>{1}", model.rootID.ToString(), model.orders.ToString()));
            listStr.Add(string.Format("update gf_Class set orders=" + model.orders.ToString() + "+1 where classID={0}", model.classId.ToString()));
            // parentStr doubles as an id list, so every ancestor in the chain has child
            // incremented, not only the direct parent.
            listStr.Add(string.Format("update gf_Class set child=child+1 where classID in ({0})", model.parentStr));
            return DataOperate.CreateDAL_DBO().ExecuteSqlTran(listStr);
        }

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(goodHelper.Model.gf_Class model)
		{
            #region update sql
            // Only descriptive and counter columns are written; parentID, parentStr, rootID,
            // orders, depth and child stay as stored, so Update cannot move a node in the tree.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("update gf_Class set ");
            sbSql.Append("className='" + DBOperate.EscapeSql(model.className) + "',");
            sbSql.Append("description='" + DBOperate.EscapeSql(model.description) + "',");
            sbSql.Append("ImgUrl='" + DBOperate.EscapeSql(model.ImgUrl) + "',");
            sbSql.Append("themeCount=" + model.themeCount + ",");
            sbSql.Append("replyCount=" + model.replyCount + ",");
            sbSql.Append("lastThemeID=" + model.lastThemeID + ",");
            sbSql.Append("managerUserID='" + DBOperate.EscapeSql(model.managerUserID) + "'");
            sbSql.Append(" where classId=" + model.classId + " ");
            #endregion
            return DataOperate.CreateDAL_DBO().GetExecuteNonQuery_Int(sbSql.ToString());

		}

        /// <summary>
        /// 删除一条数据，同时减少父级节点的子节点数,兄弟节点序号减少
        /// </summary>
        public int Delete(int classId)
        {
            // The row is read before deletion because its parentStr, rootID and orders drive the
            // follow-up updates.
            goodHelper.Model.gf_Class model = GetModel(classId);
            List<string> listStr = new List<string>();
            listStr.Add("delete gf_Class where classID="+classId);
            // Mirrors Add: each ancestor's child count drops by one, and rows after the deleted
            // one in the same tree move up one place to close its slot.
            listStr.Add("update gf_Class set child=child-1 where classId in (" + model.parentStr + ")");
            listStr.Add(string.Format("update gf_Class set orders=orders-1 where rootID={0} and orders>{1}", model.rootID.ToString(), model.orders.ToString()));
            return DataOperate.CreateDAL_DBO().ExecuteSqlTran(listStr);
        }
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public goodHelper.Model.gf_Class GetModel(int classId)
		{
			StringBuilder sbSql=new StringBuilder();
			sbSql.Append("select   ");
			sbSql.Append(" classId,parentID,parentStr,rootID,orders,depth,child,className,description,ImgUrl,themeCount,replyCount,lastThemeID,managerUserID ");
			sbSql.Append(" from gf_Class ");
			sbSql.Append(" where classId="+classId+" " );
            DataTable tblGf_Class = DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(sbSql.ToString());
            if (tblGf_Class.Rows.Count > 0)
            {
                return DataTableBind(tblGf_Class);
            }
            else
            {
                // A missing id yields a model from the parameterless constructor rather than null.
                return new goodHelper.Model.gf_Class();
            }

		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			StringBuilder sbSql=new StringBuilder();
            sbSql.Append("select classId,parentID,parentStr,rootID,orders,depth,child,className,description,ImgUrl,themeCount,replyCount,lastThemeID,managerUserID ");
			sbSql.Append(" FROM gf_Class");
			// An empty string means no filter; otherwise strWhere is appended after where exactly
			// as given.
			if(strWhere!="")
			{
				sbSql.Append(" where "+strWhere);
			}
            // Sorting by rootID then orders lists each tree as one block, in the display order
            // that Add and Delete maintain.
            sbSql.Append(" order by rootID,orders");
            return DataOperate.CreateDAL_DBO().GetExecuteNonQuery_DataTable(sbSql.ToString());
		}

        /// <summary>
        /// 将DataTable的首行数据绑定到对象实体
        /// </summary>
        public goodHelper.Model.gf_Class DataTableBind(DataTable dataTable)
        {
            goodHelper.Model.gf_Class model = new goodHelper.Model.gf_Class();
            // Only row 0 is read, so the table must hold at least one row, as GetModel checks. The
            // int casts require non-null integer columns; a null value there throws.
            model.classId = (int)dataTable.Rows[0]["classID"];
            model.parentID = (int)dataTable.Rows[0]["parentID"];
            model.parentStr = dataTable.Rows[0]["parentStr"].ToString();
            model.rootID = (int)dataTable.Rows[0]["rootID"];
            model.orders = (int)dataTable.Rows[0]["orders"];
            model.depth = (int)dataTable.Rows[0]["depth"];
            model.child = (int)dataTable.Rows[0]["child"];
            model.className = dataTable.Rows[0]["className"].ToString();
            model.description = dataTable.Rows[0]["description"].ToString();
            model.ImgUrl = dataTable.Rows[0]["ImgUrl"].ToString();
            model.themeCount = (int)dataTable.Rows[0]["themeCount"];
            model.replyCount = (int)dataTable.Rows[0]["replyCount"];
            // lastThemeID is read as a long, and DBNull or any other type becomes 0; for the text
            // columns, ToString on DBNull yields an empty string.
            model.lastThemeID = dataTable.Rows[0]["lastThemeID"] as long? ?? 0;
            model.managerUserID = dataTable.Rows[0]["managerUserID"].ToString();
            return model;
        }
	}
}
