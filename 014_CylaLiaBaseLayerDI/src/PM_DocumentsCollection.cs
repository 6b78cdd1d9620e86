/*
 * Collection of PM_DocumentData lines with count, enumeration, lookup by untyped index, Add, and
 * XML export only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_DocumentsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_DocumentData Item(object vtIndex);
        PM_DocumentData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
