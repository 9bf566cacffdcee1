/*
 * Holds MainNo, ParentNo and MainText, all strings, so the numbers keep leading zeros and compare
 * as text.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitServiceInfo : Entity
    {
        public string MainNo { get; set; }
        public string ParentNo { get; set; }
        public string MainText { get; set; }
    }

    public class UnitServiceFuzzyInfo : UnitServiceInfo
    {
    }
}
