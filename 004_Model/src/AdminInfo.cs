/*
 * Holds one administrator's account record as a plain data object: an id, name and password,
 * permission and department ids and titles, and two integer flags. Callers fill it through one of
 * the constructors, or by setting properties afterwards. Nothing in the class checks or converts
 * the values it stores.
 */
namespace Model
{
    /// <summary>
    /// 用户信息类
    /// </summary>
    public class AdminInfo
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public AdminInfo() { }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        public AdminInfo(string userName, string password)
        {
            // Only the name and password are set here. Every other field keeps its default, so
            // AdminID, PurviewID, IsRemember, IsAutoRun and DepartmentsID read as 0 until they are
            // assigned.
            _Name = userName;
            _Password = password;
        }


        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="id">管理员ID</param>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="PurViewID">权限ID</param>
        /// <param name="IsRemember">是否记住密码</param>
        /// <param name="IsAutoRun">是否自动运行</param>
        /// <param name="DepartmentID">部门ID</param>
        public AdminInfo(int id, string userName, string password, int PurViewID, int IsRemember, int IsAutoRun, int DepartmentID)
        {
            // Fills every field except the two titles, which stay null.
            _id = id;
            _Name = userName;
            _Password = password;             
            _PurviewID = PurViewID;
            _IsRemember = IsRemember;
            _IsAutoRun = IsAutoRun;
            _DepartmentsID = DepartmentID;
        }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="id">管理员ID</param>
        /// <param name="userName">用户名</param>
        /// <param name="password">密码</param>
        /// <param name="PurViewID">权限ID</param>
        /// <param name="PurViewTitle">权限名称</param>
        /// <param name="IsRemember">是否记住密码</param>
        /// <param name="IsAutoRun">是否自动运行</param>
        /// <param name="DepartmentID">部门ID</param>
        /// <param name="DepartmentsTitle">部门名称</param>
        public AdminInfo(int id, string userName, string password, int PurViewID, string PurViewTitle, int IsRemember, int IsAutoRun, int DepartmentID, string DepartmentsTitle)
        {
            // The only constructor that sets the permission and department titles as well as their
            // ids.
            _id = id;
            _Name = userName;
            _Password = password;
            _PurviewID = PurViewID;
            _PurviewTitle = PurViewTitle;
            _IsRemember = IsRemember;
            _IsAutoRun = IsAutoRun;
            _DepartmentsID = DepartmentID;
            _DepartmentsTitle = DepartmentsTitle;
        }


        #region 变量声明
        /// <summary>
        /// Each field below except the two title fields has a matching public property. The titles
        /// can be set only through the nine-argument constructor.
        /// </summary>
        private int _id;
        private string _Name;
        private string _Password;
        private int _PurviewID;
        private string _PurviewTitle;
        /// <summary>
        /// Stored as int rather than bool; the class places no limit on which values are allowed.
        /// </summary>
        private int _IsRemember;
        private int _IsAutoRun;
        private int _DepartmentsID;
        private string _DepartmentsTitle;
        #endregion

        #region 公共属性
        /// <summary>
        /// 管理员ID
        /// </summary>
        public int AdminID
        {
            // The setter and getter pass the value straight through, so any int is accepted,
            // including zero or a negative number. The other properties behave the same way.
            set { _id = value; }
            get { return _id; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string AdminName
        {
            set { _Name = value; }
            get { return _Name; }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            // The password is kept exactly as given; this class does no hashing or comparison of
            // its own.
            set { _Password = value; }
            get { return _Password; }
        }

        /// <summary>
        /// 权限ID
        /// </summary>
        public int PurviewID
        {
            set { _PurviewID = value; }
            get { return _PurviewID; }
        }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public int IsRemember
        {
            set { _IsRemember = value; }
            get { return _IsRemember; }
        }

        /// <summary>
        /// 是否自动运行
        /// </summary>
        public int IsAutoRun
        {
            set { _IsAutoRun = value; }
            get { return _IsAutoRun; }
        }

        /// <summary>
        /// 部门ID
        /// </summary>
        public int DepartmentsID
        {
            set { _DepartmentsID = value; }
            get { return _DepartmentsID; }
        }

        #endregion

    }
}
