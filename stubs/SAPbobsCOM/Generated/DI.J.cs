// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface IJournalEntries
    {
        UserFields UserFields { get; }
        JournalEntries_Lines Lines { get; }
        DateTime ReferenceDate { get; set; }
        string Memo { get; set; }
        string Reference { get; set; }
        string Reference2 { get; set; }
        string TransactionCode { get; set; }
        string ProjectCode { get; set; }
        DateTime TaxDate { get; set; }
        int JdtNum { get; }
        DataBrowser Browser { get; }
        string Indicator { get; set; }
        BoYesNoEnum UseAutoStorno { get; set; }
        DateTime StornoDate { get; set; }
        int Count { get; }
        DateTime VatDate { get; set; }
        int Series { get; set; }
        BoYesNoEnum StampTax { get; set; }
        DateTime DueDate { get; set; }
        BoYesNoEnum AutoVAT { get; set; }
        int Number { get; }
        int FolioNumber { get; }
        string FolioPrefixString { get; }
        BoYesNoEnum ReportEU { get; set; }
        BoYesNoEnum Report347 { get; set; }
        PrintStatusEnum Printed { get; }
        int LocationCode { get; set; }
        int Original { get; }
        string BaseReference { get; }
        BoYesNoEnum BlockDunningLetter { get; set; }
        TransTypesEnum OriginalJournal { get; }
        BoYesNoEnum AutomaticWT { get; set; }
        double WTSum { get; }
        double WTSumSC { get; }
        double WTSumFC { get; }
        WithholdingTaxData WithholdingTaxData { get; }
        BoYesNoEnum Corisptivi { get; set; }
        string SignatureInputMessage { get; }
        string SignatureDigest { get; }
        string CertificationNumber { get; }
        int PrivateKeyVersion { get; }
        string Reference3 { get; set; }
        string DocumentType { get; set; }
        int BlanketAgreementNumber { get; }
        BoYesNoEnum DeferredTax { get; set; }
        OperationCodeTypeEnum OperationCode { get; set; }
        ResidenceNumberTypeEnum ResidenceNumberType { get; set; }
        ECDPostingTypeEnum ECDPostingType { get; set; }
        int ExposedTransNumber { get; set; }
        string PointOfIssueCode { get; }
        FolioLetterEnum Letter { get; }
        int FolioNumberFrom { get; }
        int FolioNumberTo { get; }
        string ReportingSectionControlStatementVAT { get; set; }
        BoYesNoEnum ExcludeFromTaxReportControlStatementVAT { get; set; }
        BoYesNoEnum IsCostCenterTransfer { get; set; }
        string SAPPassport { get; }
        int Cig { get; set; }
        int Cup { get; set; }
        BoYesNoEnum AdjustTransaction { get; set; }
        int AttachmentEntry { get; set; }
        int Add();
        bool GetByKey(int JdtNum);
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        int Cancel();
        int Close();
        void SetCurrentLine(int LineNum);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface IJournalEntries_Lines
    {
        UserFields UserFields { get; }
        int Count { get; }
        int Line_ID { get; }
        string AccountCode { get; set; }
        double Debit { get; set; }
        double Credit { get; set; }
        double FCDebit { get; set; }
        double FCCredit { get; set; }
        string FCCurrency { get; set; }
        DateTime DueDate { get; set; }
        string ShortName { get; set; }
        string ContraAccount { get; set; }
        string LineMemo { get; set; }
        DateTime ReferenceDate1 { get; set; }
        DateTime ReferenceDate2 { get; set; }
        string Reference1 { get; set; }
        string Reference2 { get; set; }
        string ProjectCode { get; set; }
        string CostingCode { get; set; }
        DateTime TaxDate { get; set; }
        double BaseSum { get; set; }
        string TaxGroup { get; set; }
        double DebitSys { get; set; }
        double CreditSys { get; set; }
        DateTime VatDate { get; set; }
        BoYesNoEnum VatLine { get; set; }
        double SystemBaseAmount { get; set; }
        double VatAmount { get; set; }
        double SystemVatAmount { get; set; }
        double GrossValue { get; set; }
        string AdditionalReference { get; set; }
        int CheckAbs { get; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string TaxCode { get; set; }
        BoTaxPostAccEnum TaxPostAccount { get; set; }
        int LocationCode { get; set; }
        string CostingCode5 { get; set; }
        double EqualizationTaxAmount { get; }
        double SystemEqualizationTaxAmount { get; }
        double TotalTax { get; }
        double SystemTotalTax { get; }
        BoYesNoEnum WTLiable { get; set; }
        BoYesNoEnum WTRow { get; set; }
        string ControlAccount { get; set; }
        BoYesNoEnum PaymentBlock { get; set; }
        int BlockReason { get; set; }
        string FederalTaxID { get; set; }
        CashFlowAssignments PrimaryFormItems { get; }
        int BPLID { get; set; }
        string BPLName { get; }
        string VATRegNum { get; }
        BoYesNoEnum PaymentOrdered { get; }
        int ExposedTransNumber { get; set; }
        int DocumentArray { get; }
        int DocumentLine { get; }
        string CostElementCode { get; }
        int Cig { get; set; }
        int Cup { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface JournalEntryDocumentType
    {
        string JournalEntryType { get; set; }
        string DocTypeDescription { get; set; }
        string ShortName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface JournalEntryDocumentTypeParams
    {
        string JournalEntryType { get; set; }
        string DocTypeDescription { get; }
        string ShortName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface JournalEntryDocumentTypeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        JournalEntryDocumentTypeParams Item(object vtIndex);
        JournalEntryDocumentTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface JournalEntryDocumentTypeService
    {
        dynamic GetDataInterface(JournalEntryDocumentTypeServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        JournalEntryDocumentTypeParams Add(JournalEntryDocumentType pIJournalEntryDocumentType);
        void Update(JournalEntryDocumentType pIJournalEntryDocumentType);
        void Delete(JournalEntryDocumentTypeParams pIJournalEntryDocumentTypeParams);
        JournalEntryDocumentType Get(JournalEntryDocumentTypeParams pIJournalEntryDocumentTypeParams);
        JournalEntryDocumentTypeParamsCollection GetList();
    }

    public partial interface JournalVouchers
    {
        JournalEntries JournalEntries { get; }
        int Add();
        void LoadFromXML(string FileName);
        void SaveToXMLHierarchy(string FileName);
    }

    public enum JournalEntryDocumentTypeServiceDataInterfaces : int
    {
        jedtsJournalEntryDocumentType,
        jedtsJournalEntryDocumentTypeParamsCollection,
        jedtsJournalEntryDocumentTypeParams,
    }
}
