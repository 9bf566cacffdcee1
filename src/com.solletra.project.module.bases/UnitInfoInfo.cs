/*
 * Holds one record under UnitInfoID: name and code, two recommendation IDs, registration and
 * contact details, head and finance contacts, money figures as double?, staff counts as int?, bank
 * details and two state texts, all optional.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitInfoInfo : Entity
    {
        public int? UnitInfoID { get; set; }
        public string UnitName { get; set; }
        public string UnitCode { get; set; }
        public int? UnitRecomUnitID { get; set; }
        public int? RecommUnitID { get; set; }
        /// <summary>
        /// IsRecomm, UnitState and UnitIsSure are strings rather than bools, so any text is
        /// accepted and comparisons are by string.
        /// </summary>
        public string IsRecomm { get; set; }
        public string UnitAttri { get; set; }
        /// <summary>
        /// Money fields are double?, and sums of them follow binary floating point, so 0.1 + 0.2
        /// reads 0.30000000000000004.
        /// </summary>
        public double? UnitRegcapital { get; set; }
        public DateTime? UnitRegDate { get; set; }
        public string UnitAddress { get; set; }
        public string UnitZipCode { get; set; }
        public string UnitIndustry { get; set; }
        public string UnitType { get; set; }
        public string UnitUrl { get; set; }
        public string UnitPhone { get; set; }
        public string UnitFax { get; set; }
        public string UnitEmail { get; set; }
        public string UnitHeader { get; set; }
        public string UnitHeaderTitle { get; set; }
        public string UnitHeaderPhone { get; set; }
        public string UnitHeaderSex { get; set; }
        public string UnitHeaderDuty { get; set; }
        public string UnitFinancer { get; set; }
        public string UnitFinancerTitle { get; set; }
        public string UnitFinancerPhone { get; set; }
        public string UnitFinancerSex { get; set; }
        public string UnitFinancerDuty { get; set; }
        public double? UnitProperty { get; set; }
        public double? UnitSell { get; set; }
        public double? UnitTax { get; set; }
        public double? UnitFund { get; set; }
        public double? UnitFundP { get; set; }
        public double? UnitOut { get; set; }
        /// <summary>
        /// Staff counts are separate int? values; nothing here keeps UnitSenior, UnitTechnicians or
        /// UnitMiddle within UnitWorkers.
        /// </summary>
        public int? UnitWorkers { get; set; }
        public int? UnitSenior { get; set; }
        public int? UnitTechnicians { get; set; }
        public int? UnitMiddle { get; set; }
        public string UnitBank { get; set; }
        /// <summary>
        /// UnitBankAccount is a string, so it keeps leading zeros and holds long account numbers
        /// that an int could not.
        /// </summary>
        public string UnitBankAccount { get; set; }
        public string UnitBankName { get; set; }
        public string UnitBankRank { get; set; }
        public string UnitState { get; set; }
        public string UnitIsSure { get; set; }
    }

    public class UnitInfoFuzzyInfo : UnitInfoInfo
    {
    }
}
