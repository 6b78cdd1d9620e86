/*
 * Declares the editable list behind Resource.Employees, with Count, object-indexed Item, Add,
 * Remove and XML export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceEmployees : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceEmployee Item(object vtIndex);
        ResourceEmployee Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
