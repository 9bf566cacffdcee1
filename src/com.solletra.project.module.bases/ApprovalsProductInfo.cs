using System;

namespace com.solletra.project.module.bases
{
    /// <summary>
    /// Record of four int? fields and three strings; a freshly created object has all of them null,
    /// so Entity sends no parameters for it until fields are set.
    /// </summary>
    public class ApprovalsProductInfo : Entity
    {
        public int? ApprovalsID { get; set; }
        public int? ProjectID { get; set; }
        public string UnitApprvState { get; set; }
        public string RecomApprvState { get; set; }
        public string DirectorApprvState { get; set; }
        public int? ApprovaFlowID { get; set; }
        public int? Item { get; set; }
    }

    public class ApprovalsProductFuzzyInfo : ApprovalsProductInfo
    {
    }
}
