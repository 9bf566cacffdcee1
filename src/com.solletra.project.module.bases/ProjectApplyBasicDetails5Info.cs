/*
 * Holds a project detail row with one text field, ProDegree, and eight nullable doubles ProTip1 to
 * ProTip8; an unset value reads as null, which stays distinct from 0.0.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyBasicDetails5Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProDegree { get; set; }
        public double? ProTip1 { get; set; }
        public double? ProTip2 { get; set; }
        public double? ProTip3 { get; set; }
        public double? ProTip4 { get; set; }
        public double? ProTip5 { get; set; }
        public double? ProTip6 { get; set; }
        public double? ProTip7 { get; set; }
        public double? ProTip8 { get; set; }
    }

    public class ProjectApplyBasicDetails5FuzzyInfo : ProjectApplyBasicDetails5Info
    {
    }
}
