/*
 * Record whose prefix through Entity is ecommerceapprovalsopinion; ApprvTime is a DateTime? sent
 * as a date parameter when set, while Status and Ext1 are plain strings.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ECommerceApprovalsOpinionInfo : Entity
    {
        public int? OpinionID { get; set; }
        public int? ProjectID { get; set; }
        public string ApprvOpinion { get; set; }
        public string ApprvAuditor { get; set; }
        public DateTime? ApprvTime { get; set; }
        public string Status { get; set; }
        public string Ext1 { get; set; }
    }

    public class ECommerceApprovalsOpinionFuzzyInfo : ECommerceApprovalsOpinionInfo
    {
    }
}
