/*
 * Record holding StartIP and EndIP as strings and DStartIP and DEndIP as double?; Entity sends
 * each non-null one as a parameter, for example @dstartip.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class AccessIPInfo : Entity
    {
        public int? AccessIPID { get; set; }
        public int? UserID { get; set; }
        public string StartIP { get; set; }
        public string EndIP { get; set; }
        public double? DStartIP { get; set; }
        public double? DEndIP { get; set; }
        public string Remark { get; set; }
    }

    public class AccessIPFuzzyInfo : AccessIPInfo
    {
    }
}
