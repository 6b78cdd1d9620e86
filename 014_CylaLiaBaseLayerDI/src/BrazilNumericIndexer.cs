/*
 * Declares a numeric indexer identified by an IndexerType and an int Code. It has a writable
 * Description, a read-only ID and five XML members marked new.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilNumericIndexer : IBaseSap, System.IDisposable
    {
        BrazilNumericIndexerTypes IndexerType { get; set; }
        int Code { get; set; }
        string Description { get; set; }
        int ID { get; }

        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }
}
