/*
 * One broker line of a tracking note: the note and line numbers are get-only, while BPCode and
 * AgreementNumber are settable.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TrackingNoteBroker : IBaseSap, IDisposable
    {
        int TrackingNoteNumber { get; }

        int TrackingNoteLineNumber { get; }

        string BPCode { get; set; }

        int AgreementNumber { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
