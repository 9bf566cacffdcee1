/*
 * Record with one DateTime? field, UnitApprvTime, sent as a date-typed parameter @unitapprvtime
 * when set; Entity derives the prefix approvalsopinion.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ApprovalsOpinionInfo : Entity
    {
        public int? ApprovalsComID { get; set; }
        public int? ApprovalsID { get; set; }
        public string UnitApprvOpinion { get; set; }
        public string UnitApprvAuditor { get; set; }
        public DateTime? UnitApprvTime { get; set; }
        public string UnitType { get; set; }
    }

    public class ApprovalsOpinionFuzzyInfo : ApprovalsOpinionInfo
    {
    }
}
