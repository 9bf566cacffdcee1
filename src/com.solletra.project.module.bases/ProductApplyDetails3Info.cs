/*
 * Record of string fields for one ProjectID, all text besides the two int? ids; Entity gives it
 * the prefix productapplydetails3.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails3Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string PropertyForm3 { get; set; }
        public string Other3 { get; set; }
        public string PropertyName3 { get; set; }
        public string Authorization3 { get; set; }
        public string PatenterName3 { get; set; }
        public string PatenterNature3 { get; set; }
        public string PatenterGx3 { get; set; }
        public string AllowTime3 { get; set; }
        public string SqianArea { get; set; }
        public string RightQk { get; set; }
        public string Other31 { get; set; }
        public string Dispute { get; set; }
    }

    public class ProductApplyDetails3FuzzyInfo : ProductApplyDetails3Info
    {
    }
}
