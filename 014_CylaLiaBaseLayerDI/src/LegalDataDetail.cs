/*
 * Declares one detail line of a legal-data record and the enum used for its LineType. Each line
 * has a read-only DocEntry and LineSequence and a settable line type, tax code, tax rate and
 * amount.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreLegalDataLineTypeEnum
    /// </summary>
    public enum LegalDataLineTypeEnum
    {
        /// <summary>
        /// Three values from 0 to 2; ldlt_DocumentTotal is 0, so default(LegalDataLineTypeEnum)
        /// equals it.
        /// </summary>
        ldlt_DocumentTotal = 0,
        ldlt_TaxPerLine = 1,
        ldlt_TotalTax = 2,
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLegalDataDetail
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLegalDataDetail", Version = "2.0")]
    public interface LegalDataDetail : System.IDisposable, IBaseSap
    {
        int DocEntry
        {
            get;
        }

        int LineSequence
        {
            get;
        }

        LegalDataLineTypeEnum LineType
        {
            get; set;
        }

        string TaxCode
        {
            get; set;
        }

        double TaxRate
        {
            get; set;
        }

        double amount
        {
            get; set;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
