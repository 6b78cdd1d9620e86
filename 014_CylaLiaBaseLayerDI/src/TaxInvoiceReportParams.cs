/*
 * Key object that names a tax invoice report by its number, with XML members for passing it as
 * text or as a file.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxInvoiceReportParams : IBaseSap, IDisposable
    {
        string TaxInvoiceReportNumber { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
