/*
 * Declares the key form of a fuel indexer. FuelID is writable and the other three fields are
 * read-only, the reverse of BrazilFuelIndexer.
 */
using System;
using System.Runtime.Remoting;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilFuelIndexerParams : IBaseSap, System.IDisposable
    {
        int FuelID { get; set; }
        int FuelGroupCode { get; }
        string FuelCode { get; }
        string Description { get; }
        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }
}
