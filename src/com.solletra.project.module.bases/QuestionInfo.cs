/*
 * Holds a question with its title, content, type, user, phone and date, plus QuestionRe,
 * QuestionReDate, QuesiontReUserID and QuestionState, all optional.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class QuestionInfo : Entity
    {
        public int? QuestionID { get; set; }
        public string QusetionTitle { get; set; }
        public string QuestionContent { get; set; }
        public string QuestionType { get; set; }
        public string QuestionUser { get; set; }
        public string QUestionPhone { get; set; }
        public DateTime? QuestionDate { get; set; }
        public int? QuesiontReUserID { get; set; }
        public string QuestionRe { get; set; }
        public DateTime? QuestionReDate { get; set; }
        /// <summary>
        /// QuestionState is free text, not an enum, so any string is accepted.
        /// </summary>
        public string QuestionState { get; set; }
    }

    public class QuestionFuzzyInfo : QuestionInfo
    {
    }
}
