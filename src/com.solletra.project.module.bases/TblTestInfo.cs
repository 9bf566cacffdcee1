/*
 * Holds a Tid with two optional strings, TName and TContent; the Fuzzy subclass adds nothing.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblTestInfo : Entity
    {
        public int? Tid { get; set; }
        public string TName { get; set; }
        public string TContent { get; set; }
    }

    public class TblTestFuzzyInfo : TblTestInfo
    {
    }
}
