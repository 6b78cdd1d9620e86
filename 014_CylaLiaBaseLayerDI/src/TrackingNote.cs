/*
 * Tracking note record with customs header fields and two get-only child collections, items and
 * brokers, which are filled through their own Add methods. TrackingNoteNumber is get-only, so the
 * implementation assigns it, and the XML members round-trip the whole note.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNote : IBaseSap, IDisposable
    {
        int TrackingNoteNumber { get; }

        string CCDNumber { get; set; }

        DateTime Date { get; set; }

        string CustomsTerminal { get; set; }

        string CountryOfOrigin { get; set; }

        TrackingNoteItemCollection TrackingNoteItemCollection { get; }

        TrackingNoteBrokerCollection TrackingNoteBrokerCollection { get; }

        BoYesNoEnum IsDirectImport { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
