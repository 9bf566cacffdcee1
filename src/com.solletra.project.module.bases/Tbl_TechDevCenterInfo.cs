/*
 * Holds one large record under ProID: application and company details, three partner names with
 * numbers, two matching groups of yearly figures ending _PY1 and _PY2, staff counts, finance
 * values and several free-text fields, all optional.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class Tbl_TechDevCenterInfo : Entity
    {
        public int? ProID { get; set; }
        /// <summary>
        /// ApplyCode and ApplyYear are int?, so a code written with leading zeros, such as 007, is
        /// held as 7; codes kept as strings, such as FarenCode and PostCode, keep them.
        /// </summary>
        public int? ApplyCode { get; set; }
        public int? ApplyYear { get; set; }
        public DateTime? ApplyDate { get; set; }
        public string Direction { get; set; }
        public string ProName { get; set; }
        public string CorpName { get; set; }
        public DateTime? FoundDate { get; set; }
        /// <summary>
        /// Money values here are double?, binary floating point, so 0.1 + 0.2 comes out as
        /// 0.30000000000000004, and sums should be compared with a tolerance.
        /// </summary>
        public double? RegFund { get; set; }
        public string Faren { get; set; }
        public string FarenCode { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string Linkman { get; set; }
        public string Mobile { get; set; }
        public string LinkTel { get; set; }
        public string Fax { get; set; }
        public string CenterLeader { get; set; }
        public string CenterTel { get; set; }
        public string CenterFax { get; set; }
        public string CenterEmail { get; set; }
        public string CorpWebsite { get; set; }
        public string CorpISO { get; set; }
        public int? EmployeeSum { get; set; }
        public int? TechSum { get; set; }
        public int? DevSum { get; set; }
        public string Credit { get; set; }
        public string EconomyKind { get; set; }
        public string CorpKind { get; set; }
        /// <summary>
        /// Only three partner slots exist, so a fourth partner cannot be held; Per1st to Per3rd are
        /// not checked against each other or against any total.
        /// </summary>
        public string Partner1st { get; set; }
        public double? Per1st { get; set; }
        public string Partner2nd { get; set; }
        public double? Per2nd { get; set; }
        public string Partner3rd { get; set; }
        public double? Per3rd { get; set; }
        /// <summary>
        /// The _PY1 block and the _PY2 block below have the same nineteen fields in the same order,
        /// so a change to one block needs the same change to the other to keep them in step.
        /// </summary>
        public int? OutlayYear_PY1 { get; set; }
        public double? SaleSum_PY1 { get; set; }
        public double? DevSum_PY1 { get; set; }
        /// <summary>
        /// DevPer_PY1 is stored, not computed: changing SaleSum_PY1 or DevSum_PY1 leaves it as it
        /// was.
        /// </summary>
        public double? DevPer_PY1 { get; set; }
        public double? DevSource_PastYear_PY1 { get; set; }
        public double? DevSource_Beforetax_PY1 { get; set; }
        public double? DevSource_BeforetaxPer_PY1 { get; set; }
        public double? DevSource_ByGov_PY1 { get; set; }
        public double? DevSource_Horizon_PY1 { get; set; }
        public double? DevSource_Other_PY1 { get; set; }
        /// <summary>
        /// DevOutSum_PY1 is a plain property too; with DevOut_Salary_PY1 = 3, DevOut_Test_PY1 = 2
        /// and the rest null, it still reads whatever was set, not 5.
        /// </summary>
        public double? DevOutSum_PY1 { get; set; }
        public double? DevOut_BaseBuild_PY1 { get; set; }
        public double? DevOut_Salary_PY1 { get; set; }
        public double? DevOut_BuyEquip_PY1 { get; set; }
        public double? DevOut_Test_PY1 { get; set; }
        public double? DevOut_BuyNoegenetic_PY1 { get; set; }
        public double? DevOut_Consign_PY1 { get; set; }
        public double? DevOut_Manage_PY1 { get; set; }
        public double? DevOut_Other_PY1 { get; set; }
        public int? OutlayYear_PY2 { get; set; }
        public double? SaleSum_PY2 { get; set; }
        public double? DevSum_PY2 { get; set; }
        public double? DevPer_PY2 { get; set; }
        public double? DevSource_PastYear_PY2 { get; set; }
        public double? DevSource_Beforetax_PY2 { get; set; }
        public double? DevSource_BeforetaxPer_PY2 { get; set; }
        public double? DevSource_ByGov_PY2 { get; set; }
        public double? DevSource_Horizon_PY2 { get; set; }
        public double? DevSource_Other_PY2 { get; set; }
        public double? DevOutSum_PY2 { get; set; }
        public double? DevOut_BaseBuild_PY2 { get; set; }
        public double? DevOut_Salary_PY2 { get; set; }
        public double? DevOut_BuyEquip_PY2 { get; set; }
        public double? DevOut_Test_PY2 { get; set; }
        public double? DevOut_BuyNoegenetic_PY2 { get; set; }
        public double? DevOut_Consign_PY2 { get; set; }
        public double? DevOut_Manage_PY2 { get; set; }
        public double? DevOut_Other_PY2 { get; set; }
        /// <summary>
        /// The PY staff counts are separate int? values; nothing here makes PYHighSum + PYMidSum +
        /// PYLowSum equal PYEmpSum, nor makes PYDevSum match DevSum_PY1, which is a double?.
        /// </summary>
        public int? PYEmpSum { get; set; }
        public int? PYHighSum { get; set; }
        public int? PYMidSum { get; set; }
        public int? PYLowSum { get; set; }
        public int? PYDoctor { get; set; }
        public int? PYMaster { get; set; }
        public int? PYBachelor { get; set; }
        public int? PYDevSum { get; set; }
        /// <summary>
        /// PYDevPer and PYTechPer are stored doubles, not derived from PYDevSum, PYTechSum or
        /// PYEmpSum.
        /// </summary>
        public double? PYDevPer { get; set; }
        public int? PYDevHigh { get; set; }
        public int? PYDevMid { get; set; }
        public int? PYDevLow { get; set; }
        public int? PYTechSum { get; set; }
        public double? PYTechPer { get; set; }
        public int? PYTechHigh { get; set; }
        public int? PYTechMid { get; set; }
        public int? PYTeckLow { get; set; }
        public string EmpFillMan { get; set; }
        public string EmpPrincipal { get; set; }
        public double? PYPdtValue { get; set; }
        public double? PYNewPdtValue { get; set; }
        public double? PYSaleValue { get; set; }
        public double? PYNewSaleValue { get; set; }
        public double? PYNewSalePer { get; set; }
        public double? PYExportValue { get; set; }
        public double? PYNewExportValue { get; set; }
        public double? PYTaxSum { get; set; }
        public double? PYAfterTaxGain { get; set; }
        public double? PYAssetSum { get; set; }
        public double? PYFixedassets { get; set; }
        public double? PYJingasset { get; set; }
        public double? PYDebtPer { get; set; }
        public string FinanceFillMan { get; set; }
        public string FillTel { get; set; }
        public string FinanceLeader { get; set; }
        public string FinanceTel { get; set; }
        /// <summary>
        /// P2YCorpZizhi and the text fields after it are plain strings, and nothing here limits
        /// their length or content.
        /// </summary>
        public string P2YCorpZizhi { get; set; }
        public string P2YCorpZizhiRemark { get; set; }
        public string AimAndLevel { get; set; }
        public string UnitBaseStatus { get; set; }
        public string YanfaFillMan { get; set; }
        public string YanfaPrincipal { get; set; }
    }

    public class Tbl_TechDevCenterFuzzyInfo : Tbl_TechDevCenterInfo
    {
    }
}
