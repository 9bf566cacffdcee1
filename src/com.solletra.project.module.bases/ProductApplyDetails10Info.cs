/*
 * Record with ProjectID, Number, ContractTime, Fund and two more strings; only Fund is numeric, a
 * double? sent as a float, and the prefix is productapplydetails10.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails10Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string Number { get; set; }
        public string ContractTime { get; set; }
        public double? Fund { get; set; }
        public string FaPiao { get; set; }
        public string YearDu { get; set; }
    }

    public class ProductApplyDetails10FuzzyInfo : ProductApplyDetails10Info
    {
    }
}
