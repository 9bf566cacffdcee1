/*
 * Keeps one mail account setting as a nullable ID plus four strings for account, password, EmailIp
 * and name; EmailConfigFuzzyInfo adds nothing.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class EmailConfigInfo : Entity
    {
        public int? EmailID { get; set; }
        public string EmailAccrount { get; set; }
        public string EmailPassword { get; set; }
        public string EmailIp { get; set; }
        public string EmailName { get; set; }
    }

    public class EmailConfigFuzzyInfo : EmailConfigInfo
    {
    }
}
