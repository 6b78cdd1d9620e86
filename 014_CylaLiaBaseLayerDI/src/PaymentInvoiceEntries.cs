/*
 * Declares the list of invoice entries that GetPaymentAmount takes as input, with a count,
 * enumeration, index lookup, Add and XML export.
 */
using System;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentInvoiceEntries : IDisposable, IBaseSap 
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PaymentInvoiceEntry Item(object vtIndex);
        PaymentInvoiceEntry Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
