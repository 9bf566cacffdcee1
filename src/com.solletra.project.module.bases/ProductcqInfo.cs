/*
 * Holds one row of five free-text properties tied to a project through a nullable ProjectID, with
 * its own nullable ProductcqID as key.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductcqInfo : Entity
    {
        public int? ProductcqID { get; set; }
        public int? ProjectID { get; set; }
        public string Zscqxs { get; set; }
        public string Zscamc { get; set; }
        public string Sqh { get; set; }
        public string Zlqrmc { get; set; }
        public string Qlrxz { get; set; }
    }

    public class ProductcqFuzzyInfo : ProductcqInfo
    {
    }
}
