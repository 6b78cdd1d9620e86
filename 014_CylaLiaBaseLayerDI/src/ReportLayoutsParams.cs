/*
 * Declares the list of ReportLayoutParams that ReportLayoutsService.GetReportLayoutList returns,
 * with Count, Item, Add and XML export but no Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportLayoutsParams : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ReportLayoutParams Item(object vtIndex);
        ReportLayoutParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
