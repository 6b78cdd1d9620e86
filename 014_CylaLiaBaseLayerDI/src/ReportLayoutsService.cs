/*
 * Declares the operations on report layouts, each taking or returning one of the data interfaces
 * in this namespace. A caller gets an empty data object from GetDataInterface or parses one from
 * XML, fills it in, then passes it to a lookup, add, delete, print, default-setting or update
 * call. Results come back as further data interfaces, such as a ReportLayoutParams from the add
 * calls.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportLayoutsService : System.IDisposable , IBaseSap
    {
        /// <summary>
        /// Returns object, so the caller must cast the result to the expected interface before
        /// using it.
        /// </summary>
        object GetDataInterface(ReportLayoutsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        void SetDefaultReport(DefaultReportParams ppIDefaultReportParams);
        DefaultReportParams GetDefaultReport(ReportParams pIReportParams);
        ReportLayoutParams AddReportLayout(ReportLayout pIReportLayout);
        void DeleteReportLayout(ReportLayoutParams pIReportLayoutParams);
        ReportLayout GetReportLayout(ReportLayoutParams pIReportLayoutParams);
        ReportLayout GetDefaultReportLayout(ReportParams pIReportParams);
        ReportLayoutsParams GetReportLayoutList(ReportParams pIReportParams);
        void UpdateLanguageReport(ReportLayout ppIReportLayout);
        ReportLayoutParams AddReportLayoutToMenu(ReportLayout ppIReportLayout, string MenuID);
        void DeleteReportLayoutAndMenu(ReportLayoutParams ppIReportLayoutParams);
        void Print(ReportLayoutPrintParams ppIReportLayoutPrintParams);
        void UpdatePrinterSettings(ReportLayout pIReportLayout);
    }
}
