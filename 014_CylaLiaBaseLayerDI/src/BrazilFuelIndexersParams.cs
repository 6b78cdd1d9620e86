/*
 * Declares a list of BrazilFuelIndexerParams with Count, Item(object) and Add. It has XML export
 * members but no XML import ones.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilFuelIndexersParams : IBaseSap, System.IDisposable
    {

        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilFuelIndexerParams Item(object vtIndex);
        BrazilFuelIndexerParams Add();
        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
    }
}
