/*
 * One tax report group entry: a group Code and a Sum yes/no switch, with XML round-trip members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportGroup : IBaseSap, IDisposable
    {
        string Code { get; set; }

        BoYesNoEnum Sum { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
