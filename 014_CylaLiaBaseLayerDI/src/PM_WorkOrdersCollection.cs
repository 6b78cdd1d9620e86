/*
 * Declares a collection contract for work order data, with a count, enumeration, lookup by an
 * object-typed index, Add and XML export.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
   public interface PM_WorkOrdersCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_WorkOrderData Item(object vtIndex);
        PM_WorkOrderData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
