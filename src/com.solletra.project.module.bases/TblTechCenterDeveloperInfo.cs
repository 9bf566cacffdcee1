/*
 * Holds one entry under DevID for a ProID: DevName, Duty, Title and SchoolAge as text, and Age as
 * int?, so a missing age reads null, not 0.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblTechCenterDeveloperInfo : Entity
    {
        public int? DevID { get; set; }
        public int? ProID { get; set; }
        public string DevName { get; set; }
        public int? Age { get; set; }
        public string Duty { get; set; }
        public string Title { get; set; }
        public string SchoolAge { get; set; }
    }

    public class TblTechCenterDeveloperFuzzyInfo : TblTechCenterDeveloperInfo
    {
    }
}
