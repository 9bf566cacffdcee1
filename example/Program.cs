/*
 * Walks the data-access layer end to end: it registers a user under a time-stamped name, tries a
 * wrong password and prints the ProjectException, signs in properly, writes two log rows and reads
 * them back. The same user name is the log rows' UserName and the only field set on the search
 * filter, so the listing and the count cover this user's rows.
 */
using System;
using System.Collections.Generic;
using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using com.solletra.project.module.utility;

namespace Example
{
    /// <summary>
    /// A caller of the data-access layer: registers a user, signs in, writes and searches the log.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            DBUsers users = DBUsers.GetInstance();
            // HHmmss turns 14:05:09 into the name demo140509; runs in the same second, or at the
            // same clock time on another day, build the same name.
            string userName = "demo" + DateTime.Now.ToString("HHmmss");
            int userID = users.Insert(new UsersInfo { UserName = userName, Password = "s3cret", RealName = "Demo User", CreateTime = DateTime.Now });
            Console.WriteLine("registered user " + userName + " (UserID " + userID + ")");

            try
            {
                users.Login(userName, "wrong", "127.0.0.1");
            }
            catch (ProjectException ex)
            {
                Console.WriteLine("sign-in with a wrong password refused: code " + ex.HResult + ", " + ex.Message);
            }

            // There is no catch here, so an exception from this sign-in ends Main.
            UsersInfo user = users.Login(userName, "s3cret", "127.0.0.1");
            Console.WriteLine("signed in as " + user.RealName);

            DBLog log = DBLog.GetInstance();
            log.Insert(new LogInfo { UserName = userName, IP = "127.0.0.1", Type = "login", LoginTime = DateTime.Now, Table = "users", LogDeatail = "signed in" });
            log.Insert(new LogInfo { UserName = userName, IP = "127.0.0.1", Type = "view", LoginTime = DateTime.Now, Table = "projectapply", LogDeatail = "opened the project list" });

            LogInfo filter = new LogInfo { UserName = userName };
            List<LogInfo> entries = log.Search(filter, 0, 0, "LogID", false, null);
            foreach (LogInfo entry in entries)
                Console.WriteLine("log " + entry.LogID + ": " + entry.Type + " on " + entry.Table + ", " + entry.LogDeatail);
            Console.WriteLine("log entries of " + userName + ": " + log.GetCount(filter, null));
        }
    }
}
