/*
 * Holds RoleID, Name, a nullable ParentRoleID and HasCreateRole, which is a string rather than a
 * bool, so any text fits.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class RolesInfo : Entity
    {
        public int? RoleID { get; set; }
        public string Name { get; set; }
        public int? ParentRoleID { get; set; }
        public string HasCreateRole { get; set; }
    }

    public class RolesFuzzyInfo : RolesInfo
    {
    }
}
