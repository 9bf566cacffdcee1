/*
 * Holds one record under TbProjectID and ProjectID in which every other property, including
 * NewFund, ApplyFund and HelpFund, is a string.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TbProjectInfo : Entity
    {
        public int? TbProjectID { get; set; }
        public int? ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string TeckAear { get; set; }
        public string OriginUnit { get; set; }
        public string Unit { get; set; }
        public string AddUnit { get; set; }
        /// <summary>
        /// The fund values are text, so adding them needs parsing first: "1.5" + "2" concatenates
        /// to "1.52" rather than giving 3.5.
        /// </summary>
        public string NewFund { get; set; }
        public string ApplyFund { get; set; }
        public string HelpFund { get; set; }
        public string Opinion { get; set; }
        public string BeiYong1 { get; set; }
        public string BeiYong2 { get; set; }
        public string BeiYong3 { get; set; }
        public string BeiYong4 { get; set; }
        public string BeiYong5 { get; set; }
    }

    public class TbProjectFuzzyInfo : TbProjectInfo
    {
    }
}
