/*
 * Holds a record under PID with a Puserid, several texts, a Ptime and a Ppath, plus five further
 * string properties P1 to P5.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TablePInfo : Entity
    {
        public int? PID { get; set; }
        public int? Puserid { get; set; }
        public string Pname { get; set; }
        public string Pitem { get; set; }
        /// <summary>
        /// Ptime is DateTime?, so an unset time reads null.
        /// </summary>
        public DateTime? Ptime { get; set; }
        public string Ppath { get; set; }
        public string Pstate { get; set; }
        public string Ppici { get; set; }
        public string P1 { get; set; }
        public string P2 { get; set; }
        public string P3 { get; set; }
        public string P4 { get; set; }
        public string P5 { get; set; }
    }

    public class TablePFuzzyInfo : TablePInfo
    {
    }
}
