/*
 * Describes one level of a dunning term, giving its letter format, effective-after text, fee and
 * minimum balance with currencies, and whether interest is calculated. LevelNum can only be read.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP]
    public interface DunningTermLine : IDisposable, IBaseSap {
        int LevelNum { get; }
        /// <summary>
        /// This is typed as DunningLetterTypeEnum, where dltDunningLetter1 is 0.
        /// </summary>
        DunningLetterTypeEnum LetterFormat { get; set; }
        string Effectiveafter { get; set; }
        double LetterFee { get; set; }
        string LetterFeeCurrency { get; set; }
        /// <summary>
        /// MininumBalance and MininumBalanceCurrency keep their spelling as it stands, and calls
        /// must use these exact names.
        /// </summary>
        double MininumBalance { get; set; }
        string MininumBalanceCurrency { get; set; }
        BoYesNoEnum CalculateInterest { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
