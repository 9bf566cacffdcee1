/*
 * Holds counts as int? under KnowledgeID for a UnitInfoID, with OtherRight and YearRange as text;
 * YearRange is one string, not two years.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitKnowledgeInfo : Entity
    {
        public int? KnowledgeID { get; set; }
        public int? UnitInfoID { get; set; }
        /// <summary>
        /// Each count is independent; nothing keeps PatentsAuthorization at or below PatentsApply.
        /// </summary>
        public int? PatentsApply { get; set; }
        public int? PatentsAuthorization { get; set; }
        public int? InventionApply { get; set; }
        public int? InventionAuthorizaion { get; set; }
        public int? UtilityApply { get; set; }
        public int? UtilityAuthorizaion { get; set; }
        public int? SoftRight { get; set; }
        public string OtherRight { get; set; }
        public string YearRange { get; set; }
    }

    public class UnitKnowledgeFuzzyInfo : UnitKnowledgeInfo
    {
    }
}
