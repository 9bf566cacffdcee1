/*
 * Holds three groups of opinion text, name and DateTime? for one ProjectID under ExecVefityFlowID:
 * Unit, Master and Director, each settable on its own.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectExecVefityFlowInfo : Entity
    {
        public int? ExecVefityFlowID { get; set; }
        public int? ProjectID { get; set; }
        public string UnitOpinion { get; set; }
        public string UnitAuditor { get; set; }
        /// <summary>
        /// Times are nullable, so an unset time reads null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? UnitAuditTime { get; set; }
        public string MasterOpinion { get; set; }
        public string MasterAuditor { get; set; }
        public DateTime? MasterAuditTime { get; set; }
        public string DirectorOpinion { get; set; }
        public string Director { get; set; }
        public DateTime? DirectorAuditTime { get; set; }
    }

    public class ProjectExecVefityFlowFuzzyInfo : ProjectExecVefityFlowInfo
    {
    }
}
