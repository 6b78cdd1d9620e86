/*
 * Collection of PM_DocAttachement lines that can be counted, enumerated, indexed with an untyped
 * value, extended with Add, and exported as XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PM_DocAttachements : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_DocAttachement Item(object vtIndex);
        PM_DocAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
