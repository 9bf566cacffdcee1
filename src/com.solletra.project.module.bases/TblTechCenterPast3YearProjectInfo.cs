/*
 * Holds an entry under RecID for a ProID; BeginAndEnd is one string, so start and end are not
 * stored or checked as separate dates.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblTechCenterPast3YearProjectInfo : Entity
    {
        public int? RecID { get; set; }
        public int? ProID { get; set; }
        public string ProjectName { get; set; }
        public string ProjectKind { get; set; }
        public string BeginAndEnd { get; set; }
    }

    public class TblTechCenterPast3YearProjectFuzzyInfo : TblTechCenterPast3YearProjectInfo
    {
    }
}
