/*
 * Holds one project detail row: a nullable double ProCount followed by twenty-five string
 * properties ProCount4 to ProCount28, keyed by DetailsID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyMajorDetails9Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// Only ProCount is numeric; the numbered properties share its stem but are strings, so any
        /// arithmetic over them needs each value parsed first.
        /// </summary>
        public double? ProCount { get; set; }
        /// <summary>
        /// Numbering starts at 4 and runs without gaps to 28, 25 properties in all; code that
        /// builds these names from a loop index must start at 4, not 1.
        /// </summary>
        public string ProCount4 { get; set; }
        public string ProCount5 { get; set; }
        public string ProCount6 { get; set; }
        public string ProCount7 { get; set; }
        public string ProCount8 { get; set; }
        public string ProCount9 { get; set; }
        public string ProCount10 { get; set; }
        public string ProCount11 { get; set; }
        public string ProCount12 { get; set; }
        public string ProCount13 { get; set; }
        public string ProCount14 { get; set; }
        public string ProCount15 { get; set; }
        public string ProCount16 { get; set; }
        public string ProCount17 { get; set; }
        public string ProCount18 { get; set; }
        public string ProCount19 { get; set; }
        public string ProCount20 { get; set; }
        public string ProCount21 { get; set; }
        public string ProCount22 { get; set; }
        public string ProCount23 { get; set; }
        public string ProCount24 { get; set; }
        public string ProCount25 { get; set; }
        public string ProCount26 { get; set; }
        public string ProCount27 { get; set; }
        public string ProCount28 { get; set; }
    }

    public class ProjectApplyMajorDetails9FuzzyInfo : ProjectApplyMajorDetails9Info
    {
    }
}
