/*
 * Declares a fuel indexer with a read-only FuelID and a writable group code, fuel code and
 * description, plus five XML members marked new.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilFuelIndexer : IBaseSap, System.IDisposable
    {
        int FuelID { get; }
        int FuelGroupCode { get; set; }
        string FuelCode { get; set; }
        string Description { get; set; }

        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }
}
