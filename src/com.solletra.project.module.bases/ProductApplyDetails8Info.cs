/*
 * Record of four strings for one ProjectID; AwrarTime is text rather than DateTime?, and Entity
 * derives the prefix productapplydetails8.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails8Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string AwrarTime { get; set; }
        public string ResultName { get; set; }
        public string Authority { get; set; }
        public string AwrarType { get; set; }
    }

    public class ProductApplyDetails8FuzzyInfo : ProductApplyDetails8Info
    {
    }
}
