/*
 * Collection of PMS_DocAttachement lines that can be counted, enumerated, indexed with an untyped
 * value, extended with Add, and exported as XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_DocAttachements : System.IDisposable, IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_DocAttachement Item(object vtIndex);
        PMS_DocAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
