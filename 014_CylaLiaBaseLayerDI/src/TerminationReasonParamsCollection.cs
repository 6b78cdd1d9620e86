/*
 * Collection of TerminationReasonParams keys, the type TerminationReasonService.GetList returns.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TerminationReasonParamsCollection : IBaseSap, IDisposable
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TerminationReasonParams Item(object vtIndex);
        TerminationReasonParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
