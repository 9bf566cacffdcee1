/*
 * Record of mostly string fields tied to a ProjectID; Entity derives the prefix financial and
 * sends each property that is not null under its lowercase name.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class FinancialInfo : Entity
    {
        public int? FinancialID { get; set; }
        public int? ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string UnitName { get; set; }
        public string ApplyNum { get; set; }
        public string Conclusion { get; set; }
        /// <summary>
        /// FoundTime is a string, so it is sent as text exactly as given, unlike SignatureTime and
        /// CheckTime, which are DateTime? and go out as date parameters.
        /// </summary>
        public string FoundTime { get; set; }
        public string Asset { get; set; }
        public string Authenticity { get; set; }
        public string Business { get; set; }
        public string Match { get; set; }
        public string Feasibility { get; set; }
        public string Suggest { get; set; }
        public string Signature { get; set; }
        public DateTime? SignatureTime { get; set; }
        public string CheckName { get; set; }
        public DateTime? CheckTime { get; set; }
        public string CheckSuggestion { get; set; }
    }

    public class FinancialFuzzyInfo : FinancialInfo
    {
    }
}
