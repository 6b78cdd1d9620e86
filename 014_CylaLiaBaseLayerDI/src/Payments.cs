/*
 * Declares a payment document that is loaded by RctEntry with GetByKey and saved with Add or
 * Update, with further int-returning actions such as Remove, Cancel, Close and the approval calls.
 * Header fields are set directly on this object. The means of payment and the paid documents live
 * in child line collections for checks, invoices, credit cards and accounts, each reached through
 * a read-only property. Many amount fields come as a settable base value with read-only FC and SC
 * variants.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Payments : IDisposable, IBaseSap
    {
        UserFields UserFields { get; }
        int Add();
        int Update();
        bool GetByKey( int RctEntry);
        void SaveXML(ref string FileName);
        int Remove();
        int Cancel();
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        int DocNum { get; set; }
        BoRcptTypes DocTypte { get; set; }
        BoYesNoEnum HandWritten { get; set; }
        /// <summary>
        /// Printed, like Cancelled and DocEntry, can only be read through this contract.
        /// </summary>
        BoYesNoEnum Printed { get; }
        DateTime DocDate { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string Address { get; set; }
        string CashAccount { get; set; }
        string DocCurrency { get; set; }
        /// <summary>
        /// CashSum is settable, while its CashSumFC and CashSumSys counterparts are read-only.
        /// </summary>
        double CashSum { get; set; }
        string CheckAccount { get; set; }
        string TransferAccount { get; set; }
        double TransferSum { get; set; }
        DateTime TransferDate { get; set; }
        string TransferReference { get; set; }
        BoYesNoEnum LocalCurrency { get; set; }
        double DocRate { get; set; }
        string Reference1 { get; set; }
        string Reference2 { get; set; }
        string CounterReference { get; set; }
        string Remarks { get; set; }
        string JournalRemarks { get; set; }
        int ContactPersonCode { get; set; }
        BoYesNoEnum ApplyVAT { get; set; }
        DateTime TaxDate { get; set; }
        int Series { get; set; }
        string BankCode { get; set; }
        string BankAccount { get; set; }
        /// <summary>
        /// The four line collections have only getters, so callers add rows through each
        /// collection's own Add instead of replacing the collection.
        /// </summary>
        Payments_Checks Checks { get; }
        Payments_Invoices Invoices { get; }
        Payments_CreditCards CreditCards { get; }
        Payments_Accounts AccountPayments { get; }
        string ProjectCode { get; set; }
        DataBrowser Browser { get; }
        double DeductionPercent { get; set; }
        double DeductionSum { get; set; }
        double CashSumFC { get; }
        double CashSumSys { get; }
        string BoeAccount { get; set; }
        /// <summary>
        /// BillOfExchangeAmount is settable, with read-only FC and SC versions and a separate
        /// read-only BillOfExchange object.
        /// </summary>
        double BillOfExchangeAmount { get; set; }
        BoBoeStatus BillofExchangeStatus { get; set; }
        BillOfExchange BillOfExchange { get; }
        double BillOfExchangeAmountFC { get; }
        double BillOfExchangeAmountSC { get; }
        string BillOfExchangeAgent { get; set; }
        /// <summary>
        /// Of the withholding fields, WTCode and WTAmount are settable, while WTAccount,
        /// WTTaxableAmount and the FC and SC amounts are read-only.
        /// </summary>
        string WTCode { get; set; }
        double WTAmount { get; set; }
        double WTAmountFC { get; }
        double WTAmountSC { get; }
        string WTAccount { get; }
        double WTTaxableAmount { get; }
        BoYesNoEnum Proforma { get; set; }
        BoPaymentPriorities PaymentPriority { get; set; }
        string TaxGroup { get; set; }
        string PayToBankAccountNo { get; set; }
        string PayToCode { get; set; }
        string PayToBankCountry { get; set; }
        BoYesNoEnum IsPayToBank { get; set; }
        BoRcptTypes DocType { get; set; }
        BoPaymentsObjectType DocObjectCode { get; set; }
        int DocEntry { get; }
        string PayToBankCode { get; set; }
        string PayToBankBranch { get; set; }
        /// <summary>
        /// BankChargeAmount follows the same pattern: a settable base value with read-only InFC and
        /// InSC values.
        /// </summary>
        double BankChargeAmount { get; set; }
        double BankChargeAmountInFC { get; }
        double BankChargeAmountInSC { get; }
        DateTime VatDate { get; set; }
        string TransactionCode { get; set; }
        BoORCTPaymentTypeEnum PaymentType { get; set; }
        double TransferRealAmount { get; set; }
        /// <summary>
        /// Every under or overpayment difference field is read-only.
        /// </summary>
        double UnderOverpaymentdifference { get; }
        double UnderOverpaymentdiffSC { get; }
        double WtBaseSum { get; set; }
        double WtBaseSumFC { get; }
        double WtBaseSumSC { get; }
        DateTime DueDate { get; set; }
        int LocationCode { get; set; }
        BoYesNoEnum Cancelled { get; }
        string ControlAccount { get; set; }
        double UnderOverpaymentdiffFC { get; }
        CashFlowAssignments PrimaryFormItems { get; }
        Payments_ApprovalRequests Payments_ApprovalRequests { get; }
        /// <summary>
        /// AuthorizationStatus is read-only and reports a PaymentsAuthorizationStatusEnum value,
        /// ranging from without to cancelled.
        /// </summary>
        PaymentsAuthorizationStatusEnum AuthorizationStatus { get; }
        /// <summary>
        /// BPLID is settable, while BPLName and VATRegNum can only be read.
        /// </summary>
        int BPLID { get; set; }
        string BPLName { get; }
        string VATRegNum { get; }
        WithholdingTaxDataWTX WithholdingTaxDataWTX { get; }
        WithholdingTaxCertificates WithholdingTaxCertificates { get; }
        int BlanketAgreement { get; set; }
        BoYesNoEnum PaymentByWTCertif { get; set; }
        ElectronicProtocols ElectronicProtocols { get; }
        int Cig { get; set; }
        int Cup { get; set; }
        int AttachmentEntry { get; set; }
        /// <summary>
        /// The four trailing actions take no arguments and return int, like Add and Update.
        /// </summary>
        int SaveDraftToDocument();
        int GetApprovalTemplates();
        int CancelbyCurrentSystemDate();
        int RequestApproveCancellation();
    }
}
