/*
 * Declares a read-only view of one exported payment run document. It is loaded with GetByKey and
 * exposes header data about the paying company, the payee and the payee's bank, the document
 * amounts and the user, with detail rows in Lines. Unlike the other record types here it has no
 * Add, Update or Remove, and every data property has only a getter, so the object serves for
 * reading and XML export only.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentRunExport : IDisposable, IBaseSap
    {
        /// <summary>
        /// Lines has no indexer; its row fields are properties on the collection object itself, and
        /// a row is chosen with its SetCurrentLine.
        /// </summary>
        PaymentRunExport_Lines Lines { get; }
        bool GetByKey(int PaymentRunExportCode);
        /// <summary>
        /// SaveXML takes the file name by ref, unlike SaveToFile.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        /// <summary>
        /// RowType reports which of the three PaymentRunExportRowTypeEnum kinds this export is:
        /// general, pay on account or pay to account.
        /// </summary>
        PaymentRunExportRowTypeEnum RowType { get; }
        DataBrowser Browser { get; }
        DateTime RunDate { get; }
        string VendorNum { get; }
        string CustomerNum { get; }
        string PaymentMethod { get; }
        int DocNum { get; }
        /// <summary>
        /// FiscalYear is typed as a DateTime, not as a year number.
        /// </summary>
        DateTime FiscalYear { get; }
        string Countery { get; }
        string CompanyTaxNum { get; }
        string PayeeName { get; }
        string PayeePostalCode { get; }
        string PayeeCity { get; }
        string PayeeStreet { get; }
        string PayeeCountry { get; }
        string PayeeState { get; }
        string PayeeBankName { get; }
        string PayeeBankZip { get; }
        string PayeeBankCity { get; }
        string PayeeBankStreet { get; }
        string PayeeBankCountry { get; }
        string PayeeBankAccount { get; }
        string PayeeBankCode { get; }
        string PayeeBankCtrlKey { get; }
        string PayeeBankSwiftNum { get; }
        string PayeeBankIBAN { get; }
        DateTime PostingDate { get; }
        string BankAccount { get; }
        string BankCountry { get; }
        string BankCode { get; }
        string BankIBAN { get; }
        string GLAccount { get; }
        string Currency { get; }
        /// <summary>
        /// Document amounts and cash discounts each come in an unsuffixed and a Forign variant,
        /// with DocRate alongside them.
        /// </summary>
        double DocAmountLocal { get; }
        string DocCurrnecy { get; }
        double DocAmountForign { get; }
        double DocCashDiscount { get; }
        double DocCashDiscountForign { get; }
        int DocNumOffieldPaid { get; }
        double DocRate { get; }
        int WizCode { get; }
        /// <summary>
        /// Yes/no flags here and below use BoYesNoEnum rather than bool.
        /// </summary>
        BoYesNoEnum CollectionAuthorization { get; }
        BoYesNoEnum PayeeBankPostOffice { get; }
        int PayeeBankNextCheckNumber { get; }
        BoYesNoEnum PayeeBankHouseBank { get; }
        string PayeeBankBlock { get; }
        string PayeeBankCounty { get; }
        string PayeeBankState { get; }
        BoYesNoEnum PayeeBankBISR { get; }
        string PayeeBankUserNum1 { get; }
        string PayeeBankUserNum2 { get; }
        string PayeeBankUserNum3 { get; }
        string PayeeBankUserNum4 { get; }
        string InstructionKey { get; }
        string PaymentFormat { get; }
        string CompanyName { get; }
        string CompanyAddress { get; }
        BoOpexStatus Status { get; }
        string CompIsrBillerID { get; }
        string VendorIsrBillerID { get; }
        string AdditionalIdNumber { get; }
        string OrganizationNumber { get; }
        string PayeeBankBranch { get; }
        string PaymentBankBranch { get; }
        string UserName { get; }
        string UserEMail { get; }
        string UserMobilePhoneNumber { get; }
        string UserFaxNumber { get; }
        int UserDepartment { get; }
        BoYesNoEnum DebitMemo { get; }
        BoYesNoEnum EUInternalTransfer { get; }
        string FilePath { get; }
        string OrderingParty { get; }
        string PaymentBankControlKey { get; }
        string PayeeTaxNumber { get; }
        string PaymentKeyCode { get; }
        string PayeeReferenceDetails { get; }
        string FormatName { get; }
        BoYesNoEnum PaymentDonewithCheck { get; }
        string CompanyBlock { get; }
        string CompanyCity { get; }
        string CompanyCounty { get; }
        string CompanyState { get; }
        string CompanyStreet { get; }
        string CompanyZipCode { get; }
        string PaymentBankCharges { get; }
        string PaymentBankUserNo1 { get; }
        string PaymentBankUserNo2 { get; }
        string PaymentBankUserNo3 { get; }
        string PaymentBankUserNo4 { get; }
        string PaymentBankChargesAllocationCode { get; }
        /// <summary>
        /// PaymentOrderNum and the three FreeText fields also appear on each Lines row.
        /// </summary>
        int PaymentOrderNum { get; }
        string FreeText1 { get; }
        string FreeText2 { get; }
        string FreeText3 { get; }
        string UIPCode { get; }
    }
}
