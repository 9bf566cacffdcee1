/*
 * Holds an entry under PlanID for a ProID, with BeginAndEnd as a single string and Content as free
 * text.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblTechCenterPlanInfo : Entity
    {
        public int? PlanID { get; set; }
        public int? ProID { get; set; }
        public string BeginAndEnd { get; set; }
        public string Content { get; set; }
    }

    public class TblTechCenterPlanFuzzyInfo : TblTechCenterPlanInfo
    {
    }
}
