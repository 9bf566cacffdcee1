/*
 * Holds a DetailsID and ProjectID with optional start and end times, a text ProResult, a double
 * ProSum and a text ProCZ.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyTeckDetails8Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public DateTime? ProStartTime { get; set; }
        public DateTime? ProEndTime { get; set; }
        public string ProResult { get; set; }
        public double? ProSum { get; set; }
        public string ProCZ { get; set; }
    }

    public class ProjectApplyTeckDetails8FuzzyInfo : ProjectApplyTeckDetails8Info
    {
    }
}
