/*
 * Large record tied to both a ProjectID and a UserID, mixing text, double? amounts and DateTime?
 * stamps; Entity sends only the properties that are set, each as a lowercase parameter under the
 * prefix helpfunds.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class HelpFundsInfo : Entity
    {
        public int? HelpFundsID { get; set; }
        public int? ProjectID { get; set; }
        public int? UserID { get; set; }
        public string UnitName { get; set; }
        public string CompanyName { get; set; }
        public string Permit { get; set; }
        public string Address { get; set; }
        public string ApplyServiceItem { get; set; }
        public string Postal { get; set; }
        /// <summary>
        /// Capital, BusyIncome and Exports are double? and go out as float parameters; RegisterNum
        /// and Postal stay strings.
        /// </summary>
        public double? Capital { get; set; }
        public string OperateArea { get; set; }
        public string Product { get; set; }
        public double? BusyIncome { get; set; }
        public string RegisterNum { get; set; }
        public double? Exports { get; set; }
        /// <summary>
        /// IsFirstTime, IsFundHelp and IsLogin are strings rather than bools, so any text is passed
        /// through as it is.
        /// </summary>
        public string IsFirstTime { get; set; }
        public string IsFundHelp { get; set; }
        public string IsLogin { get; set; }
        public string WebAddress { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Tel { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string Notes { get; set; }
        public string ServiceAudit { get; set; }
        /// <summary>
        /// ServiceAuditTime, InstitutionAuditTime and GuidanceTime are the only DateTime? fields;
        /// Month is a string.
        /// </summary>
        public DateTime? ServiceAuditTime { get; set; }
        public string InstitutionAudit { get; set; }
        public DateTime? InstitutionAuditTime { get; set; }
        public DateTime? GuidanceTime { get; set; }
        public string Month { get; set; }
        public string State { get; set; }
        public string Reserve1 { get; set; }
        public string Reserve2 { get; set; }
        public string Reserve3 { get; set; }
        public string Reserve4 { get; set; }
        public string Reserve5 { get; set; }
        /// <summary>
        /// ServerTip, PayTip, PrefTip and HelpTip are double?; leaving one null omits it, while 0
        /// is still sent.
        /// </summary>
        public double? ServerTip { get; set; }
        public double? PayTip { get; set; }
        public double? PrefTip { get; set; }
        public double? HelpTip { get; set; }
    }

    public class HelpFundsFuzzyInfo : HelpFundsInfo
    {
    }
}
