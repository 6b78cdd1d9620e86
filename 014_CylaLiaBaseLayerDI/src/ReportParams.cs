/*
 * Declares a query object with settable ReportCode, UserID and CardCode that several
 * ReportLayoutsService lookups accept, plus XML export and import.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportParams : System.IDisposable , IBaseSap
    {
        string ReportCode { get; set; }
        int UserID { get; set; }
        string CardCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
