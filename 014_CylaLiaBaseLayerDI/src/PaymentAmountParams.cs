/*
 * Declares a calculated payment amount for one document installment, identified by DocType,
 * DocEntry and InstallmentId; every member has only a getter.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentAmountParams : IDisposable, IBaseSap
    {
        PaymentInvoiceTypeEnum DocType { get; }
        int DocEntry { get; }
        int InstallmentId { get; }
        double CashDiscountPercentage { get; }
        /// <summary>
        /// The cash discount amount and the total payment amount each come in three forms:
        /// unsuffixed, FC and SC.
        /// </summary>
        double CashDiscountAmount { get; }
        double CashDiscountAmountFC { get; }
        double CashDiscountAmountSC { get; }
        double TotalPaymentAmount { get; }
        double TotalPaymentAmountFC { get; }
        double TotalPaymentAmountSC { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
