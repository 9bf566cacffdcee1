/*
 * Holds one development detail row for a project: text fields for type, period, funding and unit,
 * then six measures each paired with a 2-suffixed variant, then three unit text fields. Funding
 * fields such as DevelInvestment are strings, while the paired measures are nullable numbers.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDevelopDetails1Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string DevelTypeTxt { get; set; }
        public string DevelTypeCode { get; set; }
        public string DevelStartEndY { get; set; }
        public string DevelInvestment { get; set; }
        public string DevelSelffinancing { get; set; }
        public string DevelCredit { get; set; }
        public string DevelSubsidies { get; set; }
        public string DevelWhether { get; set; }
        public string DevelWhetherUnit { get; set; }
        public string DevelWhetherUnitName { get; set; }
        /// <summary>
        /// Each measure from here to DevelUserCount appears twice, the plain and the 2-suffixed
        /// property sharing one type: double? for sales through turnover, int? for user count.
        /// </summary>
        public double? DevelSales { get; set; }
        public double? DevelSales2 { get; set; }
        public double? DevelBusiness { get; set; }
        public double? DevelBusiness2 { get; set; }
        public double? DevelProfit { get; set; }
        public double? DevelProfit2 { get; set; }
        public double? DevelTax { get; set; }
        public double? DevelTax2 { get; set; }
        public double? DevelTurnover { get; set; }
        public double? DevelTurnover2 { get; set; }
        public int? DevelUserCount { get; set; }
        public int? DevelUserCount2 { get; set; }
        public string DevelUnitLink { get; set; }
        public string DevelUnitICP { get; set; }
        public string DevelUnitModel { get; set; }
    }

    public class ProjectApplyECommerceDevelopDetails1FuzzyInfo : ProjectApplyECommerceDevelopDetails1Info
    {
    }
}
