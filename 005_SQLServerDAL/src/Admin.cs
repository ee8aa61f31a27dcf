/*
 * Handles administrator login, account insertion and password changes against the Admin table
 * through DBUtility.SQLHelper. All three public methods get the same parameter array from
 * GetLoginParameters. Each puts the name in slot 0 and the password in slot 1, then runs its own
 * SQL text against the connection string from Utility.ConnectionInfo.
 */
using System.Data.SqlClient;
using System.Data;
using IDAL;
using Model;
namespace SQLServerDAL
{
    public class Admin : IAdmin
    {
        #region 常量定义
        /// <summary>
        /// A row matches only when both name and password match; Login never reads the selected
        /// columns.
        /// </summary>
        private const string SQL_SELECT_Admin = "SELECT Name,Password FROM Admin WHERE Name=@userName AND Password=@password";
        private const string SQL_INSERT_Admin = "INSERT INTO Admin(Name,Password) VALUES(@userName,@password)";
        private const string SQL_UPDATE_Admin = "UPDATE Admin SET Password=@Password WHERE Name=@userName";
        /// <summary>
        /// These names tie the parameter array to the placeholders in all three statements.
        /// </summary>
        private const string PARM_USERNAME = "@userName";
        private const string PARM_PASSWORD = "@password";
        #endregion

        #region 私有特殊方法
        /// <summary>
        /// 从缓存中获取指定的 Admin 登陆的信息参数
        /// </summary>
        /// <returns></returns>
        private static SqlParameter[] GetLoginParameters()
        {
            // The cache key is the select text, so Insert and Update get the array cached under
            // the login query.
            SqlParameter[] commandParameters = DBUtility.SQLHelper.GetCachedParameters(SQL_SELECT_Admin);

            // Only the first call builds the array; later calls reuse it and overwrite slots 0 and
            // 1.
            if (commandParameters == null)
            {
                // Element order matters because callers assign by index: 0 is the name (VarChar
                // 10), 1 the password (VarChar 100).
                commandParameters = new SqlParameter[]
					{
						new SqlParameter(PARM_USERNAME, SqlDbType.VarChar, 10),
						new SqlParameter(PARM_PASSWORD, SqlDbType.VarChar, 100)
					};
                // 存储信息到缓存中
                DBUtility.SQLHelper.CacheParameters(SQL_SELECT_Admin, commandParameters);
            }
            return commandParameters;
        }
        #endregion//私有特殊方法

        #region 公共方法实现
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <returns>成功返回用户信息，失败返回null</returns>
        public AdminInfo Login(string userName, string password)
        {
            SqlParameter[] parameters = GetLoginParameters();
            parameters[0].Value = userName;
            parameters[1].Value = password;

            using (SqlDataReader reader = DBUtility.SQLHelper.ExecuteReader(Utility.ConnectionInfo.ConnectionString(), SQL_SELECT_Admin, CommandType.Text, parameters))
            {
                // One matching row is enough; the returned AdminInfo is built from the arguments,
                // not from reader columns.
                if (reader.Read())
                {
                    return new AdminInfo(userName,password);
                }
                else return null;
            }
        }

        /// <summary>
        /// 添加新登陆信息
        /// </summary>
        /// <param name="Admin">Admin对象</param>
        /// <returns></returns>
        public int Insert(AdminInfo Admin)
        {
            SqlParameter[] parameters = GetLoginParameters();
            parameters[0].Value = Admin.AdminName;
            parameters[1].Value = Admin.Password;
            // Returns the affected-row count reported by ExecuteNonQuery.
            return DBUtility.SQLHelper.ExecuteNonQuery(Utility.ConnectionInfo.ConnectionString(), SQL_INSERT_Admin, CommandType.Text, parameters);
        }

        /// <summary>
        /// 更新登陆信息(密码)
        /// </summary>
        /// <param name="Admin">Admin对象</param>
        /// <returns></returns>
        public int Update(AdminInfo Admin)
        {
            SqlParameter[] parameters = GetLoginParameters();
            parameters[0].Value = Admin.AdminName;
            parameters[1].Value = Admin.Password;
            // Returns the number of rows updated, so 0 means no admin has that name.
            return DBUtility.SQLHelper.ExecuteNonQuery(Utility.ConnectionInfo.ConnectionString(), SQL_UPDATE_Admin, CommandType.Text, parameters);
        }
        #endregion

    }
}
