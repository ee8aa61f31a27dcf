using System.Reflection;
using System.Configuration;
namespace DALFactory
{
    /// <summary>
    /// Abstract Factory Pattern to create the admin data access
    /// object from the assembly named by the "DAL" value
    /// of the configuration file
    /// </summary>
    public class Admin
    {
        public Admin()
        {}
		public static IDAL.IAdmin  Create( )
        {
			string AssemblyName = ConfigurationSettings.AppSettings["DAL"];
			string ClassName = "SQLServerDAL.Admin";
			// Assembly.Load throws if the "DAL" setting is missing or names no loadable assembly;
			// the cast throws if the type does not implement IDAL.IAdmin.
			return (IDAL.IAdmin)Assembly.Load(AssemblyName).CreateInstance(ClassName);
        }
    }
}
