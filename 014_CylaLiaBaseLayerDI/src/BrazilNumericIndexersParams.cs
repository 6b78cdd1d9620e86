/*
 * Declares a list of BrazilNumericIndexerParams with Count, Item(object), Add and XML export. It
 * is enumerated through a non-generic IEnumerator.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilNumericIndexersParams : IBaseSap, System.IDisposable
    {
        int Count { get; }
        IEnumerator GetEnumerator();

        BrazilNumericIndexerParams Item(object vtIndex);
        BrazilNumericIndexerParams Add();

        new void ToXMLFile(string bstrFileName);
        new string ToXMLString();
        new string GetXMLSchema();
    }
}
