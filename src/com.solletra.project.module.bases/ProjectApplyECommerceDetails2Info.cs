/*
 * Stores six free-text sections of an e-commerce application for one project, keyed by
 * ProjectApplyECommerceDetails2ID; every non-key field, Fee included, is a string, so amounts are
 * kept as entered text.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDetails2Info : Entity
    {
        public int? ProjectApplyECommerceDetails2ID { get; set; }
        public int? ProjectID { get; set; }
        public string Fee { get; set; }
        public string Technology { get; set; }
        public string Implementaion { get; set; }
        public string Part5RisKResponse { get; set; }
        public string Part4EconomistForecast { get; set; }
        public string Tearm { get; set; }
    }

    public class ProjectApplyECommerceDetails2FuzzyInfo : ProjectApplyECommerceDetails2Info
    {
    }
}
