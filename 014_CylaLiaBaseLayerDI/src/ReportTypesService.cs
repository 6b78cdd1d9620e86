/*
 * Declares the get, add, update, delete and list operations for report types, with data objects
 * obtained from GetDataInterface or parsed from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ReportTypesService : System.IDisposable , IBaseSap
    {
        object GetDataInterface(ReportTypesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        ReportType GetReportType(ReportTypeParams pIReportTypeParams);
        ReportTypeParams AddReportType(ReportType pIReportType);
        void UpdateReportType(ReportType pIReportType);
        /// <summary>
        /// Takes the full ReportType rather than a ReportTypeParams key, unlike GetReportType.
        /// </summary>
        void DeleteReportType(ReportType pIReportType);
        ReportTypesParams GetReportTypeList();
    }
}
