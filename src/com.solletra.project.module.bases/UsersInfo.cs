/*
 * Holds an account record under UserID with UserName, Password, Type and RoleID, IsActive and
 * IsApprove as strings, login data and profile values, all optional.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UsersInfo : Entity
    {
        public int? UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Type { get; set; }
        public int? RoleID { get; set; }
        public string IsActive { get; set; }
        public string IsApprove { get; set; }
        public DateTime? LastLoginTime { get; set; }
        public string LoginIP { get; set; }
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// LoginAttempt and LoginAttempTime are independent; nothing here resets or bounds the
        /// count.
        /// </summary>
        public int? LoginAttempt { get; set; }
        public DateTime? LoginAttempTime { get; set; }
        public string Email { get; set; }
        public string RealName { get; set; }
        public int? Skin { get; set; }
        public string ServerAddress { get; set; }
    }

    public class UsersFuzzyInfo : UsersInfo
    {
    }
}
