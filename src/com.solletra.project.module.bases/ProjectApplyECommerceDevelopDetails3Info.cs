/*
 * Stores one year's financial figures for a project's development detail, with DevelYear as a
 * string label and YearSort as a separate int?. Income, profit, tax and the comment each come as a
 * plain and a 2-suffixed property; the balance and turnover figures appear once.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDevelopDetails3Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string DevelYear { get; set; }
        public double? YearTotalincome { get; set; }
        public double? YearTotalincome2 { get; set; }
        public double? YearProfit { get; set; }
        public double? YearProfit2 { get; set; }
        public double? YearTax { get; set; }
        public double? YearTax2 { get; set; }
        public string YearComent { get; set; }
        public string YearComent2 { get; set; }
        public double? YearCapital { get; set; }
        public double? YearAssets { get; set; }
        public double? YearCurrentassets { get; set; }
        public double? YearFixedassets { get; set; }
        public double? YearWorth { get; set; }
        public double? YearLiabilities { get; set; }
        public double? YearRatio { get; set; }
        public double? YearBusiness { get; set; }
        public double? YearTurnover { get; set; }
        public int? YearUsercount { get; set; }
        /// <summary>
        /// YearProfitRant is a string although its neighbours are numeric, so it must be parsed
        /// before any calculation.
        /// </summary>
        public string YearProfitRant { get; set; }
        public int? YearSort { get; set; }
    }

    public class ProjectApplyECommerceDevelopDetails3FuzzyInfo : ProjectApplyECommerceDevelopDetails3Info
    {
    }
}
