/*
 * Holds an entry under VerifyID for a UnitInfoID: UnitVerify text, UserName, a nullable
 * UnitVerifyTime and VerifyState as free text.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class UnitVerifyInfo : Entity
    {
        public int? VerifyID { get; set; }
        public int? UnitInfoID { get; set; }
        public string UnitVerify { get; set; }
        public string UserName { get; set; }
        public DateTime? UnitVerifyTime { get; set; }
        public string VerifyState { get; set; }
    }

    public class UnitVerifyFuzzyInfo : UnitVerifyInfo
    {
    }
}
