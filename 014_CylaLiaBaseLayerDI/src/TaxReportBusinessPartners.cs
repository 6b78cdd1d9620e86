/*
 * Collection of TaxReportBusinessPartner entries: Add creates and returns an entry to fill in, and
 * Item takes an untyped object index.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxReportBusinessPartners : IBaseSap, IDisposable
    {
        int Count { get; }


        System.Collections.IEnumerator GetEnumerator();

        TaxReportBusinessPartner Item(object vtIndex);

        TaxReportBusinessPartner Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
}
