/*
 * Declares the list of payment block keys that GetPaymentBlockList returns, with a count,
 * enumeration, index lookup, Add and XML export.
 */
using System;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentBlocksParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PaymentBlockParams Item(object vtIndex);
        PaymentBlockParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
