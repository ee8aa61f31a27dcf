/*
 * Console entry point that expects exactly three arguments: a command word, a name and a password.
 * It exits with 0 after add or password and after a successful login, 2 after a failed login, and
 * 1 for any other input.
 */
using System;

namespace Example
{
    /// <summary>
    /// 示例：调用 Back end 添加登陆信息、登陆和修改密码
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Any argument count other than three maps to an empty word and falls to the usage
            // text.
            switch (args.Length == 3 ? args[0] : "")
            {
                case "add":
                    Console.WriteLine("rows added: " + DALFactory.Admin.Create().Insert(new Model.AdminInfo(args[1], args[2])));
                    return 0;
                case "login":
                    // Login goes through BLL, while add and password call the factory-made data
                    // object directly.
                    Model.AdminInfo adminInfo = BLL.Admin.Login(args[1], args[2]);
                    Console.WriteLine(adminInfo == null ? "login failed" : "logged in: " + adminInfo.AdminName);
                    return adminInfo == null ? 2 : 0;
                case "password":
                    Console.WriteLine("rows changed: " + DALFactory.Admin.Create().Update(new Model.AdminInfo(args[1], args[2])));
                    return 0;
                default:
                    Console.WriteLine("usage: add NAME PASSWORD | login NAME PASSWORD | password NAME NEWPASSWORD");
                    return 1;
            }
        }
    }
}
