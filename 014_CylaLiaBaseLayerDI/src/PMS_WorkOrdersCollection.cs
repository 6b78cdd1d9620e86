/*
 * Collection of PMS_WorkOrderData lines with count, enumeration, lookup by untyped index, Add, and
 * XML export.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_WorkOrdersCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_WorkOrderData Item(object vtIndex);
        PMS_WorkOrderData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
