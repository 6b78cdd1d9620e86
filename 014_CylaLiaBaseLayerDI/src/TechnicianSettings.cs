/*
 * Assigns a technician to a settings group code; both fields are settable ints and can round-trip
 * as XML.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TechnicianSettings : IBaseSap, IDisposable
    {
        int Technician { get; set; }

        int GroupCode { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
