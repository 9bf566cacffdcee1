/*
 * Holds a record under ProjectUserID and UserID with Name, Sex, Birthday, contact details and two
 * unit references, UnitInfoID and RecommUnitInfoID, all optional.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectUserInfo : Entity
    {
        public int? ProjectUserID { get; set; }
        public int? UserID { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// Birthday is DateTime?, so a missing date reads null, and no age is stored beside it.
        /// </summary>
        public DateTime? Birthday { get; set; }
        public string Eduction { get; set; }
        public int? UnitInfoID { get; set; }
        public int? RecommUnitInfoID { get; set; }
        public string ChusCode { get; set; }
        public string profession { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string CreatedUserType { get; set; }
        public string Department { get; set; }
    }

    public class ProjectUserFuzzyInfo : ProjectUserInfo
    {
    }
}
