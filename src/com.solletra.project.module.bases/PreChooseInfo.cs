/*
 * Record for one ProjectID made almost entirely of string fields plus six DateTime? stamps; Entity
 * derives the prefix prechoose and sends each non-null property as a lowercase parameter.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class PreChooseInfo : Entity
    {
        public int? PreChooseID { get; set; }
        public int? ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string ApplyUnit { get; set; }
        public string ApplyNum { get; set; }
        /// <summary>
        /// IsPass is a string, not a bool, so its value goes out as text.
        /// </summary>
        public string IsPass { get; set; }
        public string Significance { get; set; }
        public string Policy { get; set; }
        public string ProjectStatus { get; set; }
        public string Create { get; set; }
        public string Prospect { get; set; }
        public string Technology { get; set; }
        public string Science { get; set; }
        public string ProjectAbility { get; set; }
        public string Implementation { get; set; }
        public string TechReasonable { get; set; }
        public string ProcessReasonable { get; set; }
        public string BugetReasonable { get; set; }
        public string EconomicEffect { get; set; }
        public string ProjectRisk { get; set; }
        public string CreateRemark { get; set; }
        public string EconomicRemark { get; set; }
        public string AbilityRemark { get; set; }
        public string ProjectReviseAndAdjust { get; set; }
        public string NoPassReason { get; set; }
        public string OtherOpinion { get; set; }
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// ExpertSinger, SpericalSinger and FieldSinger each sit beside a DateTime? ...Time
        /// property; filling only half of such a pair sends just one parameter.
        /// </summary>
        public string ExpertSinger { get; set; }
        public DateTime? ExpertSingerTime { get; set; }
        public string SpecialFieldOpinion { get; set; }
        public string SpericalSinger { get; set; }
        public DateTime? SpericalSingerTime { get; set; }
        public string FieldOpinion { get; set; }
        public string FieldSinger { get; set; }
        public DateTime? FieldSingerTime { get; set; }
        public string Writer { get; set; }
        public DateTime? WriterDateTime { get; set; }
        public string Verifier { get; set; }
        public DateTime? VerfifierDateTime { get; set; }
        public string VerfierOpinion { get; set; }
    }

    public class PreChooseFuzzyInfo : PreChooseInfo
    {
    }
}
