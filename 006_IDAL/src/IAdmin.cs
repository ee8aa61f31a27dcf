using Model;
namespace IDAL
{
    /// <summary>
    /// 管理员登陆信息的数据访问接口
    /// </summary>
    public interface IAdmin
    {
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <returns>成功返回用户信息，失败返回null</returns>
        AdminInfo Login(string userName, string password);

        /// <summary>
        /// 添加新登陆信息
        /// </summary>
        /// <param name="Admin">Admin对象</param>
        /// <returns>添加的行数</returns>
        int Insert(AdminInfo Admin);

        /// <summary>
        /// 更新登陆信息(密码)
        /// </summary>
        /// <param name="Admin">Admin对象</param>
        /// <returns>更新的行数</returns>
        int Update(AdminInfo Admin);
    }
}
