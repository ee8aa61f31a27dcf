/*
 * Reads the database connection string from the application's appSettings configuration on each
 * call.
 */
using System.Data.SqlClient;
using System.Configuration;
using System.Web;

namespace Utility
{
    public class ConnectionInfo
    {
        public ConnectionInfo()
        {

        }

        public static string ConnectionString()
        {
            // Returns null when no "ConnectionString" key exists in appSettings.
            return System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
        }
    }
}
