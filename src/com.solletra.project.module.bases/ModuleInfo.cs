/*
 * Describes one module by name, Url and Memo, together with a nullable ParentModuleID;
 * ModuleFuzzyInfo only inherits these.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ModuleInfo : Entity
    {
        public int? ModuleID { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// Nothing here checks that this ID matches an existing module or that parent links never
        /// form a loop.
        /// </summary>
        public int? ParentModuleID { get; set; }
        public string Url { get; set; }
        public string Memo { get; set; }
    }

    public class ModuleFuzzyInfo : ModuleInfo
    {
    }
}
