/*
 * Collection of PMS_DocumentData lines with count, enumeration, lookup by untyped index, Add, and
 * XML export only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_DocumentsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_DocumentData Item(object vtIndex);
        PMS_DocumentData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
