/*
 * Declares the lookup form of a beverage indexer. It has the same three writable codes but no
 * BeverageID, plus the five XML members marked new.
 */
using System;
using System.Runtime.Remoting;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilBeverageIndexerParams : IBaseSap, System.IDisposable
    {
        string BeverageGroupCode { get; set; }
        string BeverageTableCode { get; set; }
        int BeverageCommercialBrandCode { get; set; }

        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }

}
