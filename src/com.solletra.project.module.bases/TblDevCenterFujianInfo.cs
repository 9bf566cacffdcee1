/*
 * Holds a record under FujianID for a ProID, with FujianName, FujianKind and FujianURL as optional
 * strings.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class TblDevCenterFujianInfo : Entity
    {
        public int? FujianID { get; set; }
        public int? ProID { get; set; }
        public string FujianName { get; set; }
        public string FujianKind { get; set; }
        public string FujianURL { get; set; }
    }

    public class TblDevCenterFujianFuzzyInfo : TblDevCenterFujianInfo
    {
    }
}
