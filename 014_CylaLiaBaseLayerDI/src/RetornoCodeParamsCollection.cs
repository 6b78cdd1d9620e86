/*
 * Declares a list of RetornoCodeParams with Count, object-indexed Item, Add and XML export but no
 * Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface RetornoCodeParamsCollection : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        RetornoCodeParams Item(object vtIndex);
        RetornoCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
