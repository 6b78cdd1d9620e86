/*
 * Line collection of a tax invoice: the properties take no index, so SetCurrentLine picks the line
 * they address, and Add appends a line.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxInvoice_Lines : IBaseSap, IDisposable
    {
        int BaseEntry { get; }

        int LineNum { get; }

        BoTaxInvoiceTypes BaseType { get; }

        int Reference { get; set; }

        UserFields UserFields { get; }

        int Count { get; }

        void SetCurrentLine(int LineNum);

        void Add();
    }
}
