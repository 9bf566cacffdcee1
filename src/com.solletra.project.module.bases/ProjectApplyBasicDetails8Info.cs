/*
 * Holds a project period as nullable start and end times, plus a text result, a nullable double
 * ProSum and the text ProCZ, keyed by DetailsID and ProjectID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyBasicDetails8Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public DateTime? ProStartTime { get; set; }
        public DateTime? ProEndTime { get; set; }
        public string ProResult { get; set; }
        public double? ProSum { get; set; }
        public string ProCZ { get; set; }
    }

    public class ProjectApplyBasicDetails8FuzzyInfo : ProjectApplyBasicDetails8Info
    {
    }
}
