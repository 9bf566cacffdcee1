/*
 * Describes one contract file attached to a project by project identifiers and name, file name and
 * path, and four generic string slots Ext1 to Ext4; ContractFuzzyInfo adds nothing.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ContractInfo : Entity
    {
        public int? ContractID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// projectName starts with a lowercase letter, so C# code that refers to it must match that
        /// casing exactly.
        /// </summary>
        public string projectName { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string Ext1 { get; set; }
        public string Ext2 { get; set; }
        public string Ext3 { get; set; }
        public string Ext4 { get; set; }
    }

    public class ContractFuzzyInfo : ContractInfo
    {
    }
}
