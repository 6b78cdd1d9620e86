/*
 * Key object for a saved tax report filter: Code and FilterType are settable to identify it, while
 * Name is get-only and read back.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportFilterParams : IBaseSap, IDisposable
    {
        int Code { get; set; }

        string Name { get; }

        TaxReportFilterType FilterType { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
