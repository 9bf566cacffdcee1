/*
 * Largest of the ProductApplyDetails records, tied to a ProjectID and mixing strings, int? counts
 * and double? amounts with no DateTime? field at all. Entity derives the prefix
 * productapplydetails1 and sends one lowercase parameter per set property.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails1Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string RecomnCode { get; set; }
        public string LoginType { get; set; }
        public double? LoginFund { get; set; }
        /// <summary>
        /// LoginTime, and AllowTime1 further down, are strings, so a date entered there is passed
        /// on as text without any check.
        /// </summary>
        public string LoginTime { get; set; }
        public string Nationality { get; set; }
        public int? UnitTotal { get; set; }
        public int? StudyTotal { get; set; }
        /// <summary>
        /// NineInCome through NineRD, plus InputStrength, ZProportion and WProportion, are double?,
        /// each sent as a float parameter when set.
        /// </summary>
        public double? NineInCome { get; set; }
        public double? NineMInCome { get; set; }
        public double? NineYInCome { get; set; }
        public double? NineProfit { get; set; }
        public double? NineTaxes { get; set; }
        public double? NineTotal { get; set; }
        public double? NineRD { get; set; }
        public double? InputStrength { get; set; }
        public double? ZProportion { get; set; }
        public double? WProportion { get; set; }
        /// <summary>
        /// Three shareholder slots, each with Name, Nature and Scale as strings; Scale is text too,
        /// so numbers there are passed as written.
        /// </summary>
        public string ShareholderName1 { get; set; }
        public string ShareholderNature1 { get; set; }
        public string ShareholderScale1 { get; set; }
        public string ShareholderName2 { get; set; }
        public string ShareholderNature2 { get; set; }
        public string ShareholderScale2 { get; set; }
        public string ShareholderName3 { get; set; }
        public string ShareholderNature3 { get; set; }
        public string ShareholderScale3 { get; set; }
        /// <summary>
        /// IsPass and IsChanQ are strings rather than bools.
        /// </summary>
        public string IsPass { get; set; }
        public string Details { get; set; }
        public string IsChanQ { get; set; }
        /// <summary>
        /// PropertyForm1 through AllowTime1 form one numbered set, with County placed inside it;
        /// the 1 suffix stays in the parameter names.
        /// </summary>
        public string PropertyForm1 { get; set; }
        public string PropertyName1 { get; set; }
        public string Authorization1 { get; set; }
        public string PatenterName1 { get; set; }
        public string PatenterNature1 { get; set; }
        public string PatenterGx1 { get; set; }
        public string County { get; set; }
        public string AllowTime1 { get; set; }
        public string ResearchDepart { get; set; }
        public string ResearchName { get; set; }
        public string Recognized { get; set; }
        public string Established { get; set; }
        public double? Area { get; set; }
        /// <summary>
        /// FullTotal through ResearchAge are int? counts, and Area and EquipmentTotal are double?;
        /// a 0 is still sent, and only null is skipped.
        /// </summary>
        public int? FullTotal { get; set; }
        public int? SeniorTitle { get; set; }
        public int? IntermediateTitle { get; set; }
        public int? Dr { get; set; }
        public int? Master { get; set; }
        public int? College { get; set; }
        public int? ResearchAge { get; set; }
        public double? EquipmentTotal { get; set; }
        public string EnginCenter { get; set; }
        public string Laboratory { get; set; }
        public string ValidatedCenter { get; set; }
        /// <summary>
        /// Other1 and OtherIndicate1 also exist as rOther1 and rOtherIndicate1, each sent on its
        /// own.
        /// </summary>
        public string Other1 { get; set; }
        public string OtherIndicate1 { get; set; }
        public string Circumstances { get; set; }
        public string Innovative { get; set; }
        public string InnovativePilot { get; set; }
        public string IPModel { get; set; }
        public string TeckPlan { get; set; }
        public string OtherIndicate { get; set; }
        public string UnitIntroduction { get; set; }
        public string UnitIndustry { get; set; }
        public string Code1 { get; set; }
        public string MarketSituation { get; set; }
        public string PenaltyRecord { get; set; }
        public string Indicate { get; set; }
        public string rResearchName { get; set; }
        public string rRecognized { get; set; }
        public string rEstablished { get; set; }
        public double? rArea { get; set; }
        public int? rFullTotal { get; set; }
        public int? rSeniorTitle { get; set; }
        public int? rIntermediateTitle { get; set; }
        public int? rDr { get; set; }
        public int? rMaster { get; set; }
        public int? rCollege { get; set; }
        public int? rResearchAge { get; set; }
        public double? rEquipmentTotal { get; set; }
        public string rEnginCenter { get; set; }
        public string rLaboratory { get; set; }
        public string rValidatedCenter { get; set; }
        public string rOther1 { get; set; }
        public string rOtherIndicate1 { get; set; }
    }

    public class ProductApplyDetails1FuzzyInfo : ProductApplyDetails1Info
    {
    }
}
