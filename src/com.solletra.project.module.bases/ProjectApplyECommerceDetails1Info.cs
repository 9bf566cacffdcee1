/*
 * Holds one e-commerce application detail row about the applying unit: founding time and capital,
 * three groups of person fields, staff and financial figures, and reserve and extension slots.
 * Figures such as Capital, EmployNum, InCome and LiRun are strings, so they accept any text and
 * must be parsed before arithmetic.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDetails1Info : Entity
    {
        /// <summary>
        /// The key is named ProjectApplyECommerceDetails3ID while the class carries a 1; anything
        /// reading or setting this class's key must use this exact name.
        /// </summary>
        public int? ProjectApplyECommerceDetails3ID { get; set; }
        public int? ProjectID { get; set; }
        public string ProjectType { get; set; }
        public string Description { get; set; }
        public string UnitName { get; set; }
        public DateTime? UnitCreateTime { get; set; }
        public string Capital { get; set; }
        /// <summary>
        /// The CorRep and CorMaster groups each have the same nine fields, Name through Email; the
        /// Contract group below has only Sex, Edu, Major, ID and Position.
        /// </summary>
        public string CorRepName { get; set; }
        public string CorRepSex { get; set; }
        public string CorRepEdu { get; set; }
        public string CorRepMajor { get; set; }
        public string CorRepID { get; set; }
        public string CorRepPosition { get; set; }
        public string CorRepPhone { get; set; }
        public string CorRepMobile { get; set; }
        public string CorRepEmail { get; set; }
        public string CorMasterName { get; set; }
        public string CorMasterSex { get; set; }
        public string CorMasterEdu { get; set; }
        public string CorMasterMajor { get; set; }
        public string CorMasterID { get; set; }
        public string CorMasterPosition { get; set; }
        public string CorMasterPhone { get; set; }
        public string CorMasterMobile { get; set; }
        public string CorMasterEmail { get; set; }
        public string ContractSex { get; set; }
        public string ContractEdu { get; set; }
        public string ContractMajor { get; set; }
        public string ContractID { get; set; }
        public string ContractPosition { get; set; }
        public string EmployNum { get; set; }
        public string InCome { get; set; }
        public string LiRun { get; set; }
        public string CorType { get; set; }
        public string FuZaiLi { get; set; }
        public string Reserve1 { get; set; }
        public string Reserve2 { get; set; }
        public string Reserve3 { get; set; }
        public string ServiceCorNum { get; set; }
        public string ZiZuoE { get; set; }
        public string JinFei { get; set; }
        public string Ext1 { get; set; }
        public string Ext2 { get; set; }
        public string Ext3 { get; set; }
    }

    public class ProjectApplyECommerceDetails1FuzzyInfo : ProjectApplyECommerceDetails1Info
    {
    }
}
