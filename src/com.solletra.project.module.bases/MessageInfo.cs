/*
 * Record with Title, Content, a run of int? ids each followed by a string field, three DateTime?
 * stamps and Status; Entity gives it the prefix message and one parameter per set property.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class MessageInfo : Entity
    {
        public int? MsgID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int? SUserID { get; set; }
        public int? SType { get; set; }
        public string ApplyUserView { get; set; }
        /// <summary>
        /// From here each S...ID int? is followed by a ...View string; the two are sent
        /// independently, so setting only the id sends one parameter.
        /// </summary>
        public int? SUnitInfoID { get; set; }
        public string ApplyUnitUserView { get; set; }
        public int? SRecomUnitInfoID { get; set; }
        public string RecomUnitUserView { get; set; }
        public int? SAccpetID { get; set; }
        public string AccpetUserView { get; set; }
        public int? SBureauID { get; set; }
        public string BureauUserView { get; set; }
        public int? SystemID { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public DateTime? CreateTime { get; set; }
        public string Status { get; set; }
    }

    public class MessageFuzzyInfo : MessageInfo
    {
    }
}
