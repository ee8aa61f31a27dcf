/*
 * Runs SQL Server commands through ADO.NET and keeps a process-wide table of parameter arrays
 * under string keys. Callers store an array once with CacheParameters and later take clones with
 * GetCachedParameters, so each command gets its own SqlParameter objects. Both execute methods
 * build their command through PrepareCommand, which opens the connection first. ExecuteNonQuery
 * closes its connection before returning, while ExecuteReader hands the open connection over to
 * the returned reader.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 数据访问帮助类：执行 SQL 命令并缓存命令参数
    /// </summary>
    public abstract class SQLHelper
    {
        #region 参数缓存
        /// <summary>
        /// Static, so every caller shares one table; the synchronized wrapper serializes writes
        /// from different threads.
        /// </summary>
        private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 缓存命令参数
        /// </summary>
        public static void CacheParameters(string cacheKey, params SqlParameter[] commandParameters)
        {
            // A repeated key replaces the earlier array.
            parmCache[cacheKey] = commandParameters;
        }

        /// <summary>
        /// 取出缓存的命令参数的副本，没有缓存时返回null
        /// </summary>
        public static SqlParameter[] GetCachedParameters(string cacheKey)
        {
            SqlParameter[] cachedParms = (SqlParameter[])parmCache[cacheKey];
            if (cachedParms == null)
            {
                return null;
            }
            SqlParameter[] clonedParms = new SqlParameter[cachedParms.Length];
            for (int i = 0; i < cachedParms.Length; i++)
            {
                // A SqlParameter can sit in only one command's parameter collection, so without
                // the clones a second command built from the same cached array would fail in
                // AddRange.
                clonedParms[i] = (SqlParameter)((ICloneable)cachedParms[i]).Clone();
            }
            return clonedParms;
        }
        #endregion

        #region 执行命令
        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, string cmdText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = PrepareCommand(conn, cmdText, cmdType, commandParameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行命令，返回读取器；关闭读取器时连接随之关闭
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, string cmdText, CommandType cmdType, params SqlParameter[] commandParameters)
        {
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = PrepareCommand(conn, cmdText, cmdType, commandParameters);
                // The caller must close or dispose the reader; that also closes the connection.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // No reader owns the connection yet, so it is closed here before rethrowing.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 打开连接并生成带参数的命令
        /// </summary>
        private static SqlCommand PrepareCommand(SqlConnection conn, string cmdText, CommandType cmdType, SqlParameter[] commandParameters)
        {
            conn.Open();
            SqlCommand cmd = new SqlCommand(cmdText, conn);
            cmd.CommandType = cmdType;
            if (commandParameters != null)
            {
                cmd.Parameters.AddRange(commandParameters);
            }
            return cmd;
        }
        #endregion
    }
}
