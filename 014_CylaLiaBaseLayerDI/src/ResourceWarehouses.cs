/*
 * Declares the editable list behind Resource.Warehouses, with Count, object-indexed Item, Add,
 * Remove and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceWarehouses : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceWarehouse Item(object vtIndex);
        ResourceWarehouse Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
