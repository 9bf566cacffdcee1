/*
 * Holds a record under UnitUserID carrying a UserID and a UnitInfoID, with RealNameEn, document
 * type and code, department, duty, title and three phone and fax fields, all strings.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitUserInfo : Entity
    {
        public int? UnitUserID { get; set; }
        public int? UserID { get; set; }
        public int? UnitInfoID { get; set; }
        public string RealNameEn { get; set; }
        public string DocumentsType { get; set; }
        public string DocumentsCode { get; set; }
        public string Department { get; set; }
        public string Duty { get; set; }
        public string Title { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
    }

    public class UnitUserFuzzyInfo : UnitUserInfo
    {
    }
}
