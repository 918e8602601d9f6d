/*
 * Runs every database call of the data layer against one connection string read once from web
 * configuration. Each thread lazily gets its own connection, and the command, adapter and
 * transaction fields are per thread too, so a method's objects are only seen by calls on the same
 * thread. Each execute method opens the connection when it is closed or broken, builds a command,
 * runs it and closes the connection in finally through CloseConnection. CreateInParam builds fresh
 * SqlParameter objects for the paging call, and EscapeSql doubles single quotes for the SQL built
 * as text elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace goodHelper.DAL
{
    public class DBOperate
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        private static string connStr;
        /// <summary>
        /// 创建连接对象，每个线程各用一个，并发的请求互不干扰
        /// </summary>
        [ThreadStatic]
        private static SqlConnection threadConn;
        private static SqlConnection conn
        {
            // A [ThreadStatic] field's initializer would run only once, so the connection is
            // created here on first access instead; each thread then reuses its own instance on
            // every later call.
            get { return threadConn ?? (threadConn = new SqlConnection(connStr)); }
        }
        /// <summary>
        /// 创建命令对象
        /// </summary>
        [ThreadStatic]
        private static SqlCommand cmd;
        /// <summary>
        /// 数据源对象
        /// </summary>
        [ThreadStatic]
        private static SqlDataAdapter sda;
        /// <summary>
        /// 事务对象
        /// </summary>
        [ThreadStatic]
        private static SqlTransaction tran;
        
        /// <summary>
        /// 读取数据库连接加载连接字符串
        /// </summary>
        static DBOperate()
        {
            //从配置文件对象获取连接字符串属性
            connStr = System.Web.Configuration.WebConfigurationManager.ConnectionStrings["connStr"].ConnectionString;
        }


        /// <summary>
        /// 获得当前对象最大值，即MaxID
        /// </summary>
        /// <param name="TableName">指定数据表名称</param>
        /// <param name="FieldName">主键名称</param>
        /// <returns>返回最大ID值</returns>
        public static long GetMaxID(string TableName, string FieldName)
        {
            // Asks the database for one more than the current largest key, e.g. a highest fid of
            // 41 yields 42; the table and field names are pasted in as given.
            string strSql = "select max(" + FieldName + ")+1 from " + TableName;
            object obj = DBOperate.GetSingle(strSql);
            // An empty table makes max() return NULL, which GetSingle turns into null, so the
            // first key is 1.
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // Parsing the text form turns whatever numeric type the column has into a long.
                return long.Parse(obj.ToString());
            }
        }
        /// <summary>
        /// 执行一条查询语句，返回查询结果的第一行第一列
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>返回查询结果，无结果时返回null</returns>
        public static object GetSingle(string SQLString)
        {
            try
            {

                // Broken and Closed are the states in which Open is needed; the same check guards
                // the other methods here that open the connection conditionally.
                if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                cmd = conn.CreateCommand();
                cmd.CommandText = SQLString;
                object obj = cmd.ExecuteScalar();
                // Both no row at all (null) and a NULL cell (DBNull) come back as null, so callers
                // test for one value only.
                if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                {
                    return null;
                }
                else
                {
                    return obj;
                }
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw e;
            }
            finally
            {
                // Runs on success and on error, so the per-thread connection is closed after every
                // call.
                CloseConnection();
            }
        }
        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>
        /// <returns>返回受影响的行数，失败时返回0</returns>
        public static int ExecuteSqlTran(List<String> SQLStringList)
        {

            if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }

            cmd = conn.CreateCommand();

            // All statements share this one transaction through the same command, so they commit
            // together or not at all.
            SqlTransaction tx = conn.BeginTransaction();
            cmd.Transaction = tx;
            try
            {
                int count = 0;
                // Count is read inside the try, so a null list, like a null entry, ends in the
                // catch with a rollback and 0.
                for (int n = 0; n < SQLStringList.Count; n++)
                {
                    string strsql = SQLStringList[n];
                    // Entries that trim to zero or one character, such as an empty string or a
                    // lone semicolon, are skipped.
                    if (strsql.Trim().Length > 1)
                    {
                        cmd.CommandText = strsql;
                        // Row counts add up across statements, e.g. three updates of one row each
                        // return 3; an empty list commits nothing and also returns 0, the same
                        // value as a failure.
                        count += cmd.ExecuteNonQuery();
                    }
                }
                tx.Commit();
                return count;
            }
            catch
            {
                // Any exception, not only SqlException, undoes all earlier statements and is
                // reported only as a 0 return.
                tx.Rollback();
                return 0;
            }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// 执行非查询命令
        /// </summary>
        /// <param name="sql">需要执行的命令</param>
        /// <param name="commandType">命令类型</param>
        /// <returns>返回受影响的行数，执行失败时抛出异常</returns>
        public static int GetOperate(string sql, CommandType commandType)
        {
            int result = 0;
            try
            {
                if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                #region 创建命令对象
                cmd = conn.CreateCommand();
                cmd.CommandType = commandType;
                #endregion
                #region 创建事务
                // Even this single statement runs in its own transaction, kept in the per-thread
                // tran field so the catch block can reach it.
                tran = conn.BeginTransaction();
                cmd.Transaction = tran;
                #endregion
                //声明命令 

                cmd.CommandText = sql;
                //执行命令
                result = cmd.ExecuteNonQuery();
                tran.Commit();
                conn.Close();
            }
            catch (SqlException)
            {
                //连接未打开或事务已结束时不回滚，以免掩盖原来的错误
                if (tran != null && tran.Connection != null)
                {
                    tran.Rollback();
                }
                // The original SqlException goes back to the caller after the rollback.
                throw;
            }
            finally
            {
                CloseConnection();
            }
            // Holds the affected row count, e.g. 1 for an update that matches one row.
            return result;
        }
        /// <summary>
        /// 执行数据源查询
        /// </summary>
        /// <param name="sql">需要执行的命令</param>
        /// <param name="commandType">命令类型</param>
        /// <returns>返回数据源表</returns>
        public static DataTable GetDataTable(string sql, System.Data.CommandType commandType)
        {
            DataTable dt = new DataTable();
            try
            {
                #region 创建命令对象
                cmd = conn.CreateCommand();
                cmd.CommandType = commandType;
                #endregion
                #region 创建数据源
                cmd.CommandText = sql;
                // The adapter wraps the command; because the connection is opened before Fill,
                // Fill leaves it open, which is why finally closes it.
                sda = new System.Data.SqlClient.SqlDataAdapter(cmd);
                #endregion
                #region 打开数据库
                if (conn.State == ConnectionState.Broken || conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }
                #endregion
                #region 执行命令
                sda.Fill(dt);
                #endregion
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                // SqlException is replaced by a plain Exception carrying only the message, so
                // callers cannot catch SqlException from these queries.
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnection();
            }
            return dt;
        }
        /// <summary>
        /// 执行带一个参数的数据源查询
        /// </summary>
        /// <param name="sql">存储过程名称</param>
        /// <param name="para">参数</param>
        /// <param name="commandType">命令类型（按存储过程执行）</param>
        /// <returns>返回数据源表</returns>
        public static DataTable GetDataTable(string sql, SqlParameter para, System.Data.CommandType commandType)
        {
            DataTable dt = new DataTable();
            try
            {
                #region 创建命令对象
                cmd = conn.CreateCommand();
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                #endregion
                #region 创建数据源
                cmd.CommandText = sql;
                // The parameter object is attached to this command; a SqlParameter can belong to
                // only one command's collection at a time, so each call needs a new one.
                cmd.Parameters.Add(para);
                sda = new System.Data.SqlClient.SqlDataAdapter(cmd);
                #endregion
                #region 打开数据库
                conn.Open();
                #endregion
                #region 执行命令
                sda.Fill(dt);
                #endregion
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnection();
            }
            return dt;
        }
        /// <summary>
        /// 执行带多个参数的数据源查询
        /// </summary>
        /// <param name="sql">存储过程名称或查询语句</param>
        /// <param name="para">参数</param>
        /// <param name="commandType">命令类型</param>
        /// <returns>返回数据源表</returns>
        public static DataTable GetDataTable(string sql, SqlParameter[] para, System.Data.CommandType commandType)
        {
            DataTable dt = new DataTable();
            try
            {
                #region 创建命令对象
                cmd = conn.CreateCommand();
                cmd.CommandType = commandType;
                #endregion
                #region 创建数据源
                cmd.CommandText = sql;
                // The same rule holds for each array element, and GetPagingSelectS builds a fresh
                // array per call. A null array throws NullReferenceException inside the try; that
                // is not a SqlException, so it passes through unwrapped.
                foreach (SqlParameter p in para)
                {
                    cmd.Parameters.Add(p);
                }
                sda = new System.Data.SqlClient.SqlDataAdapter(cmd);
                #endregion
                #region 打开数据库
                conn.Open();
                #endregion
                #region 执行命令
                sda.Fill(dt);
                #endregion
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnection();
            }
            return dt;
        }
        /// <summary>
        /// 关闭数据库对象
        /// </summary>
        public static void CloseConnection()
        {
            // Only an Open connection is closed; other states are left alone, and the connection
            // object itself stays cached for the thread.
            if (conn.State == ConnectionState.Open)
                conn.Close();
        }
        /// <summary>
        /// 创建输入参数
        /// </summary>
        /// <param name="ParamName">参数名</param>
        /// <param name="DbType">参数类型</param>
        /// <param name="Size">长度</param>
        /// <param name="Value">参数值</param> 
        /// <returns>返回创建输入SQL参数表达式</returns>
        public static SqlParameter CreateInParam(string ParamName, SqlDbType DbType, int Size, object Value)
        {
            // With Input direction CreateParam always assigns Value, including null.
            return CreateParam(ParamName, DbType, Size, ParameterDirection.Input, Value);
        }

        /// <summary>
        /// 创建参数
        /// </summary>
        /// <param name="ParamName">参数名</param>
        /// <param name="DbType">参数类型</param>
        /// <param name="Size">长度</param>
        /// <param name="Direction">参数方向</param>
        /// <param name="Value">参数值</param>
        /// <returns>返回生成的参数</returns>
        public static SqlParameter CreateParam(string ParamName, SqlDbType DbType, int Size, ParameterDirection Direction, object Value)
        {
            //声明参数
            SqlParameter Param;
            //判断是否有长度
            if (Size > 0)
                //如果定义长度
                Param = new SqlParameter(ParamName, DbType, Size);
            else
                //如果不定义长度
                Param = new SqlParameter(ParamName, DbType);
            //设置参数方向
            Param.Direction = Direction;
            //输出参数且值为空时不赋值
            if (!(Direction == ParameterDirection.Output && Value == null))
                Param.Value = Value;
            //返回参数
            return Param;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        internal static string EscapeSql(string value)
        {
            // Doubles each single quote so a value stays one SQL string literal, e.g. it's becomes
            // it''s; null stays null, which string concatenation then renders as nothing.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
