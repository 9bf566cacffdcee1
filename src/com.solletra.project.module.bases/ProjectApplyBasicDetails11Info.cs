/*
 * Stores one detail row for a project, keyed by nullable DetailsID and ProjectID; ProjectYear is a
 * string, so any year format passes through as entered.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyBasicDetails11Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProLname { get; set; }
        public string ProKanwu { get; set; }
        public string ProjectYear { get; set; }
        public string Authior { get; set; }
        public string ProPaiming { get; set; }
    }

    public class ProjectApplyBasicDetails11FuzzyInfo : ProjectApplyBasicDetails11Info
    {
    }
}
