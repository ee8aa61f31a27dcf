/*
 * Checks administrator credentials by rejecting blank input, then passing the login to a
 * data-access object obtained from a factory.
 */
using System;

namespace BLL
{
   public class Admin
    {
        public Admin() { }

        public static Model.AdminInfo Login(string userName,string password)
        {
            // Whitespace-only credentials return null without any data-layer call.
            if(userName.Trim()==string.Empty || password.Trim()==string.Empty)
            {
                return null;
            }
            else
            {
                IDAL.IAdmin iadmin = DALFactory.Admin.Create();
                return iadmin.Login(userName, password);
            }
        }
    }
}
