/*
 * Holds a ModuleID and a RoleID under RoleRightsID, with Rights kept as one free-text string.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class RoleRightsInfo : Entity
    {
        public int? RoleRightsID { get; set; }
        public int? ModuleID { get; set; }
        public string Rights { get; set; }
        public int? RoleID { get; set; }
    }

    public class RoleRightsFuzzyInfo : RoleRightsInfo
    {
    }
}
