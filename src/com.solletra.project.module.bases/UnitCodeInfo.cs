/*
 * Pairs an optional UnitID with a UnitName string; the Fuzzy subclass adds nothing.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitCodeInfo : Entity
    {
        public int? UnitID { get; set; }
        public string UnitName { get; set; }
    }

    public class UnitCodeFuzzyInfo : UnitCodeInfo
    {
    }
}
