/*
 * Record holding a ProjectID and twenty-one string fields; Entity gives it the prefix formreview
 * and one parameter per non-null property.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class FormReviewInfo : Entity
    {
        public int? FormID { get; set; }
        public int? ProjectID { get; set; }
        public string FormReson1 { get; set; }
        public string FormReson2 { get; set; }
        public string FormReson3 { get; set; }
        public string FormReson4 { get; set; }
        public string FormReson5 { get; set; }
        public string FormReson6 { get; set; }
        public string FormReson7 { get; set; }
        public string FormReson8 { get; set; }
        public string FormReson9 { get; set; }
        public string FormReson10 { get; set; }
        public string FormReson11 { get; set; }
        public string FormReson12 { get; set; }
        public string FormReson13 { get; set; }
        public string FormReson14 { get; set; }
        public string FormReson15 { get; set; }
        public string FormReson16 { get; set; }
        public string FormRe { get; set; }
        public string FormEx { get; set; }
        public string FormIn { get; set; }
        public string FormContent { get; set; }
        public string FormState { get; set; }
    }

    public class FormReviewFuzzyInfo : FormReviewInfo
    {
    }
}
