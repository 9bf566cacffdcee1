/*
 * Record for one ProjectID mixing double? amounts with string fields, with no DateTime? among
 * them; Entity derives the prefix productapplydetails9 and sends each set property as a lowercase
 * parameter.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails9Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string ProductMaturity { get; set; }
        public string MarketInfo { get; set; }
        public string Yeardj { get; set; }
        public string IsTidai { get; set; }
        /// <summary>
        /// Three parallel blocks of seven follow, led by E, N and T: Sales, Unit, Salese, Profit,
        /// Exports, Vilume and Paid, all double? except the string Unit.
        /// </summary>
        public double? ESales { get; set; }
        public string EUnit { get; set; }
        public double? ESalese { get; set; }
        public double? EProfit { get; set; }
        public double? EExports { get; set; }
        public double? EVilume { get; set; }
        public double? EPaid { get; set; }
        public double? NSales { get; set; }
        public string NUnit { get; set; }
        public double? NSalese { get; set; }
        public double? NProfit { get; set; }
        public double? NExports { get; set; }
        public double? NVilume { get; set; }
        public double? NPaid { get; set; }
        public double? TSales { get; set; }
        public string TUnit { get; set; }
        public double? TSalese { get; set; }
        public double? TProfit { get; set; }
        public double? TExports { get; set; }
        public double? TVilume { get; set; }
        public double? TPaid { get; set; }
        /// <summary>
        /// NMarketShare and NMarketPosition, CMarketShare and CMarketPosition, and PMarketShare and
        /// PMarketPosition are string pairs, so their values are passed as written.
        /// </summary>
        public string NMarketShare { get; set; }
        public string NMarketPosition { get; set; }
        public string CMarketShare { get; set; }
        public string CMarketPosition { get; set; }
        public string PMarketShare { get; set; }
        public string PMarketPosition { get; set; }
        public string MarketOutlook { get; set; }
        public string JXName { get; set; }
        public string Agency { get; set; }
        public string HJTime { get; set; }
        public string Contitioans { get; set; }
        /// <summary>
        /// IsSaving, IsEnergy1, IsRXgov and IsRXenviron are strings rather than bools.
        /// </summary>
        public string IsSaving { get; set; }
        public string IsEnergy1 { get; set; }
        public string Environmental { get; set; }
        public string Government { get; set; }
        public string Nname { get; set; }
        public string Ncode { get; set; }
        public string IsRXgov { get; set; }
        public string RUitem { get; set; }
        public string EnergyNum { get; set; }
        /// <summary>
        /// ExpirationDate and ExpirationDater are strings and distinct parameters.
        /// </summary>
        public string ExpirationDate { get; set; }
        public string IsRXenviron { get; set; }
        public string TypeStandard { get; set; }
        public string ChinaNum { get; set; }
        public string ExpirationDater { get; set; }
        public string InvolvedBrief { get; set; }
        public double? EightTotal { get; set; }
        public double? NineTotal { get; set; }
        /// <summary>
        /// Add1 through Add9 mix types: Add2, Add8 and Add9 are strings and the rest double?, so a
        /// number set on Add2 must be given as text.
        /// </summary>
        public double? Add1 { get; set; }
        public string Add2 { get; set; }
        public double? Add3 { get; set; }
        public double? Add4 { get; set; }
        public double? Add5 { get; set; }
        public double? Add6 { get; set; }
        public double? Add7 { get; set; }
        public string Add8 { get; set; }
        public string Add9 { get; set; }
        /// <summary>
        /// ProCount and ProCount1 are double? rather than int?, so fractional values are accepted
        /// and sent as floats.
        /// </summary>
        public double? ProCount { get; set; }
        public double? ProCount1 { get; set; }
    }

    public class ProductApplyDetails9FuzzyInfo : ProductApplyDetails9Info
    {
    }
}
