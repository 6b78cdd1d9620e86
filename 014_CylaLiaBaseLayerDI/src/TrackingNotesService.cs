/*
 * Tracking note service: Add returns a TrackingNoteParams key, which Get and Delete take, while
 * Update takes the full note.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNotesService : IBaseSap, IDisposable
    {
        /// <summary>
        /// Returns object, so the caller casts it to the interface the enum member names.
        /// </summary>
        object GetDataInterface(TrackingNotesServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        TrackingNoteParams Add(TrackingNote pITrackingNote);

        void Update(TrackingNote pITrackingNote);

        void Delete(TrackingNoteParams pITrackingNoteParams);

        TrackingNote Get(TrackingNoteParams pITrackingNoteParams);

        TrackingNoteParamsCollection GetList();
    }
}
