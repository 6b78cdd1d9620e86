/*
 * Declares the list that ResourceGroupsService.GetList returns, with Count, object-indexed Item,
 * Add and XML export but no Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceGroupParamsCollection : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceGroupParams Item(object vtIndex);
        ResourceGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
