/*
 * Query key for technician schedulings: a technician and a StartDate to EndDate window, all
 * settable, plus XML round-trip members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TechnicianSchedulingsParams : IBaseSap, IDisposable
    {
        int Technician { get; set; }

        DateTime StartDate { get; set; }

        DateTime EndDate { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
