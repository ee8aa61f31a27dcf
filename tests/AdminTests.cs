using System.Data.SqlClient;
using Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Logging in, adding a login and changing a password, run through the real parts against stubs/sqlserver.py; each test uses its own names.
    /// </summary>
    public class AdminTests
    {
        [Fact]
        public void LoginGivesAdminInfoOnlyForTheRightPassword()
        {
            IDAL.IAdmin admin = DALFactory.Admin.Create();
            admin.Insert(new AdminInfo("lena", "secret"));
            // Stored rows with a blank field, which only the blank rule keeps from logging in.
            admin.Insert(new AdminInfo("lena", "   "));
            admin.Insert(new AdminInfo("", "secret"));

            Assert.Equal("lena", BLL.Admin.Login("lena", "secret").AdminName);
            Assert.Null(BLL.Admin.Login("lena", "wrong"));
            Assert.Null(BLL.Admin.Login("lena", "   "));
            Assert.Null(BLL.Admin.Login("", "secret"));
        }

        [Fact]
        public void InsertGivesTheRowsAdded()
        {
            Assert.Equal(1, DALFactory.Admin.Create().Insert(new AdminInfo("ann", "pw1")));
        }

        [Fact]
        public void UpdateChangesThePasswordAndGivesTheRowsChanged()
        {
            IDAL.IAdmin admin = DALFactory.Admin.Create();
            admin.Insert(new AdminInfo("carl", "pw1"));

            Assert.Equal(1, admin.Update(new AdminInfo("carl", "pw2")));
            Assert.Null(BLL.Admin.Login("carl", "pw1"));
            Assert.NotNull(BLL.Admin.Login("carl", "pw2"));
            Assert.Equal(0, admin.Update(new AdminInfo("nobody", "pw2")));
        }

        [Fact]
        public void FailingStatementThrowsSqlException()
        {
            Assert.Throws<SqlException>(() => DALFactory.Admin.Create().Insert(new AdminInfo("dora", null)));
        }
    }
}
