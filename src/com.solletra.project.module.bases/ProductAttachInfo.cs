/*
 * Describes one file attached to a project: its display name, stored path and upload type, keyed
 * by nullable ProductAttachID and ProjectID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductAttachInfo : Entity
    {
        public int? ProductAttachID { get; set; }
        public int? ProjectID { get; set; }
        public string AttachName { get; set; }
        public string UploadPath { get; set; }
        public string UploadType { get; set; }
    }

    public class ProductAttachFuzzyInfo : ProductAttachInfo
    {
    }
}
