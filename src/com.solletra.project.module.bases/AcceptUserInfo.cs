/*
 * Plain record of nullable ids and strings; through Entity it gets the prefix acceptuser and one
 * parameter per set property, such as @accpetcode.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class AcceptUserInfo : Entity
    {
        public int? AcceptUserID { get; set; }
        public int? UserID { get; set; }
        public string AccpetCode { get; set; }
        public string AccpetCodeText { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
    }

    /// <summary>
    /// Adds no members, so its prefix and parameters match AcceptUserInfo's.
    /// </summary>
    public class AcceptUserFuzzyInfo : AcceptUserInfo
    {
    }
}
