/*
 * Record-style object for a user defaults group. GetByKey loads it by string code and returns a
 * bool, and Add, Update and Remove write it back and each return an int. Browser, SaveToFile,
 * SaveXML and GetAsXML give other access and export paths. The nested DefaultCreditCards,
 * DefaultDocuments and DefaultPTICodes expose related sub-lists, all get-only.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserDefaultGroups : IDisposable, IBaseSap
    {
        int Add();
        int Update();
        int Remove();
        void SaveToFile(string bstrFileName);
        /// <summary>
        /// The file name is passed by ref, so the call can replace the caller's variable with a
        /// different value.
        /// </summary>
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        string Code { get; set; }
        string Name { get; set; }
        BoYesNoEnum AssetInDoc { get; set; }
        DataBrowser Browser { get; }
        string BPforInvoicePayment { get; set; }
        string CashAccount { get; set; }
        string CheckingAcct { get; set; }
        BoPrintReceiptEnum PrintReceipt { get; set; }
        BoYesNoEnum PrintInvoiceandPaymentinS { get; set; }
        string Address { get; set; }
        string Country { get; set; }
        string AdditionalIdNumber { get; set; }
        BoYesNoEnum UseTax { get; set; }
        string DefaultPTICode { get; set; }
        string PhoneNumber1 { get; set; }
        string PhoneNumber2 { get; set; }
        string FaxNumber { get; set; }
        string eMail { get; set; }
        /// <summary>
        /// Each foreign-language property parallels a plain one, such as PhoneNumber1ForeignLang
        /// next to PhoneNumber1, and is set separately.
        /// </summary>
        string AddressinForeignLanguage { get; set; }
        string PrintingHeaderInForeignLangu { get; set; }
        string PhoneNumber1ForeignLang { get; set; }
        string PhoneNumber2ForeignLang { get; set; }
        string FaxNumberForeignLang { get; set; }
        string DefaultTaxCode { get; set; }
        DefaultCreditCards DefaultCreditCards { get; }
        DefaultDocuments DefaultDocuments { get; }
        DefaultPTICodes DefaultPTICodes { get; }
        int SalesEmployee { get; set; }
        string PrintingHeader { get; set; }
        string Warehouse { get; set; }
        BoYesNoEnum UseWarehouseAddressinAPD { get; set; }
        int WindowsColor { get; set; }
        int BPLID { get; set; }
        BoSuppLangs LanguageCode { get; set; }
        UserFields UserFields { get; }
        /// <summary>
        /// UserSignature has a getter only, so callers cannot assign it.
        /// </summary>
        int UserSignature { get; }
    }
}
