/*
 * Record of string fields for one ProjectID, with no numeric or date value besides the two int?
 * ids; Entity derives the prefix productapplydetails2.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails2Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string ProductJname { get; set; }
        public string Code2 { get; set; }
        public string Directory { get; set; }
        public string ProductSort { get; set; }
        public string StandardCoding { get; set; }
        /// <summary>
        /// NationalNewPlan and ProvinceNewPlan head two parallel triples whose names end in c and
        /// s, such as Certificatec and Certificates; each is a separate parameter, and CerTimec and
        /// CerTimes carry dates as text.
        /// </summary>
        public string NationalNewPlan { get; set; }
        public string Certificatec { get; set; }
        public string ProjectNamec { get; set; }
        public string CerTimec { get; set; }
        public string ProvinceNewPlan { get; set; }
        public string Certificates { get; set; }
        public string ProjectNames { get; set; }
        public string CerTimes { get; set; }
        public string IsNewProduct { get; set; }
        public string HighProductName { get; set; }
        public string TypeCode { get; set; }
        public string Performance { get; set; }
        public string Function1 { get; set; }
        public string Evaluate { get; set; }
    }

    public class ProductApplyDetails2FuzzyInfo : ProductApplyDetails2Info
    {
    }
}
