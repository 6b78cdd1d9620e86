/*
 * Collection of TaxReportGroup entries on a filter: Add returns a fresh entry for the caller to
 * fill, and Item takes an object index.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportGroups : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TaxReportGroup Item(object vtIndex);

        TaxReportGroup Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
