/*
 * Declares the list that ResourceCapacitiesService.GetList and GetListWithFilter return, with
 * Count, object-indexed Item, Add and XML export but no Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceCapacityParamsCollection : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceCapacityParams Item(object vtIndex);
        ResourceCapacityParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
