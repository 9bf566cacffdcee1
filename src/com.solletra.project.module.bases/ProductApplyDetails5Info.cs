/*
 * Long record of strings for one ProjectID, besides its two int? ids; Entity derives the prefix
 * productapplydetails5 and sends one parameter per non-null property, so an empty string is sent
 * but an unset field is not. Several groups repeat with suffixes.
 */
using System;

namespace com.solletra.project.module.bases
{
    public class ProductApplyDetails5Info : Entity
    {
        public int? ProductDetailID { get; set; }
        public int? ProjectID { get; set; }
        /// <summary>
        /// TrademarkCHname to TrademarkZZ form a base group; the same fields recur later with dr
        /// and db endings, for example TrademarkCHnamedr and TrademarkCHnamedb.
        /// </summary>
        public string TrademarkCHname { get; set; }
        public string TrademarkENname { get; set; }
        public string TrademarkLogo { get; set; }
        public string TrademarkOwn { get; set; }
        /// <summary>
        /// TrademarkTime, ExRightTime1 and ExRightTime2 are strings, so dates are passed as text,
        /// unchanged.
        /// </summary>
        public string TrademarkTime { get; set; }
        public string ExRightTime1 { get; set; }
        public string ExRightTime2 { get; set; }
        public string TrademarkArea { get; set; }
        public string TrademarkNum { get; set; }
        public string TrademarkWay { get; set; }
        public string TrademarkZZ { get; set; }
        public string CXcentent { get; set; }
        public string ProductCX { get; set; }
        public string CXType { get; set; }
        /// <summary>
        /// IsCHJD is a string, not a bool.
        /// </summary>
        public string IsCHJD { get; set; }
        public string JDdate { get; set; }
        public string JDunit { get; set; }
        public string Advanced1 { get; set; }
        public string Advanced2 { get; set; }
        public string Advanced3 { get; set; }
        public string Advanced4 { get; set; }
        public string TeckLevel { get; set; }
        public string CoreTechnology { get; set; }
        public string ProjectSource { get; set; }
        public string KFform { get; set; }
        /// <summary>
        /// PleaseZm5 and PleaseZm51 are separate properties and separate parameters despite the
        /// shared stem.
        /// </summary>
        public string PleaseZm5 { get; set; }
        public string TeckSource { get; set; }
        public string PleaseZm51 { get; set; }
        public string Collect { get; set; }
        public string CollectNum { get; set; }
        public string ZXstandard { get; set; }
        public string ZXstandardNum { get; set; }
        public string JSsource { get; set; }
        public string JSlevel { get; set; }
        /// <summary>
        /// Four blocks follow, ProvincialAbove, Special, Compulsory and IsEnergy, each followed by
        /// Issued, IssuedTime, Period and NameModel fields ending in a, b, c and d respectively.
        /// </summary>
        public string ProvincialAbove { get; set; }
        public string Issueda { get; set; }
        public string IssuedTimea { get; set; }
        public string Perioda { get; set; }
        public string NameModela { get; set; }
        public string Special { get; set; }
        public string Issuedb { get; set; }
        public string IssuedTimeb { get; set; }
        public string Periodb { get; set; }
        public string NameModelb { get; set; }
        public string Compulsory { get; set; }
        public string Issuedc { get; set; }
        public string IssuedTimec { get; set; }
        public string Periodc { get; set; }
        public string NameModelc { get; set; }
        public string IsEnergy { get; set; }
        public string Issuedd { get; set; }
        public string IssuedTimed { get; set; }
        public string Periodd { get; set; }
        public string NameModeld { get; set; }
        public string TrademarkCHnamedr { get; set; }
        public string TrademarkENnamedr { get; set; }
        public string TrademarkOwndr { get; set; }
        public string TrademarkTimedr { get; set; }
        public string ExRightTime1dr { get; set; }
        public string ExRightTime2dr { get; set; }
        public string TrademarkAreadr { get; set; }
        public string TrademarkNumdr { get; set; }
        public string TrademarkCHnamedb { get; set; }
        public string TrademarkENnamedb { get; set; }
        public string TrademarkOwndb { get; set; }
        public string TrademarkTimedb { get; set; }
        public string ExRightTime1db { get; set; }
        public string ExRightTime2db { get; set; }
        public string TrademarkAreadb { get; set; }
        public string TrademarkNumdb { get; set; }
        /// <summary>
        /// These four complete the dr and db groups; where a property is declared does not change
        /// the parameter name it produces.
        /// </summary>
        public string TrademarkWaydr { get; set; }
        public string TrademarkZZdr { get; set; }
        public string TrademarkWaydb { get; set; }
        public string TrademarkZZdb { get; set; }
    }

    public class ProductApplyDetails5FuzzyInfo : ProductApplyDetails5Info
    {
    }
}
