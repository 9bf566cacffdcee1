/*
 * Lists one unit's funds-support entry by name, code, area and type, with two spare string slots;
 * unlike most classes here it has no ProjectID.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ECommerceUnitFundsSupportInfo : Entity
    {
        public int? ECommerceUnitFundsSupportID { get; set; }
        public string UnitName { get; set; }
        public string UnitCode { get; set; }
        public string Area { get; set; }
        public string Type { get; set; }
        public string Ext1 { get; set; }
        public string Ext2 { get; set; }
    }

    /// <summary>
    /// Inherits every property of ECommerceUnitFundsSupportInfo and adds none.
    /// </summary>
    public class ECommerceUnitFundsSupportFuzzyInfo : ECommerceUnitFundsSupportInfo
    {
    }
}
