/*
 * Describes one server entry by ServerName, IP, a nullable integer MaxNUM and a Meno note;
 * LoadConfigureFuzzyInfo only inherits these properties.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class LoadConfigureInfo : Entity
    {
        public int? LoadConfigureID { get; set; }
        public string ServerName { get; set; }
        public int? MaxNUM { get; set; }
        public string Meno { get; set; }
        public string IP { get; set; }
    }

    public class LoadConfigureFuzzyInfo : LoadConfigureInfo
    {
    }
}
