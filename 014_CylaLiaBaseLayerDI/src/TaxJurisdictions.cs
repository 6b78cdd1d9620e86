/*
 * Tax jurisdiction lines of a document, selected with SetCurrentLine and appended with Add.
 * TaxAmount, ExternalTaxAmount and ExternalTaxRate are writable, while TaxRate and the SC and FC
 * amount variants are get-only and filled by the implementation.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxJurisdictions : IBaseSap, IDisposable
    {
        string JurisdictionCode { get; set; }

        int JurisdictionType { get; set; }

        double TaxAmount { get; set; }

        double TaxAmountSC { get; }

        double TaxAmountFC { get; }

        double TaxRate { get; }

        int Count { get; }

        UserFields UserFields { get; }

        int DocEntry { get; }

        int LineNumber { get; set; }

        int RowSequence { get; }

        double ExternalTaxRate { get; set; }

        double ExternalTaxAmount { get; set; }

        double ExternalTaxAmountFC { get; }

        double ExternalTaxAmountSC { get; }

        void SetCurrentLine(int LineNum);

        void Add();
    }
}
