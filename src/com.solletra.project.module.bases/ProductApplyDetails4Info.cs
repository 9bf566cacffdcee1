/*
 * Five numbered string pairs, ZyouName1 with TeckCentent1 up to ZyouName5 with TeckCentent5, for
 * one ProjectID; Entity sends only the members that are set, under the prefix
 * productapplydetails4.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails4Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string ZyouName1 { get; set; }
        public string TeckCentent1 { get; set; }
        public string ZyouName2 { get; set; }
        public string TeckCentent2 { get; set; }
        public string ZyouName3 { get; set; }
        public string TeckCentent3 { get; set; }
        public string ZyouName4 { get; set; }
        public string TeckCentent4 { get; set; }
        public string ZyouName5 { get; set; }
        public string TeckCentent5 { get; set; }
    }

    public class ProductApplyDetails4FuzzyInfo : ProductApplyDetails4Info
    {
    }
}
