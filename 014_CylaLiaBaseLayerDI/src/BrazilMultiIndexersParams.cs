/*
 * Declares a list of BrazilMultiIndexerParams with Count, Item(object), Add and XML export.
 * Enumeration goes through a non-generic IEnumerator.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilMultiIndexersParams : IBaseSap, System.IDisposable
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilMultiIndexerParams Item(object vtIndex);
        BrazilMultiIndexerParams Add();
        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
    }
}
