/*
 * One counter of a team document: DocumentEntry, CounterName and CounterVisualOrder are get-only,
 * while CounterID, CounterType and CounterNumber are settable, and XML members round-trip the
 * counter.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TeamCounter : IBaseSap, IDisposable
    {
        int DocumentEntry { get; }

        int CounterID { get; set; }

        CounterTypeEnum CounterType { get; set; }

        string CounterName { get; }

        int CounterNumber { get; set; }

        int CounterVisualOrder { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
