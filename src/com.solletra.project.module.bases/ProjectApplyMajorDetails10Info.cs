/*
 * Holds up to five repeated entries for one project detail, each entry being nine properties with
 * the same stems and a suffix from 1 to 5, followed by two unnumbered text fields. Entries are
 * fixed properties, so a sixth entry needs nine new properties.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyMajorDetails10Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// Each entry uses the stems YD, BH, JH, MC, RY, SJ, CJ, NR, QK in that order; only SJ is
        /// DateTime?, the rest are strings. For example, entry 3 runs from ProYD3 to ProQK3.
        /// </summary>
        public string ProYD1 { get; set; }
        public string ProBH1 { get; set; }
        public string ProJH1 { get; set; }
        public string ProMC1 { get; set; }
        public string ProRY1 { get; set; }
        public DateTime? ProSJ1 { get; set; }
        public string ProCJ1 { get; set; }
        public string ProNR1 { get; set; }
        public string ProQK1 { get; set; }
        public string ProYD2 { get; set; }
        public string ProBH2 { get; set; }
        public string ProJH2 { get; set; }
        public string ProMC2 { get; set; }
        public string ProRY2 { get; set; }
        public DateTime? ProSJ2 { get; set; }
        public string ProCJ2 { get; set; }
        public string ProNR2 { get; set; }
        public string ProQK2 { get; set; }
        public string ProYD3 { get; set; }
        public string ProBH3 { get; set; }
        public string ProJH3 { get; set; }
        public string ProMC3 { get; set; }
        public string ProRY3 { get; set; }
        public DateTime? ProSJ3 { get; set; }
        public string ProCJ3 { get; set; }
        public string ProNR3 { get; set; }
        public string ProQK3 { get; set; }
        public string ProYD4 { get; set; }
        public string ProBH4 { get; set; }
        public string ProJH4 { get; set; }
        public string ProMC4 { get; set; }
        public string ProRY4 { get; set; }
        public DateTime? ProSJ4 { get; set; }
        public string ProCJ4 { get; set; }
        public string ProNR4 { get; set; }
        public string ProQK4 { get; set; }
        public string ProYD5 { get; set; }
        public string ProBH5 { get; set; }
        public string ProJH5 { get; set; }
        public string ProMC5 { get; set; }
        public string ProRY5 { get; set; }
        public DateTime? ProSJ5 { get; set; }
        public string ProCJ5 { get; set; }
        public string ProNR5 { get; set; }
        public string ProQK5 { get; set; }
        /// <summary>
        /// ProZH and ProHJ belong to no numbered entry and are strings, so nothing in this class
        /// derives them from the entries above.
        /// </summary>
        public string ProZH { get; set; }
        public string ProHJ { get; set; }
    }

    public class ProjectApplyMajorDetails10FuzzyInfo : ProjectApplyMajorDetails10Info
    {
    }
}
