/*
 * One document filter entry for a tax report: a document type and a FromNumber to ToNumber range,
 * plus XML round-trip members.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportDocument : IBaseSap, IDisposable
    {
        TaxReportFilterDocumentType DocumentType { get; set; }

        int FromNumber { get; set; }

        int ToNumber { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
