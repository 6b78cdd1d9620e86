/*
 * Declares the list of ReportTypeParams that ReportTypesService.GetReportTypeList returns, with
 * Count, Item, Add and XML export but no Remove.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportTypesParams : System.IDisposable , IBaseSap
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ReportTypeParams Item(object vtIndex);
        ReportTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
