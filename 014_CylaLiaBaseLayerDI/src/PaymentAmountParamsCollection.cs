/*
 * Declares the collection that GetPaymentAmount returns, holding PaymentAmountParams items, with a
 * count, enumeration, index lookup, Add and XML export.
 */
using System;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentAmountParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PaymentAmountParams Item(object vtIndex);
        PaymentAmountParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
