/*
 * Key object for a tracking note, with a settable TrackingNoteNumber and CCDNumber plus XML
 * round-trip members.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNoteParams : IBaseSap, IDisposable
    {
        int TrackingNoteNumber { get; set; }

        string CCDNumber { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
