/*
 * Holds an entry under PdtID for a ProID, with PdtName and PassDepartment as text and PassYear as
 * int?, which accepts any whole number.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblTechCenterPast3YearNewProductInfo : Entity
    {
        public int? PdtID { get; set; }
        public int? ProID { get; set; }
        public string PdtName { get; set; }
        public string PassDepartment { get; set; }
        public int? PassYear { get; set; }
    }

    public class TblTechCenterPast3YearNewProductFuzzyInfo : TblTechCenterPast3YearNewProductInfo
    {
    }
}
