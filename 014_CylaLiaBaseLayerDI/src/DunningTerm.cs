/*
 * Describes a dunning term header with its interest, fee, minimum-balance, posting and account
 * settings. Its levels are kept in the DunningTermLines collection. DunningTermsService adds,
 * reads and updates whole objects of this type. Like the other data objects, it can be written to
 * and read from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningTerm : IDisposable, IBaseSap {
        string Code { get; set; }
        string Name { get; set; }
        GroupingMethodEnum GroupingMethod { get; set; }
        /// <summary>
        /// DaysInYear and DaysInMonth are kept as separate ints beside YearlyInterestRate, so each
        /// one has to be set on its own.
        /// </summary>
        int DaysInYear { get; set; }
        int DaysInMonth { get; set; }
        CalculateInterestMethodEnum CalculateInterestMethod { get; set; }
        ExchangeRateSelectEnum ExchangeRateSelect { get; set; }
        double YearlyInterestRate { get; set; }
        /// <summary>
        /// Each amount is paired with its own currency string: LetterFee with LetterFeeCurrency and
        /// MinimumBalance with MinimumBalanceCurrency.
        /// </summary>
        double LetterFee { get; set; }
        string LetterFeeCurrency { get; set; }
        double MinimumBalance { get; set; }
        string MinimumBalanceCurrency { get; set; }
        BoYesNoEnum IncludeInterest { get; set; }
        BoYesNoEnum ApplyHighestLetterTemplate { get; set; }
        /// <summary>
        /// The property is get-only, so levels are added or removed through the collection's Add
        /// and Remove, and the collection itself cannot be replaced.
        /// </summary>
        DunningTermLines DunningTermLines { get; }
        AutomaticPostingEnum AutomaticPosting { get; set; }
        string InterestAccount { get; set; }
        string FeeAccount { get; set; }
        BaseDateSelectEnum BaseDateSelect { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
