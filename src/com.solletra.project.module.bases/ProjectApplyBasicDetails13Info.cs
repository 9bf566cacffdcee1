/*
 * Pairs a file name with its path; keys are DetailID and ProID, not the DetailsID and ProjectID
 * used by the other detail classes.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyBasicDetails13Info : Entity
    {
        public int? DetailID { get; set; }
        public int? ProID { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
    }

    public class ProjectApplyBasicDetails13FuzzyInfo : ProjectApplyBasicDetails13Info
    {
    }
}
