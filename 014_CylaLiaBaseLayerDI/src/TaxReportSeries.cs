/*
 * One series filter entry that pairs a document type with a series code, plus XML round-trip
 * members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportSeries : IBaseSap, IDisposable
    {
        TaxReportFilterDocumentType DocumentType { get; set; }

        int SeriesCode { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
