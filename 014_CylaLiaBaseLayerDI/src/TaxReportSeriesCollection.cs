/*
 * Collection of TaxReportSeries entries, grown with Add and read through Count, Item or the
 * enumerator.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportSeriesCollection : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TaxReportSeries Item(object vtIndex);

        TaxReportSeries Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
