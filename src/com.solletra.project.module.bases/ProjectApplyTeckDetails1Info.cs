/*
 * Holds up to four units for one project, keyed by DetailsMainID rather than DetailsID. Units 1
 * and 2 have name, address, type, link, phone and ProXs fields; units 3 and 4 have only name and
 * ProXs.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyTeckDetails1Info : Entity
    {
        public int? DetailsMainID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// Each unit's properties are fixed by their numeric suffix, so a fifth unit needs new
        /// properties.
        /// </summary>
        public string ProUName1 { get; set; }
        public string ProAddress1 { get; set; }
        public string ProUnitTyle1 { get; set; }
        public string ProLink1 { get; set; }
        public string ProTel1 { get; set; }
        public string ProXs1 { get; set; }
        public string ProUName2 { get; set; }
        public string ProAddress2 { get; set; }
        public string ProUnitTyle2 { get; set; }
        public string ProLink2 { get; set; }
        public string ProTel2 { get; set; }
        public string ProXs2 { get; set; }
        public string ProUName3 { get; set; }
        public string ProXs3 { get; set; }
        public string ProUName4 { get; set; }
        public string ProXs4 { get; set; }
    }

    public class ProjectApplyTeckDetails1FuzzyInfo : ProjectApplyTeckDetails1Info
    {
    }
}
