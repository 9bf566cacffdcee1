/*
 * Same shape as AcceptUserInfo: an own id, UserID, two strings, Phone, Mobile and Fax; Entity
 * gives it the prefix bureauuser and parameters such as @unitcode.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class BureauUserInfo : Entity
    {
        public int? BureauUserID { get; set; }
        public int? UserID { get; set; }
        public string UnitCode { get; set; }
        public string UnitName { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
    }

    public class BureauUserFuzzyInfo : BureauUserInfo
    {
    }
}
