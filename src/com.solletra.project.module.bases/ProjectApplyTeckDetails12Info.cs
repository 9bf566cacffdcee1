/*
 * Records one numbered attachment for a project detail with name, integer ProNum, file path and
 * file type; its properties match those of ProjectApplyMajorDetails12Info.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyTeckDetails12Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProAttachName { get; set; }
        public int? ProNum { get; set; }
        public string FilePath { get; set; }
        public string FileType { get; set; }
    }

    public class ProjectApplyTeckDetails12FuzzyInfo : ProjectApplyTeckDetails12Info
    {
    }
}
