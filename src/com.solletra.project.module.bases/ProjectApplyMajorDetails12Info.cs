/*
 * Records one numbered attachment for a project detail: display name, integer ProNum, stored file
 * path and file type, keyed by DetailsID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyMajorDetails12Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProAttachName { get; set; }
        public int? ProNum { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }

    public class ProjectApplyMajorDetails12FuzzyInfo : ProjectApplyMajorDetails12Info
    {
    }
}
