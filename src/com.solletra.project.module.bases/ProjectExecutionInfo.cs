/*
 * Holds one record keyed by ProjectID and UserID with a name, classification texts, start and end
 * times, unit and contact details, several code strings and submit and save times, all optional.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectExecutionInfo : Entity
    {
        public int? ProjectID { get; set; }
        public int? UserID { get; set; }
        public string Name { get; set; }
        public string Level { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// StartTime and EndTime are set separately; nothing here requires StartTime to come before
        /// EndTime.
        /// </summary>
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string Department { get; set; }
        public string UnitName { get; set; }
        public string UnitType { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string Master { get; set; }
        public string MasterTel { get; set; }
        public string MasterEmail { get; set; }
        public string Contact { get; set; }
        public string ContactTel { get; set; }
        public string ContactEmail { get; set; }
        public string CoopUnit1 { get; set; }
        public string CoopUnit2 { get; set; }
        /// <summary>
        /// Codes such as CityLevelCode, UnitCode and ProjectNum are strings, so leading zeros are
        /// kept: 007 stays 007 rather than 7.
        /// </summary>
        public string CityLevelCode { get; set; }
        public string ChuShiCode { get; set; }
        public string ChargeCode { get; set; }
        public string ChargeCode1 { get; set; }
        /// <summary>
        /// Year is a string, so ordering by it is textual, and "9" sorts after "10".
        /// </summary>
        public string Year { get; set; }
        public string IsStatus { get; set; }
        public DateTime? SubmitTime { get; set; }
        public DateTime? SaveTime { get; set; }
        public string RecomName { get; set; }
        public string RecomCode { get; set; }
        public string UnitCode { get; set; }
        public string ChsName { get; set; }
        public string ChsCode { get; set; }
        public string ProjectNum { get; set; }
    }

    public class ProjectExecutionFuzzyInfo : ProjectExecutionInfo
    {
    }
}
