/*
 * Defines one named time window with nullable StartTime and EndTime, integer Type and
 * StartEndTimeType codes, and Memo and Status strings; OpenTimeFuzzyInfo adds nothing.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class OpenTimeInfo : Entity
    {
        public int? OpentTimeID { get; set; }
        public string Name { get; set; }
        public int? Type { get; set; }
        public int? StartEndTimeType { get; set; }
        /// <summary>
        /// No check here keeps StartTime before EndTime, and either one may be null.
        /// </summary>
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string Memo { get; set; }
        public string Status { get; set; }
    }

    public class OpenTimeFuzzyInfo : OpenTimeInfo
    {
    }
}
