/*
 * Operation code lines of a tax invoice, addressed through SetCurrentLine like TaxInvoice_Lines;
 * here both LineNum and OpCode are writable.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxInvoice_OperationCodes : IBaseSap, IDisposable
    {
        int BaseEntry { get; }

        int LineNum { get; set; }

        int OpCode { get; set; }

        UserFields UserFields { get; }

        int Count { get; }

        void SetCurrentLine(int LineNum);

        void Add();
    }
}
