/*
 * One item line of a tracking note: the note and line numbers are get-only, and the item CCD
 * number, item code, quantity, origin and customs group are settable. The three accumulated
 * quantities are get-only, so the implementation supplies them, and XML members round-trip the
 * line.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNoteItem : IBaseSap, IDisposable
    {
        int TrackingNoteNumber { get; }

        int TrackingNoteLineNumber { get; }

        string ItemCCDNumber { get; set; }

        string ItemCode { get; set; }

        double Quantity { get; set; }

        string CountryOfOrigin { get; set; }

        int CustomsGroupCode { get; set; }

        double AccumulatedAPQuantity { get; }

        double AccumulatedARQuantity { get; }

        double AccumulatedRelocatedQuantity { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
