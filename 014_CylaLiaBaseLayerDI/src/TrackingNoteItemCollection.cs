/*
 * Collection of TrackingNoteItem lines: Add returns a new line for the caller to fill, and Item
 * takes an object index.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNoteItemCollection : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TrackingNoteItem Item(object vtIndex);

        TrackingNoteItem Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
