/*
 * Record of four strings for one ProjectID; Entity gives it the prefix productapplydetails6, and
 * StandardNumr, like every name, is sent lowercased as @standardnumr.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails6Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        public string StandardName { get; set; }
        public string AdoptionSector { get; set; }
        public string AdoptionTime { get; set; }
        public string StandardNumr { get; set; }
    }

    public class ProductApplyDetails6FuzzyInfo : ProductApplyDetails6Info
    {
    }
}
