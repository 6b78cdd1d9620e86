/*
 * Key object for a termination reason: ReasonID is settable to select one, and Name and
 * Description are get-only and read back.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TerminationReasonParams : IBaseSap, IDisposable
    {
        int ReasonID { get; set; }
        string Name { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
