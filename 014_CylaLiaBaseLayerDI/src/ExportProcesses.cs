/*
 * Declares export process data as settable fields only. It holds the document type, nature,
 * declaration and registry codes and numbers, declaration and registry dates, LadingBill number,
 * date and type code, and the date merchandise left customs. It has no XML or persistence methods.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    [SAP("IExportProcesses", "N/A")]
    public interface ExportProcesses : IDisposable, IBaseSap 
    {
        int ExportationDocumentTypeCode { get; set; }
        int ExportationDeclarationNumber { get; set; }
        DateTime ExportationDeclarationDate { get; set; }
        int ExportationNatureCode { get; set; }
        int ExportationRegistryNumber { get; set; }
        DateTime ExportationRegistryDate { get; set; }
        string LadingBillNumber { get; set; }
        DateTime LadingBillDate { get; set; }
        DateTime MerchandiseLeftCustomsDate { get; set; }
        int LadingBillTypeCode { get; set; }

    }
}
