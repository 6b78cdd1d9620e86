/*
 * Collection of TaxReportFilterParams keys, each naming one saved filter, with Count, enumeration,
 * Item by object index and Add.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportFiltersParams : IBaseSap, IDisposable
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        TaxReportFilterParams Item(object vtIndex);

        TaxReportFilterParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
