/*
 * Runs DBUsers against a live database, covering sign-in, sign-out, lookup by name and the users
 * of a project unit. Each test makes its own user through NewUser and reads rows back with GetByID
 * to see what Login and Logout wrote. Failed sign-ins raise ProjectException with HResult 200001
 * and are counted. Five recent attempts give 200008.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.solletra.project.module.bases;
using com.solletra.project.module.dataaccess;
using com.solletra.project.module.utility;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// DBUsers: sign-in with its lockout, sign-out, lookup by name, users of a project unit, against MariaDB.
    /// </summary>
    public class UsersTests
    {
        /// <summary>
        /// One DBUsers instance is shared by every test in the class.
        /// </summary>
        private readonly DBUsers users = DBUsers.GetInstance();

        private string NewUser(int? attempts = null, DateTime? attemptTime = null)
        {
            // "u" plus 12 hex characters of a new GUID gives each test a fresh 13-character name,
            // since these tests delete no rows.
            string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The optional attempt count and time let a test start with failures already recorded.
            users.Insert(new UsersInfo { UserName = name, Password = "secret", Type = "1", LoginAttempt = attempts, LoginAttempTime = attemptTime });
            return name;
        }

        [Fact]
        public void TheRightPasswordSignsInAndRecordsTheLogin()
        {
            string name = NewUser(3, DateTime.Now);
            // The login time must fall within two seconds either side of the call.
            DateTime before = DateTime.Now.AddSeconds(-2);

            UsersInfo signedIn = users.Login(name, "secret", "10.1.2.3");

            Assert.Equal(name, signedIn.UserName);
            UsersInfo row = users.GetByID(name);
            Assert.Equal("10.1.2.3", row.LoginIP);
            // A correct sign-in sets the count of 3 back to 0.
            Assert.Equal(0, row.LoginAttempt);
            Assert.InRange(row.LastLoginTime.Value, before, DateTime.Now.AddSeconds(2));
        }

        [Fact]
        public void AnUnknownNameOrAWrongPasswordIsRefusedAndCounted()
        {
            // An unknown name and a wrong password fail with the same code, 200001.
            Assert.Equal(200001, Assert.Throws<ProjectException>(() => users.Login("nobody-" + Guid.NewGuid().ToString("N").Substring(0, 8), "x", "ip")).HResult);

            string name = NewUser();
            Assert.Equal(200001, Assert.Throws<ProjectException>(() => users.Login(name, "wrong", "ip")).HResult);
            UsersInfo row = users.GetByID(name);
            // A new user starts with no count, and one failure gives 1 with an attempt time
            // stored.
            Assert.Equal(1, row.LoginAttempt);
            Assert.NotNull(row.LoginAttempTime);

            Assert.Throws<ProjectException>(() => users.Login(name, "wrong", "ip"));
            Assert.Equal(2, users.GetByID(name).LoginAttempt);
        }

        [Fact]
        public void FiveRecentAttemptsLockTheUserOut()
        {
            string name = NewUser(5, DateTime.Now.AddMinutes(-10));
            // With 5 attempts 10 minutes old, even the right password is refused with 200008, and
            // no login time is written.
            Assert.Equal(200008, Assert.Throws<ProjectException>(() => users.Login(name, "secret", "ip")).HResult);
            Assert.Null(users.GetByID(name).LastLoginTime);
        }

        [Fact]
        public void FiveAttemptsOlderThanHalfAnHourAreReset()
        {
            // Attempts 31 minutes old lie just past the half hour, so the correct password
            // succeeds and the count returns to 0.
            string name = NewUser(5, DateTime.Now.AddMinutes(-31));
            Assert.Equal(name, users.Login(name, "secret", "ip").UserName);
            Assert.Equal(0, users.GetByID(name).LoginAttempt);
            Assert.NotNull(users.GetByID(name).LastLoginTime);
        }

        [Fact]
        public void LogoutRecordsTheSignOut()
        {
            string name = NewUser();
            users.Login(name, "secret", "10.9.9.9");
            users.Logout(name);
            // The IP that Login stored is null again after Logout.
            Assert.Null(users.GetByID(name).LoginIP);
        }

        [Fact]
        public void UsersOfAProjectUnitAndTheirCount()
        {
            // A random unit of 100000 or more keeps rows from earlier runs out of it, and unit - 1
            // holds one user who must not be returned.
            int unit = new Random().Next(100000, int.MaxValue), other = unit - 1;
            List<int> inUnit = new List<int>();
            foreach (int u in new[] { unit, unit, other })
            {
                int userID = users.GetByID(NewUser()).UserID.Value;
                DBProjectUser.GetInstance().Insert(new ProjectUserInfo { UserID = userID, UnitInfoID = u });
                if (u == unit)
                    inUnit.Add(userID);
            }

            List<UsersInfo> found = users.SearchUserByProjectUnitInfoID(new UsersInfo(), 0, 0, "UserID", true, null, unit);
            // Sorting by "UserID" with true must give the two unit users in descending UserID
            // order.
            Assert.Equal(inUnit.OrderByDescending(id => id), found.Select(u => u.UserID.Value));
            Assert.Equal(2, users.GetCountByProjectUnitInfoID(new UsersInfo(), null, unit));

            UsersInfo filter = new UsersInfo { UserID = inUnit[0] };
            Assert.Single(users.SearchUserByProjectUnitInfoID(filter, 1, 10, null, false, null, unit));
            // The filtered user belongs to unit, not to other, so other counts 0.
            Assert.Equal(0, users.GetCountByProjectUnitInfoID(filter, null, other));
        }
    }
}
