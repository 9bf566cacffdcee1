/*
 * Record with three int? ids, ExpertProID, ExpertID and ProID, several strings and ExpertTime;
 * Entity derives the prefix expertpro and sends each non-null property, ExpertTime as a date.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ExpertProInfo : Entity
    {
        public int? ExpertProID { get; set; }
        public int? ExpertID { get; set; }
        public int? ProID { get; set; }
        public string ProType { get; set; }
        public string Opinion { get; set; }
        public string ExpertName { get; set; }
        public DateTime? ExpertTime { get; set; }
        public string Reserve { get; set; }
        public string Reserve1 { get; set; }
        public string Reserve2 { get; set; }
    }

    public class ExpertProFuzzyInfo : ExpertProInfo
    {
    }
}
