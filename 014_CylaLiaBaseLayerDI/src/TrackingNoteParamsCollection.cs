/*
 * Collection of TrackingNoteParams keys, the type TrackingNotesService.GetList returns.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNoteParamsCollection : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TrackingNoteParams Item(object vtIndex);

        TrackingNoteParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
