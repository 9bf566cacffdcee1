/*
 * Holds the core record of one project application: owner and unit IDs, contact details,
 * submission and creation times, a State string and approval flow references. Every ID here is a
 * nullable int, so each can be left unset as null rather than 0.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyBasicInfo : Entity
    {
        public int? ProjectID { get; set; }
        public int? UserID { get; set; }
        public string ProjectName { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Year is int? here, whereas ProjectApplyInfo stores its Year as a string, so moving a
        /// value between the two needs a conversion.
        /// </summary>
        public int? Year { get; set; }
        public string Responser { get; set; }
        public string Mobile { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public DateTime? SubmitTime { get; set; }
        public string VersionNum { get; set; }
        public string BarCodePath { get; set; }
        public string DealNum { get; set; }
        public DateTime? CreateTime { get; set; }
        public string State { get; set; }
        public int? ApprovaFlowID { get; set; }
        public int? ApprovalsID { get; set; }
        public string Recycler { get; set; }
        public string Chus { get; set; }
        public int? UnitID { get; set; }
        public string UnitName { get; set; }
        public int? RecommID { get; set; }
        public string IDNumber { get; set; }
    }

    public class ProjectApplyBasicFuzzyInfo : ProjectApplyBasicInfo
    {
    }
}
