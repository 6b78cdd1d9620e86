/*
 * Declares one input entry that names a document by DocType, DocEntry and InstallmentId, the same
 * three fields that PaymentAmountParams exposes read-only.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentInvoiceEntry : IDisposable, IBaseSap 
    {
        PaymentInvoiceTypeEnum DocType { get; set; }
        int DocEntry { get; set; }
        int InstallmentId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
