/*
 * Declares the shared data-access operations that DataOperate.CreateDAL_DBO returns: SQL text,
 * optionally with SqlParameters, yielding a DataTable, int or object; a statement list yielding an
 * int; a long per table and field; and a paged select.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace goodHelper.IDAL
{
    /// <summary>
    /// 处理数据公共方法接口
    /// </summary>
    public interface I_DBO
    {
        long GetMaxID(string tableName, string fieldName);

        int ExecuteSqlTran(List<string> SQLStringList);

        DataTable GetExecuteNonQuery_DataTable(string sqlStr);

        DataTable GetExecuteNonQuery_DataTable(string sqlStr, SqlParameter[] paras);

        DataTable GetPagingSelectS(string tableName, string columnNames, string orderColumn, int pageSize, int pageIndex, int doCount, int orderType, string whereStr);

        int GetExecuteNonQuery_Int(string sqlStr);

        Object GetSingle(string sqlStr);
    }
}
