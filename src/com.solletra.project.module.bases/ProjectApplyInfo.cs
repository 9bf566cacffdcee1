/*
 * Holds the main record of one project application: owner, unit and recommendation IDs, contact
 * data, submission and handling details, classification codes and several separate state strings.
 * Year, the Is-prefixed flags and the state fields are all strings, so their allowed values are
 * set by the code that writes them, not by type.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyInfo : Entity
    {
        public int? ProjectID { get; set; }
        public int? UserID { get; set; }
        public string ProjectName { get; set; }
        public string PlanType { get; set; }
        public string ProjectResponser { get; set; }
        public string ProjectTelephone { get; set; }
        public int? UnitID { get; set; }
        public string UnitName { get; set; }
        public int? RecommID { get; set; }
        public string OriginUnit { get; set; }
        public string ChsCode { get; set; }
        public DateTime? SubmitTime { get; set; }
        public string CopyNum { get; set; }
        public string BarCodePath { get; set; }
        public string DealNum { get; set; }
        public DateTime? DataTime { get; set; }
        public string Year { get; set; }
        public string ProTeck { get; set; }
        public string ProItem { get; set; }
        /// <summary>
        /// IsProInter, IsProvince, IsProperty and IsProject are strings rather than bools, so any
        /// test must compare against the exact stored text.
        /// </summary>
        public string IsProInter { get; set; }
        public string IsProvince { get; set; }
        public string IsProperty { get; set; }
        /// <summary>
        /// State, UnitState, RecomnState and ChsState are independent strings; setting one leaves
        /// the others unchanged.
        /// </summary>
        public string State { get; set; }
        public string TeckCode { get; set; }
        public string ViewFlag { get; set; }
        public string Batch { get; set; }
        public string UnitState { get; set; }
        public string TitleNum { get; set; }
        public string OrganizationalForms { get; set; }
        public string IsProject { get; set; }
        public string Progress { get; set; }
        public string RecomnState { get; set; }
        public string ChsState { get; set; }
        public string PiCi { get; set; }
        public string Reserve1 { get; set; }
        public string Reserve2 { get; set; }
        public string Reserve3 { get; set; }
    }

    public class ProjectApplyFuzzyInfo : ProjectApplyInfo
    {
    }
}
