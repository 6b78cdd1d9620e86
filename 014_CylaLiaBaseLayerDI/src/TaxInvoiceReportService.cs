/*
 * Service for tax invoice reports: a params key selects a report for Get or Cancel, and Update
 * takes the full report object back.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxInvoiceReportService : IBaseSap, IDisposable
    {
        /// <summary>
        /// Returns object, so the caller has to cast it to the interface its enum member names.
        /// </summary>
        object GetDataInterface(TaxInvoiceReportServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(string bstrFileName);

        object GetDataInterfaceFromXMLString(string bstrXMLString);

        TaxInvoiceReport GetTaxInvoiceReport(TaxInvoiceReportParams pITaxInvoiceReportParams);

        void UpdateTaxInvoiceReport(TaxInvoiceReport pITaxInvoiceReport);

        void CancelTaxInvoiceReport(TaxInvoiceReportParams pITaxInvoiceReportParams);
    }
}
