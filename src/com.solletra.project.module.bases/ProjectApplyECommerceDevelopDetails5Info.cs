/*
 * Holds ten free-text report sections, DevelReport1 through DevelReport10, for one project's
 * development detail, keyed by DetailsID. Sections are fixed property names, so an eleventh needs
 * a new property rather than a collection entry.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDevelopDetails5Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string DevelReport1 { get; set; }
        public string DevelReport2 { get; set; }
        public string DevelReport3 { get; set; }
        public string DevelReport4 { get; set; }
        public string DevelReport5 { get; set; }
        public string DevelReport6 { get; set; }
        public string DevelReport7 { get; set; }
        public string DevelReport8 { get; set; }
        public string DevelReport9 { get; set; }
        public string DevelReport10 { get; set; }
    }

    public class ProjectApplyECommerceDevelopDetails5FuzzyInfo : ProjectApplyECommerceDevelopDetails5Info
    {
    }
}
