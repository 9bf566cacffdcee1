/*
 * Holds eight text fields for one row linked to a project, keyed by
 * ProjectApplyECommerceDetails4ID; IsShangShi and IsJingWai are strings rather than bools, so
 * their accepted values come from the code that fills them.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyECommerceDetails4Info : Entity
    {
        public int? ProjectApplyECommerceDetails4ID { get; set; }
        public int? ProjectID { get; set; }
        public string GuDongName { get; set; }
        public string TouZiZhe { get; set; }
        public string FaRenID { get; set; }
        public string Edu { get; set; }
        public string IsShangShi { get; set; }
        public string IsJingWai { get; set; }
        public string FuFen { get; set; }
        public string TouZiFanShi { get; set; }
    }

    public class ProjectApplyECommerceDetails4FuzzyInfo : ProjectApplyECommerceDetails4Info
    {
    }
}
