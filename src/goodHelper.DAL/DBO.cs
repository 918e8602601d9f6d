/*
 * Adapts the I_DBO contract onto the static DBOperate helpers. Every member is an explicit
 * interface implementation, so it can only be reached through an I_DBO reference, and each one
 * forwards its arguments unchanged. The exception is the paging call, which packs its eight
 * arguments into stored-procedure parameters. Opening connections, transactions and error wrapping
 * all happen inside DBOperate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using goodHelper.IDAL;

namespace goodHelper.DAL
{
    /// <summary>
    /// 处理数据公共方法
    /// </summary>
    public class DBO: I_DBO
    {
        #region I_DBO 成员

        long I_DBO.GetMaxID(string tableName, string fieldName)
        {
            return DBOperate.GetMaxID(tableName, fieldName);
        }

        int I_DBO.ExecuteSqlTran(List<string> SQLStringList)
        {
            return DBOperate.ExecuteSqlTran(SQLStringList);
        }

        /// <summary>
        /// Despite its name, this runs the text as a query and returns the filled table, not a row
        /// count.
        /// </summary>
        DataTable I_DBO.GetExecuteNonQuery_DataTable(string sqlStr)
        {
            return DBOperate.GetDataTable(sqlStr, CommandType.Text);
        }

        DataTable I_DBO.GetExecuteNonQuery_DataTable(string sqlStr, SqlParameter[] paras)
        {
            return DBOperate.GetDataTable(sqlStr, paras, CommandType.Text);
        }

        DataTable I_DBO.GetPagingSelectS(string tableName, string columnNames, string orderColumn, int pageSize, int pageIndex, int doCount, int orderType, string whereStr)
        {
            // Size caps the VarChar values, so a where string longer than 1500 characters would be
            // cut at 1500; the Int and Bit parameters get size 0, which makes CreateParam skip the
            // length.
            SqlParameter[] para = new SqlParameter[]
            {
                DBOperate.CreateInParam("@tblName",SqlDbType.VarChar,255,tableName),
                DBOperate.CreateInParam("@strGetFields",SqlDbType.VarChar,1000,columnNames),
                DBOperate.CreateInParam("@fldName",SqlDbType.VarChar,255,orderColumn),
                DBOperate.CreateInParam("@PageSize",SqlDbType.Int,0,pageSize),
                DBOperate.CreateInParam("@PageIndex",SqlDbType.Int,0,pageIndex),
                DBOperate.CreateInParam("@doCount",SqlDbType.Bit,0,doCount),
                DBOperate.CreateInParam("@OrderType",SqlDbType.Bit,0,orderType),
                DBOperate.CreateInParam("@strWhere",SqlDbType.VarChar,1500,whereStr)
            };
            string sql = "select_pageFind_proc";
            return DBOperate.GetDataTable(sql, para, CommandType.StoredProcedure);
        }

        int I_DBO.GetExecuteNonQuery_Int(string sqlStr)
        {
            return DBOperate.GetOperate(sqlStr, CommandType.Text);
        }

        Object I_DBO.GetSingle(string sqlStr)
        {
            return DBOperate.GetSingle(sqlStr);
        }
        #endregion

    }
}
