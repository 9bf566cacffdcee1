/*
 * Wide record of text and numeric fields tied to a ProjectID; Entity maps each set property to a
 * lowercase parameter under the prefix details, so only the fields a caller fills are sent.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class DetailsInfo : Entity
    {
        public int? DetailsId { get; set; }
        public int? ProjectID { get; set; }
        public string Title { get; set; }
        public string Feture { get; set; }
        public string Address { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// Income, Profit, Come, Semior and Doctor are double? and go out as float parameters;
        /// Reseachers is an int?.
        /// </summary>
        public double? Income { get; set; }
        public double? Profit { get; set; }
        public double? Come { get; set; }
        public int? Reseachers { get; set; }
        public double? Semior { get; set; }
        public double? Doctor { get; set; }
        public string TechName1 { get; set; }
        public string Zone1 { get; set; }
        public string Zone11 { get; set; }
        public string Years1 { get; set; }
        public double? Funds1 { get; set; }
        public string Introduct { get; set; }
        public string TechName2 { get; set; }
        public string Zone2 { get; set; }
        public string Zone22 { get; set; }
        public string Years2 { get; set; }
        public double? Funds2 { get; set; }
        public string Way { get; set; }
        public string Contents { get; set; }
        public string Indexs { get; set; }
        public string Basic { get; set; }
        public string Socienty { get; set; }
        public string Desc1 { get; set; }
        /// <summary>
        /// Beiz1 to Beiz5 are plain strings; an empty string still counts as set and is sent.
        /// </summary>
        public string Beiz1 { get; set; }
        public string Beiz2 { get; set; }
        public string Beiz3 { get; set; }
        public string Beiz4 { get; set; }
        public string Beiz5 { get; set; }
    }

    public class DetailsFuzzyInfo : DetailsInfo
    {
    }
}
