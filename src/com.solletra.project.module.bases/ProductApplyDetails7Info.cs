/*
 * Record of five strings for one ProjectID; FinancingTime is text, so a date is passed as written,
 * and Entity derives the prefix productapplydetails7.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails7Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string Financing { get; set; }
        public string FinancingTime { get; set; }
        public string FinancingName { get; set; }
        public string ProjectName7 { get; set; }
        public string ProjectNumr { get; set; }
    }

    public class ProductApplyDetails7FuzzyInfo : ProductApplyDetails7Info
    {
    }
}
