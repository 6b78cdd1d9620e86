/*
 * Collection of TaxReportAccount entries: Add returns a new entry for the caller to fill, and Item
 * takes an untyped object index.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportAccounts : IBaseSap, IDisposable
    {
        int Count { get; }


        System.Collections.IEnumerator GetEnumerator();

        TaxReportAccount Item(object vtIndex);

        TaxReportAccount Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
