/*
 * Holds the unit details for one development application, linking a project and a unit through
 * nullable ProjectID and UnitID. Registered capital is a double? and creation time a DateTime?,
 * while UnitWorkers and the bank fields are strings stored as entered.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDevelopUnitDetailsInfo : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public int? UnitID { get; set; }
        public string UnitCode { get; set; }
        public string UnitAddress { get; set; }
        public string UnitZipCode { get; set; }
        public string UnitUrl { get; set; }
        public string UnitHeader { get; set; }
        public double? UnitRegcapital { get; set; }
        public DateTime? UnitCreateTime { get; set; }
        public string UnitPhone { get; set; }
        public string UnitFax { get; set; }
        public string UnitBank { get; set; }
        public string UnitBankAccount { get; set; }
        public string UnitBankRank { get; set; }
        public string UnitWorkers { get; set; }
        public string UnitAttri { get; set; }
        public string UnitType { get; set; }
    }

    public class ProjectApplyECommerceDevelopUnitDetailsFuzzyInfo : ProjectApplyECommerceDevelopUnitDetailsInfo
    {
    }
}
