/*
 * Collection of TaxReportDocument range entries, grown with Add and read through Count, Item or
 * the enumerator.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportDocuments : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TaxReportDocument Item(object vtIndex);

        TaxReportDocument Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
