/*
 * Holds one set of figures under ProjectExecDetailsID and ProjectID: four status texts, then
 * amounts as double? and counts as int?, where every figure comes in a pair, the plain name and
 * the same name ending in 1.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectExecDetailsInfo : Entity
    {
        public int? ProjectExecDetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string CompleteStatus { get; set; }
        public string Schedule { get; set; }
        public string ProState { get; set; }
        public string BehindReason { get; set; }
        /// <summary>
        /// The funding amounts and Total are independent setters, and Total is not derived:
        /// CounProvFunds = 1.5 and CityFunds = 2 with the others null leave Total null until a
        /// caller sets it, for instance to 3.5.
        /// </summary>
        public double? CounProvFunds { get; set; }
        public double? CityFunds { get; set; }
        public double? RegionFunds { get; set; }
        public double? BankLoanFunds { get; set; }
        public double? SelfFunds { get; set; }
        public double? Total { get; set; }
        /// <summary>
        /// The suffix-1 group mirrors the six fields above one for one; nothing in this class links
        /// a field to its partner, so each must be read and written by its own name.
        /// </summary>
        public double? CounProvFunds1 { get; set; }
        public double? CityFunds1 { get; set; }
        public double? RegionFunds1 { get; set; }
        public double? BankLoanFunds1 { get; set; }
        public double? SelfFunds1 { get; set; }
        public double? Total1 { get; set; }
        /// <summary>
        /// Counts are int?, so null (not given) stays distinct from 0, and the range is that of
        /// Int32, up to 2147483647.
        /// </summary>
        public int? NewProduct { get; set; }
        public int? NewProduct1 { get; set; }
        public int? NewTechnique { get; set; }
        public int? NewTechnique1 { get; set; }
        public int? NewMaterials { get; set; }
        public int? NewMaterials1 { get; set; }
        public int? NewDevices { get; set; }
        public int? NewDevices1 { get; set; }
        public int? NewAnimal { get; set; }
        public int? NewAnimal1 { get; set; }
        public int? Standards { get; set; }
        public int? Standards1 { get; set; }
        public int? Paper { get; set; }
        public int? Paper1 { get; set; }
        public int? HPublication { get; set; }
        public int? HPublication1 { get; set; }
        public int? Fpublication { get; set; }
        public int? Fpublication1 { get; set; }
        public int? ApplyFPatent { get; set; }
        public int? ApplyFPatent1 { get; set; }
        public int? ApplyHPatent { get; set; }
        public int? ApplyHPatent1 { get; set; }
        public int? AppjyIPatent { get; set; }
        public int? AppjyIPatent1 { get; set; }
        public int? GrantFPatent { get; set; }
        public int? GrantFPatent1 { get; set; }
        public int? GrantHPatent { get; set; }
        public int? GrantHPatent1 { get; set; }
        public int? GrantIPatent { get; set; }
        public int? GrantIPatent1 { get; set; }
        public int? PostDoctoral { get; set; }
        public int? PostDoctoral1 { get; set; }
        public int? Doctor { get; set; }
        public int? Doctor1 { get; set; }
        public int? Master { get; set; }
        public int? Master1 { get; set; }
        public int? Prize { get; set; }
        public int? Prize1 { get; set; }
        public int? CountryPrize { get; set; }
        public int? CountryPrize1 { get; set; }
        public int? ProvincePrize { get; set; }
        public int? ProvincePrize1 { get; set; }
        public int? Certificate { get; set; }
        public int? Certificate1 { get; set; }
        public int? SoftPatent { get; set; }
        public int? SoftPatent1 { get; set; }
        /// <summary>
        /// These amounts are double?, binary floating point: 0.1 + 0.2 gives 0.30000000000000004,
        /// so totals built from them may not match a hand sum exactly.
        /// </summary>
        public double? IndustryOutput { get; set; }
        public double? IndustryOutput1 { get; set; }
        public double? ProfitTotal { get; set; }
        public double? ProfitTotal1 { get; set; }
        public double? ForeignExchange { get; set; }
        public double? ForeignExchange1 { get; set; }
        public double? SaleTotal { get; set; }
        public double? SaleTotal1 { get; set; }
        public double? TaxTotal { get; set; }
        public double? TaxTotal1 { get; set; }
        public double? ThisYear { get; set; }
        public double? ThisYear1 { get; set; }
    }

    public class ProjectExecDetailsFuzzyInfo : ProjectExecDetailsInfo
    {
    }
}
