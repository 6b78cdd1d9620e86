/*
 * One scheduling entry of a technician in which every property is get-only: service call, line
 * number, start date, end date and closed flag, plus XML members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TechnicianSchedulings : IBaseSap, IDisposable
    {
        int ServiceCallID { get; }

        int SchedulingLineNum { get; }

        DateTime StartDate { get; }

        DateTime EndDate { get; }

        BoYesNoEnum IsClosed { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
