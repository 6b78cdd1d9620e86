/*
 * Declares the list that ResourcePropertiesService.GetList returns, with Count, object-indexed
 * Item, Add and XML export but no Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourcePropertyParamsCollection : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourcePropertyParams Item(object vtIndex);
        ResourcePropertyParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
