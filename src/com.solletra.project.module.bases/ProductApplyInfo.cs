/*
 * Holds one product application record as flat settable properties: nullable integer links to a
 * product, a project and a user, unit and contact text fields, submission and handling times, and
 * a State string. No member checks or converts its input, so each string, null included, is stored
 * exactly as set.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyInfo : Entity
    {
        public int? ProductID { get; set; }
        public int? ProjectID { get; set; }
        public int? UserID { get; set; }
        public string ProductName { get; set; }
        public string ProductPer { get; set; }
        public string Model { get; set; }
        public string UnitName { get; set; }
        public string UnitPerson { get; set; }
        public string UnitAddress { get; set; }
        public string Postal { get; set; }
        public string ProjectResponser { get; set; }
        public string Mobile { get; set; }
        public string OfficeTelephone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string UnitWeb { get; set; }
        public string RecomName { get; set; }
        /// <summary>
        /// Nullable, so an unset time stays null instead of defaulting to DateTime.MinValue.
        /// </summary>
        public DateTime? SubmitTime { get; set; }
        public string CopyNum { get; set; }
        public string RecomCode { get; set; }
        public string State { get; set; }
        public string YearDu { get; set; }
        public string DealPerson { get; set; }
        public string DealResult { get; set; }
        public DateTime? DealTime { get; set; }
        public string BFbasic1 { get; set; }
        public string BFbasic2 { get; set; }
        public string BFbasic3 { get; set; }
    }

    public class ProductApplyFuzzyInfo : ProductApplyInfo
    {
    }
}
