/*
 * Holds a DetailsID, a ProjectID and sixteen optional double amounts: ProFundTotal and ProFund1
 * through ProFund15.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyTeckDetails4Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// ProFundTotal is set on its own and is not computed from ProFund1 to ProFund15, so with
        /// ProFund1 = 2 and the rest null it still reads whatever was last set, possibly null.
        /// </summary>
        public double? ProFundTotal { get; set; }
        public double? ProFund1 { get; set; }
        public double? ProFund2 { get; set; }
        public double? ProFund3 { get; set; }
        public double? ProFund4 { get; set; }
        public double? ProFund5 { get; set; }
        public double? ProFund6 { get; set; }
        public double? ProFund7 { get; set; }
        public double? ProFund8 { get; set; }
        public double? ProFund9 { get; set; }
        public double? ProFund10 { get; set; }
        public double? ProFund11 { get; set; }
        public double? ProFund12 { get; set; }
        public double? ProFund13 { get; set; }
        public double? ProFund14 { get; set; }
        public double? ProFund15 { get; set; }
    }

    public class ProjectApplyTeckDetails4FuzzyInfo : ProjectApplyTeckDetails4Info
    {
    }
}
