/*
 * Holds a broad project detail row: status and area text, seven nullable integer counts, a main
 * person's profile with birth date, and two further persons with name, certificate, ID and birth
 * date. It also carries project contact fields and nullable start and end times.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyMajorDetails2Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        public string ProState { get; set; }
        public string ProStep { get; set; }
        public string ProTlavel { get; set; }
        public string ProTsource { get; set; }
        public string ProArea { get; set; }
        /// <summary>
        /// The counts from ProApplyNum to ProSoftNum are int?, so an unset count reads as null
        /// rather than 0, and summing them needs null handling.
        /// </summary>
        public int? ProApplyNum { get; set; }
        public int? ProGrantNum { get; set; }
        public int? ProFapplyNum { get; set; }
        public int? ProFgrantNum { get; set; }
        public int? ProNapplyNum { get; set; }
        public int? ProNgrantNum { get; set; }
        public int? ProSoftNum { get; set; }
        public string ProQuestion { get; set; }
        public string ProName1 { get; set; }
        public string ProSex { get; set; }
        public DateTime? ProBirth { get; set; }
        public string ProBest { get; set; }
        public string ProXw { get; set; }
        public string ProZw { get; set; }
        public string ProZc { get; set; }
        public string ProEmiall { get; set; }
        public string ProPhone { get; set; }
        public string ProCer1 { get; set; }
        public string ProID1 { get; set; }
        public string ProZy { get; set; }
        /// <summary>
        /// Persons 2 and 3 carry only name, certificate, ID and birth date; the other profile
        /// fields above exist only for person 1.
        /// </summary>
        public string ProName2 { get; set; }
        public string ProCer2 { get; set; }
        public string ProID2 { get; set; }
        public DateTime? ProBirth2 { get; set; }
        public string ProName3 { get; set; }
        public string ProCer3 { get; set; }
        public string ProID3 { get; set; }
        public DateTime? ProBirth3 { get; set; }
        public string ProjectLink { get; set; }
        public string ProjectTitle { get; set; }
        public string ProjectTel { get; set; }
        public string ProjectPhone { get; set; }
        public string ProMain { get; set; }
        public string ProFinished { get; set; }
        public string ProFw { get; set; }
        public DateTime? ProStart { get; set; }
        public DateTime? ProEnd { get; set; }
    }

    public class ProjectApplyMajorDetails2FuzzyInfo : ProjectApplyMajorDetails2Info
    {
    }
}
