/*
 * Records one uploaded attachment for a project's development detail: name, stored path, upload
 * type and a nullable creation time, keyed by DetailsID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDevelopDetails4Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string AttachName { get; set; }
        public string UploadPath { get; set; }
        public string UploadType { get; set; }
        public DateTime? CreateTime { get; set; }
    }

    public class ProjectApplyECommerceDevelopDetails4FuzzyInfo : ProjectApplyECommerceDevelopDetails4Info
    {
    }
}
