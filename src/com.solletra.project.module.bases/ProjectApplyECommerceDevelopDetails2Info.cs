/*
 * Holds six free-text sections of one project's development detail, keyed by DetailsID and linked
 * by ProjectID; as plain strings, each can be null or empty, and the two stay distinct.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDevelopDetails2Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string DevelHonor { get; set; }
        public string DevelTarget { get; set; }
        public string DevelContent { get; set; }
        public string Develbenefits { get; set; }
        public string DevelSocial { get; set; }
        public string DevelSchedule { get; set; }
    }

    public class ProjectApplyECommerceDevelopDetails2FuzzyInfo : ProjectApplyECommerceDevelopDetails2Info
    {
    }
}
