/*
 * Holds a DetailsID and a ProjectID as int? and seven strings, all optional, so any of them can be
 * null.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyTeckDetails3Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProXm { get; set; }
        /// <summary>
        /// ProAge is a string, so any text is accepted here, not only numbers.
        /// </summary>
        public string ProAge { get; set; }
        public string ProSF { get; set; }
        public string ProZwZc { get; set; }
        public string ProFg { get; set; }
        public string ProSunit { get; set; }
        public string ProSign { get; set; }
    }

    public class ProjectApplyTeckDetails3FuzzyInfo : ProjectApplyTeckDetails3Info
    {
    }
}
