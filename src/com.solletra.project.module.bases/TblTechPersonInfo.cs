/*
 * Holds an entry under TechID for a ProID, shaped like TblTechCenterDeveloperInfo under its own
 * names: TechAge is int? and the rest are text.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblTechPersonInfo : Entity
    {
        public int? TechID { get; set; }
        public int? ProID { get; set; }
        public string TechName { get; set; }
        public int? TechAge { get; set; }
        public string TechDuty { get; set; }
        public string TechTitle { get; set; }
        public string TechSchoolAge { get; set; }
    }

    public class TblTechPersonFuzzyInfo : TblTechPersonInfo
    {
    }
}
