/*
 * Holds values under RecordID and ProjectID: HelpNum, PassNum and NotPassNumm as int?, HelpFund as
 * double?, and the names, RecorYear and Type as text.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class Tb_RecordInfo : Entity
    {
        public int? RecordID { get; set; }
        public int? ProjectID { get; set; }
        public string ProjectName { get; set; }
        public string UnitName { get; set; }
        public int? HelpNum { get; set; }
        public double? HelpFund { get; set; }
        public int? PassNum { get; set; }
        public int? NotPassNumm { get; set; }
        public string RecorYear { get; set; }
        public string Type { get; set; }
    }

    public class Tb_RecordFuzzyInfo : Tb_RecordInfo
    {
    }
}
