/*
 * Declares the key form of a string indexer: a writable IndexerType and string Code, a read-only
 * Description, no ID, and five XML members marked new.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilStringIndexerParams : IBaseSap, System.IDisposable
    {
        BrazilStringIndexerTypes IndexerType { get; set; }

        string Code { get; set; }

        string Description { get; }
        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();

        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }
}
