/*
 * Holds one project's funding detail as nullable doubles and text fields, keyed by DetailsID.
 * After six leading fields, Pro1 to Pro69 follow a repeating five-property type pattern, so each
 * numbered property's type depends on its position in the cycle.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProjectApplyMajorDetails6Info : Entity
    {
        public int? DetailsID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// ProFundNum is followed by the text ProzUse and ProKfundNum by ProkUse, so each of these
        /// amounts is a double? with a string beside it.
        /// </summary>
        public double? ProNfund { get; set; }
        public double? ProFundNum { get; set; }
        public string ProzUse { get; set; }
        public double? ProKfundNum { get; set; }
        public string ProkUse { get; set; }
        public double? ProRFund { get; set; }
        /// <summary>
        /// From Pro1 the types cycle double, string, double, string, double every five numbers:
        /// Pro1 to Pro5, Pro6 to Pro10, and so on up to Pro61 to Pro65. To find a property's type,
        /// take (n - 1) mod 5 as the slot; for Pro23 that gives 2, the third slot, so Pro23 is a
        /// double.
        /// </summary>
        public double? Pro1 { get; set; }
        public string Pro2 { get; set; }
        public double? Pro3 { get; set; }
        public string Pro4 { get; set; }
        public double? Pro5 { get; set; }
        public double? Pro6 { get; set; }
        public string Pro7 { get; set; }
        public double? Pro8 { get; set; }
        public string Pro9 { get; set; }
        public double? Pro10 { get; set; }
        public double? Pro11 { get; set; }
        public string Pro12 { get; set; }
        public double? Pro13 { get; set; }
        public string Pro14 { get; set; }
        public double? Pro15 { get; set; }
        public double? Pro16 { get; set; }
        public string Pro17 { get; set; }
        public double? Pro18 { get; set; }
        public string Pro19 { get; set; }
        public double? Pro20 { get; set; }
        public double? Pro21 { get; set; }
        public string Pro22 { get; set; }
        public double? Pro23 { get; set; }
        public string Pro24 { get; set; }
        public double? Pro25 { get; set; }
        public double? Pro26 { get; set; }
        public string Pro27 { get; set; }
        public double? Pro28 { get; set; }
        public string Pro29 { get; set; }
        public double? Pro30 { get; set; }
        public double? Pro31 { get; set; }
        public string Pro32 { get; set; }
        public double? Pro33 { get; set; }
        public string Pro34 { get; set; }
        public double? Pro35 { get; set; }
        public double? Pro36 { get; set; }
        public string Pro37 { get; set; }
        public double? Pro38 { get; set; }
        public string Pro39 { get; set; }
        public double? Pro40 { get; set; }
        public double? Pro41 { get; set; }
        public string Pro42 { get; set; }
        public double? Pro43 { get; set; }
        public string Pro44 { get; set; }
        public double? Pro45 { get; set; }
        public double? Pro46 { get; set; }
        public string Pro47 { get; set; }
        public double? Pro48 { get; set; }
        public string Pro49 { get; set; }
        public double? Pro50 { get; set; }
        public double? Pro51 { get; set; }
        public string Pro52 { get; set; }
        public double? Pro53 { get; set; }
        public string Pro54 { get; set; }
        /// <summary>
        /// Pro66 to Pro69 form a last cycle of four, double, string, double, string; there is no
        /// Pro70, so code walking the cycle must stop at 69.
        /// </summary>
        public double? Pro55 { get; set; }
        public double? Pro56 { get; set; }
        public string Pro57 { get; set; }
        public double? Pro58 { get; set; }
        public string Pro59 { get; set; }
        public double? Pro60 { get; set; }
        public double? Pro61 { get; set; }
        public string Pro62 { get; set; }
        public double? Pro63 { get; set; }
        public string Pro64 { get; set; }
        public double? Pro65 { get; set; }
        public double? Pro66 { get; set; }
        public string Pro67 { get; set; }
        public double? Pro68 { get; set; }
        public string Pro69 { get; set; }
    }

    public class ProjectApplyMajorDetails6FuzzyInfo : ProjectApplyMajorDetails6Info
    {
    }
}
