/*
 * Stores one project detail row: thirteen free-text properties followed by ten nullable integers,
 * keyed by DetailsID and linked to a project by ProjectID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyBasicDetails7Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProImport { get; set; }
        public string ProTrend { get; set; }
        public string Propect { get; set; }
        public string ProAim { get; set; }
        public string ProCentent { get; set; }
        public string ProSolution { get; set; }
        public string ProFeature { get; set; }
        public string Process { get; set; }
        public string ProForm { get; set; }
        public string ProIndex { get; set; }
        public string ProJJ { get; set; }
        public string ProScope { get; set; }
        /// <summary>
        /// ProKH is a string while ProKH1 to ProKH10 below are int?, so the numbered values hold no
        /// text and an unset one reads as null, not 0.
        /// </summary>
        public string ProKH { get; set; }
        public int? ProKH1 { get; set; }
        public int? ProKH2 { get; set; }
        public int? ProKH3 { get; set; }
        public int? ProKH4 { get; set; }
        public int? ProKH5 { get; set; }
        public int? ProKH6 { get; set; }
        public int? ProKH7 { get; set; }
        public int? ProKH8 { get; set; }
        public int? ProKH9 { get; set; }
        public int? ProKH10 { get; set; }
    }

    public class ProjectApplyBasicDetails7FuzzyInfo : ProjectApplyBasicDetails7Info
    {
    }
}
