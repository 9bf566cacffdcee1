/*
 * Shares MessageInfo's MsgID, Title, Content, SUserID, SType, three time stamps and Status, and
 * adds RUserID; through Entity its own prefix is msgnote.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class MsgNoteInfo : Entity
    {
        public int? MsgID { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int? SUserID { get; set; }
        public int? SType { get; set; }
        public int? RUserID { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public DateTime? CreateTime { get; set; }
        public string Status { get; set; }
    }

    public class MsgNoteFuzzyInfo : MsgNoteInfo
    {
    }
}
