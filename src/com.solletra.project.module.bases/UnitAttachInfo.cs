/*
 * Holds an entry under AttachID for a UnitInfoID, with AttachName, UploadPath and UploadType as
 * optional strings.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitAttachInfo : Entity
    {
        public int? AttachID { get; set; }
        public int? UnitInfoID { get; set; }
        public string AttachName { get; set; }
        public string UploadPath { get; set; }
        public string UploadType { get; set; }
    }

    public class UnitAttachFuzzyInfo : UnitAttachInfo
    {
    }
}
