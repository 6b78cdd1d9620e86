/*
 * Declares the key form of a multi indexer. IndexerType and Code are writable, while Description
 * and the three reference codes are read-only, and there is no ID.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilMultiIndexerParams : IBaseSap, System.IDisposable
    {
        BrazilMultiIndexerTypes IndexerType { get; set; }
        string Code { get; set; }
        string Description { get; }
        string FirstRefIndexerCode { get; }
        string SecondRefIndexerCode { get; }
        string ThirdRefIndexerCode { get; }
        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }
}
