/*
 * Declares a beverage indexer with writable group, table and brand codes and a read-only
 * BeverageID. Its XML members are marked new, so they hide any member with the same signature
 * inherited through IBaseSap.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilBeverageIndexer : IBaseSap, System.IDisposable
    {
        string BeverageGroupCode { get; set; }
        string BeverageTableCode { get; set; }
        int BeverageCommercialBrandCode { get; set; }
        int BeverageID { get; }

        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
        new void FromXMLFile(string bstrFileName);
        new void FromXMLString(string bstrXML);
    }
}
