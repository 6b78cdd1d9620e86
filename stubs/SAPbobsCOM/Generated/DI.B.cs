// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface BankChargesAllocationCode
    {
        string Code { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankChargesAllocationCodeParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankChargesAllocationCodesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BankChargesAllocationCodeParams Item(object vtIndex);
        BankChargesAllocationCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BankChargesAllocationCodesService
    {
        dynamic GetDataInterface(BankChargesAllocationCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BankChargesAllocationCodeParams AddBankChargesAllocationCode(BankChargesAllocationCode pIBankChargesAllocationCode);
        void UpdateBankChargesAllocationCode(BankChargesAllocationCode pIBankChargesAllocationCode);
        void DeleteBankChargesAllocationCode(BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams);
        BankChargesAllocationCode GetBankChargesAllocationCode(BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams);
        BankChargesAllocationCodesParams GetBankChargesAllocationCodeList();
        void SetDefaultBankChargesAllocationCode(BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams);
    }

    public partial interface BankPages
    {
        string AccountCode { get; set; }
        int Sequence { get; }
        string AccountName { get; }
        string Reference { get; set; }
        System.DateTime DueDate { get; set; }
        string Memo { get; set; }
        double DebitAmount { get; set; }
        double CreditAmount { get; set; }
        int BankMatch { get; }
        string DataSource { get; }
        int UserSignature { get; }
        string ExternalCode { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        int StatementNumber { get; set; }
        int InvoiceNumber { get; set; }
        BoYesNoEnum PaymentCreated { get; set; }
        int VisualOrder { get; set; }
        BoBpsDocTypes DocNumberType { get; set; }
        string PaymentReference { get; set; }
        string InvoiceNumberEx { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string BICSwiftCode { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(string AccountCode, int Sequence);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface Banks
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string BankCode { get; set; }
        string BankName { get; set; }
        string AccountforOutgoingChecks { get; }
        string BranchforOutgoingChecks { get; }
        int NextCheckNumber { get; }
        string SwiftNo { get; set; }
        string IBAN { get; set; }
        string CountryCode { get; set; }
        BoYesNoEnum PostOffice { get; set; }
        int AbsoluteEntry { get; }
        int DefaultBankAccountKey { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface BankStatement
    {
        int InternalNumber { get; }
        int BankAccountKey { get; set; }
        string StatementNumber { get; set; }
        System.DateTime StatementDate { get; set; }
        BankStatementStatusEnum Status { get; }
        BoYesNoEnum Imported { get; }
        double StartingBalanceF { get; set; }
        double EndingBalanceF { get; set; }
        string Currency { get; set; }
        double StartingBalanceL { get; set; }
        double EndingBalanceL { get; set; }
        BankStatementRows BankStatementRows { get; }
        string BankStatementFileHash { get; set; }
        string BankStatementGUID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankStatementParams
    {
        int InternalNumber { get; set; }
        int BankAccountKey { get; }
        string StatementNumber { get; }
        System.DateTime StatementDate { get; }
        BankStatementStatusEnum Status { get; }
        BoYesNoEnum Imported { get; }
        double StartingBalanceF { get; }
        double EndingBalanceF { get; }
        string Currency { get; }
        double StartingBalanceL { get; }
        double EndingBalanceL { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankStatementRow
    {
        int ExternalBankStatementNo { get; }
        string AccountNumber { get; }
        int SequenceNo { get; }
        string AccountName { get; set; }
        string Reference { get; set; }
        System.DateTime DueDate { get; set; }
        string Details { get; set; }
        double DebitAmountFC { get; set; }
        double CreditAmountFC { get; set; }
        string CreditCurrency { get; set; }
        double Balance { get; set; }
        int ReconciliationNo { get; }
        string ExternalCode { get; set; }
        string BPCode { get; set; }
        string BPName { get; set; }
        int StatementNumber { get; }
        string RowStatus { get; }
        int VisualOrder { get; set; }
        BoBpsDocTypes DocNumType { get; set; }
        string Details2 { get; set; }
        string PaymentReferenceNo { get; set; }
        CreateMethodEnum CreateMethod { get; }
        System.DateTime BankStmtLineDate { get; set; }
        System.DateTime BankStmtDueDate { get; set; }
        int InternalBankOpCode { get; }
        string BPBankAccount { get; set; }
        double DebitAmountLC { get; set; }
        double CreditAmountLC { get; set; }
        double ExchangeRate { get; set; }
        string IBANofBPBankAccount { get; set; }
        double FeeOnTheLine { get; set; }
        double VATAmountLC { get; set; }
        double VATAmountFC { get; set; }
        int JournalEntryID { get; }
        int PaymentID { get; }
        BankStatementDocTypeEnum DocumentType { get; }
        PostingMethodEnum PostingMethod { get; }
        string GLAccountforFee { get; }
        string FeeProfitCenter { get; }
        string FeeProject { get; }
        MultiplePayments MultiplePayments { get; }
        string BPBankCode { get; set; }
        string FeeDistributionRule { get; set; }
        string FeeDistributionRule2 { get; set; }
        string FeeDistributionRule3 { get; set; }
        string FeeDistributionRule4 { get; set; }
        string FeeDistributionRule5 { get; set; }
        string BPBICSwiftCode { get; set; }
        BankStatementRowSourceEnum Source { get; }
        Fields UserFields { get; }
        string FolioPrefixString { get; set; }
        int FolioNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankStatementRows
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BankStatementRow Item(object vtIndex);
        BankStatementRow Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface BankStatements
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BankStatement Item(object vtIndex);
        BankStatement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BankStatementsFilter
    {
        string Country { get; set; }
        string Bank { get; set; }
        string Account { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankStatementsImportFile
    {
        string FileName { get; set; }
        string Country { get; set; }
        string Bank { get; set; }
        string Account { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BankStatementsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BankStatementParams Item(object vtIndex);
        BankStatementParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BankStatementsService
    {
        dynamic GetDataInterface(BankStatementsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BankStatementParams AddBankStatement(BankStatement pIBankStatement);
        void UpdateBankStatement(BankStatement pIBankStatement);
        void DeleteBankStatement(BankStatementParams pIBankStatementParams);
        BankStatement GetBankStatement(BankStatementParams pIBankStatementParams);
        BankStatementsParams GetBankStatementList(BankStatementsFilter pIBankStatementsFilter);
    }

    public partial interface BarCode
    {
        int AbsEntry { get; }
        string ItemNo { get; set; }
        int UoMEntry { get; set; }
        string BarCode { get; set; }
        string FreeText { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BarCodeParams
    {
        int AbsEntry { get; set; }
        string ItemNo { get; }
        int UoMEntry { get; }
        string BarCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BarCodeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BarCodeParams Item(object vtIndex);
        BarCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BarCodesService
    {
        dynamic GetDataInterface(BarCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BarCode Get(BarCodeParams pIBarcodeParams);
        BarCodeParams Add(BarCode pIBarcode);
        void Update(BarCode pIBarcode);
        void Delete(BarCodeParams pIBarcodeParams);
        BarCodeParamsCollection GetList();
    }

    public partial interface BatchNumberDetail
    {
        int DocEntry { get; }
        string ItemCode { get; }
        string ItemDescription { get; }
        BoDefaultBatchStatus Status { get; set; }
        string Batch { get; }
        string BatchAttribute1 { get; set; }
        string BatchAttribute2 { get; set; }
        System.DateTime AdmissionDate { get; set; }
        System.DateTime ManufacturingDate { get; set; }
        System.DateTime ExpirationDate { get; set; }
        string Details { get; set; }
        int SystemNumber { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BatchNumberDetailParams
    {
        int DocEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BatchNumberDetailsService
    {
        dynamic GetDataInterface(BatchNumberDetailsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void Update(BatchNumberDetail pIBatchNumberDetail);
        BatchNumberDetail Get(BatchNumberDetailParams pIBatchNumberDetailParams);
    }

    public partial interface BatchNumbers
    {
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        string BatchNumber { get; set; }
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufacturingDate { get; set; }
        System.DateTime AddmisionDate { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        double Quantity { get; set; }
        int BaseLineNumber { get; set; }
        UserFields UserFields { get; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
    }

    public partial interface BillOfExchange
    {
        string BillOfExchangeNo { get; set; }
        System.DateTime BillOfExchangeDueDate { get; set; }
        string Details { get; set; }
        string ReferenceNo { get; set; }
        string Remarks { get; set; }
        string PaymentMethodCode { get; set; }
        string BPBankCode { get; set; }
        string BPBankAct { get; set; }
        string BPBankCountry { get; set; }
        string ControlKey { get; }
        string PaymentEngineStatus1 { get; set; }
        string PaymentEngineStatus2 { get; set; }
        string PaymentEngineStatus3 { get; set; }
        UserFields UserFields { get; }
        string StampTaxCode { get; set; }
        double StampTaxAmount { get; set; }
        int FolioNumber { get; set; }
        string FolioPrefixString { get; set; }
        double InterestAmount { get; set; }
        double DiscountAmount { get; set; }
        double FineAmount { get; set; }
        System.DateTime InterestDate { get; set; }
        System.DateTime DiscountDate { get; set; }
        System.DateTime FineDate { get; set; }
        double IOFAmount { get; set; }
        double ServiceFeeAmount { get; set; }
        double OtherExpensesAmount { get; set; }
        double OtherIncomesAmount { get; set; }
    }

    public partial interface BillOfExchangeTrans_BankPages
    {
        string AccountCode { get; set; }
        int Sequence { get; set; }
        UserFields UserFields { get; }
    }

    public partial interface BillOfExchangeTrans_Deposits
    {
        string DepositNorm { get; set; }
        BoDepositPostingTypes PostingType { get; set; }
        string BankCountry { get; set; }
        string BankAccount { get; set; }
        string BankDepositAccount { get; set; }
        string BankBranch { get; set; }
        UserFields UserFields { get; }
    }

    public partial interface BillOfExchangeTransaction
    {
        BoBOTFromStatus StatusFrom { get; set; }
        BoBOTToStatus StatusTo { get; set; }
        System.DateTime TransactionDate { get; }
        System.DateTime TransactionTime { get; }
        BoYesNoEnum IsBoeReconciled { get; set; }
        int TransactionNumber { get; }
        System.DateTime PostingDate { get; set; }
        System.DateTime TaxDate { get; set; }
        BillOfExchangeTransaction_Lines Lines { get; }
        BillOfExchangeTrans_Deposits Deposits { get; }
        BillOfExchangeTrans_BankPages BankPages { get; }
        UserFields UserFields { get; }
        int BOETransactionkey { get; }
        DataBrowser Browser { get; }
        void SaveXML(ref string FileName);
        int Add();
        bool GetByKey(int InternalKey);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface BillOfExchangeTransaction_Lines
    {
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        int BillOfExchangeNo { get; set; }
        BoBOETypes BillOfExchangeType { get; set; }
        System.DateTime BillOfExchangeDueDate { get; }
        UserFields UserFields { get; }
    }

    public partial interface BinLocation
    {
        int AbsEntry { get; }
        string Warehouse { get; set; }
        string Sublevel1 { get; set; }
        string Sublevel2 { get; set; }
        string Sublevel3 { get; set; }
        string Sublevel4 { get; set; }
        string BinCode { get; }
        BoYesNoEnum Inactive { get; set; }
        string Description { get; set; }
        string AlternativeSortCode { get; set; }
        string BarCode { get; set; }
        string Attribute1 { get; set; }
        string Attribute2 { get; set; }
        string Attribute3 { get; set; }
        string Attribute4 { get; set; }
        string Attribute5 { get; set; }
        string Attribute6 { get; set; }
        string Attribute7 { get; set; }
        string Attribute8 { get; set; }
        string Attribute9 { get; set; }
        string Attribute10 { get; set; }
        BinRestrictItemEnum RestrictedItemType { get; set; }
        string SpecificItem { get; set; }
        int SpecificItemGroup { get; set; }
        BinRestrictionBatchEnum BatchRestrictions { get; set; }
        BinRestrictTransactionEnum RestrictedTransType { get; set; }
        string RestrictionReason { get; set; }
        System.DateTime DateRestrictionChanged { get; }
        double MinimumQty { get; set; }
        double MaximumQty { get; set; }
        BoYesNoEnum IsSystemBin { get; }
        BoYesNoEnum ReceivingBinLocation { get; set; }
        BoYesNoEnum ExcludeAutoAllocOnIssue { get; set; }
        double MaximumWeight { get; set; }
        int MaximumWeightUnit { get; set; }
        double MaximumWeight1 { get; set; }
        int MaximumWeightUnit1 { get; set; }
        Fields UserFields { get; }
        BinRestrictUoMEnum RestrictedUoMType { get; set; }
        int SpecificUoM { get; set; }
        int SpecificUoMGroup { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BinLocationAttribute
    {
        int Attribute { get; set; }
        string Code { get; set; }
        int AbsEntry { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BinLocationAttributeCollectionParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BinLocationAttributeParams Item(object vtIndex);
        BinLocationAttributeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BinLocationAttributeParams
    {
        int Attribute { get; set; }
        string Code { get; set; }
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BinLocationAttributesService
    {
        dynamic GetDataInterface(BinLocationAttributesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BinLocationAttribute Get(BinLocationAttributeParams pIBinLocationAttributeParams);
        BinLocationAttributeParams Add(BinLocationAttribute pIBinLocationAttribute);
        void Update(BinLocationAttribute pIBinLocationAttribute);
        void Delete(BinLocationAttributeParams pIBinLocationAttributeParams);
        BinLocationAttributeCollectionParams GetList();
    }

    public partial interface BinLocationCollectionParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BinLocationParams Item(object vtIndex);
        BinLocationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BinLocationField
    {
        int AbsEntry { get; }
        BinLocationFieldTypeEnum FieldType { get; }
        int FieldNumber { get; }
        string Name { get; set; }
        BoYesNoEnum Activated { get; set; }
        string DefaultFieldName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BinLocationFieldCollectionParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BinLocationFieldParams Item(object vtIndex);
        BinLocationFieldParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BinLocationFieldParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BinLocationFieldsService
    {
        dynamic GetDataInterface(BinLocationFieldsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BinLocationField Get(BinLocationFieldParams pIBinLocationFieldParams);
        void Update(BinLocationField pIBinLocationField);
        BinLocationFieldCollectionParams GetList();
    }

    public partial interface BinLocationParams
    {
        int AbsEntry { get; set; }
        string BinCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BinLocationsService
    {
        dynamic GetDataInterface(BinLocationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BinLocation Get(BinLocationParams pIBinLocationParams);
        BinLocationParams Add(BinLocation pIBinLocation);
        void Update(BinLocation pIBinLocation);
        void Delete(BinLocationParams pIBinLocationParams);
        BinLocationCollectionParams GetList();
    }

    public partial interface BlanketAgreement
    {
        int AgreementNo { get; }
        string BPCode { get; set; }
        string BPName { get; }
        int ContactPersonCode { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime EndDate { get; set; }
        System.DateTime TerminateDate { get; set; }
        string Description { get; set; }
        BlanketAgreementTypeEnum AgreementType { get; set; }
        BlanketAgreementStatusEnum Status { get; set; }
        int Owner { get; set; }
        BoYesNoEnum IgnorePricesInAgreement { get; }
        BoYesNoEnum Renewal { get; set; }
        BoRemindUnits RemindUnit { get; set; }
        int RemindTime { get; set; }
        string Remarks { get; set; }
        int AttachmentEntry { get; set; }
        BlanketAgreements_ItemsLines BlanketAgreements_ItemsLines { get; }
        double SettlementProbability { get; set; }
        Fields UserFields { get; }
        BlanketAgreementMethodEnum AgreementMethod { get; set; }
        int PaymentTerms { get; set; }
        int PriceList { get; set; }
        DateTime SigningDate { get; set; }
        int AmendmentTo { get; set; }
        int Series { get; set; }
        int DocNum { get; set; }
        BoYesNoEnum HandWritten { get; set; }
        string PeriodIndicator { get; }
        string PaymentMethod { get; set; }
        double ExchangeRate { get; set; }
        int ShippingType { get; set; }
        string NumAtCard { get; set; }
        string Project { get; set; }
        PriceModeEnum PriceMode { get; set; }
        string BPCurrency { get; set; }
        string SAPPassport { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlanketAgreementParams
    {
        int AgreementNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlanketAgreements_DetailsLine
    {
        int AgreementNo { get; }
        int AgreementRowNumber { get; }
        int AgreementEffectiveRowNumber { get; }
        BlanketAgreementDatePeriodsEnum Frequency { get; set; }
        DateTime From { get; set; }
        DateTime To { get; set; }
        string ReleaseInformation { get; set; }
        double Quantity { get; set; }
        string Warehouse { get; set; }
        string FreeText { get; set; }
        BoYesNoEnum ConsumeSalesForecast { get; set; }
        Fields UserFields { get; }
        double PlannedAmountLC { get; set; }
        double PlannedAmountFC { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlanketAgreements_DetailsLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BlanketAgreements_DetailsLine Item(object vtIndex);
        BlanketAgreements_DetailsLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface BlanketAgreements_ItemsLine
    {
        int AgreementNo { get; }
        int AgreementRowNumber { get; }
        string ItemNo { get; set; }
        string ItemDescription { get; set; }
        int ItemGroup { get; }
        double PlannedQuantity { get; set; }
        double UnitPrice { get; set; }
        string PriceCurrency { get; set; }
        double CumulativeQuantity { get; }
        double CumulativeAmountLC { get; }
        double CumulativeAmountFC { get; }
        string FreeText { get; set; }
        string InventoryUOM { get; }
        BlanketAgreements_DetailsLines BlanketAgreements_DetailsLines { get; }
        double PortionOfReturns { get; set; }
        System.DateTime EndOfWarranty { get; set; }
        Fields UserFields { get; }
        double PlannedAmountLC { get; set; }
        double PlannedAmountFC { get; set; }
        double LineDiscount { get; set; }
        int UoMEntry { get; set; }
        string UoMCode { get; }
        double UnitsOfMeasurement { get; }
        double UndeliveredCumulativeQuantity { get; }
        double UndeliveredCumulativeAmountLC { get; }
        double UndeliveredCumulativeAmountFC { get; }
        int ShippingType { get; set; }
        string Project { get; set; }
        string TaxCode { get; set; }
        double TaxRate { get; }
        double PlannedVATAmountLC { get; set; }
        double PlannedVATAmountFC { get; set; }
        double CumulativeVATAmountLC { get; }
        double CumulativeVATAmountFC { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlanketAgreements_ItemsLines
    {
        IEnumerator GetEnumerator();
        int Count { get; }
        BlanketAgreements_ItemsLine Item(object vtIndex);
        BlanketAgreements_ItemsLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface BlanketAgreementsDocument
    {
        int AgreementRowNumber { get; }
        BlanketAgreementDocTypeEnum DocumentType { get; }
        int DocumentNo { get; }
        int DocumentRowNumber { get; }
        DateTime DocumentDate { get; }
        string ItemNo { get; }
        string ItemDescription { get; }
        double UnitPrice { get; }
        double Quantity { get; }
        string UoM { get; }
        BoStatus RowStatus { get; }
        double Discount { get; }
        string UoMCode { get; }
        double UnitsOfMeasurement { get; }
        BADocumentStatus DocStatus { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlanketAgreementsDocuments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BlanketAgreementsDocument Item(object vtIndex);
        BlanketAgreementsDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BlanketAgreementsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BlanketAgreementParams Item(object vtIndex);
        BlanketAgreementParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BlanketAgreementsService
    {
        dynamic GetDataInterface(BlanketAgreementsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BlanketAgreementParams AddBlanketAgreement(BlanketAgreement pIBlanketAgreement);
        void UpdateBlanketAgreement(BlanketAgreement pIBlanketAgreement);
        BlanketAgreement GetBlanketAgreement(BlanketAgreementParams pIBlanketAgreementParams);
        BlanketAgreementsParams GetBlanketAgreementList();
        void CancelBlanketAgreement(BlanketAgreementParams pIBlanketAgreementParams);
        BlanketAgreementsDocuments GetRelatedDocuments(BlanketAgreementParams pIBlanketAgreementParams);
    }

    public partial interface Blob
    {
        string Content { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlobParams
    {
        BlobTableKeySegments BlobTableKeySegments { get; }
        string Table { get; set; }
        string Field { get; set; }
        string FileName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlobTableKeySegment
    {
        string Name { get; set; }
        string Value { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BlobTableKeySegments
    {
        IEnumerator GetEnumerator();
        int Count { get; }
        BlobTableKeySegment Item(object vtIndex);
        BlobTableKeySegment Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEDocumentType
    {
        int DocEntry { get; }
        string DocType { get; set; }
        string DocDescription { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOEDocumentTypeParams
    {
        int DocEntry { get; set; }
        string DocType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOEDocumentTypes
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEDocumentType Item(object vtIndex);
        BOEDocumentType Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEDocumentTypesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEDocumentTypeParams Item(object vtIndex);
        BOEDocumentTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEDocumentTypesService
    {
        dynamic GetDataInterface(BOEDocumentTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BOEDocumentTypeParams AddBOEDocumentType(BOEDocumentType pIBOEDocumentType);
        void UpdateBOEDocumentType(BOEDocumentType pIBOEDocumentType);
        void DeleteBOEDocumentType(BOEDocumentTypeParams pIBOEDocumentTypeParams);
        BOEDocumentType GetBOEDocumentType(BOEDocumentTypeParams pIBOEDocumentTypeParams);
        BOEDocumentTypesParams GetBOEDocumentTypeList();
    }

    public partial interface BOEInstruction
    {
        int InstructionEntry { get; }
        string InstructionCode { get; set; }
        string InstructionDesc { get; set; }
        BoYesNoEnum IsCancelInstruction { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOEInstructionParams
    {
        int InstructionEntry { get; set; }
        string InstructionCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOEInstructions
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEInstruction Item(object vtIndex);
        BOEInstruction Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEInstructionsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEInstructionParams Item(object vtIndex);
        BOEInstructionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEInstructionsService
    {
        dynamic GetDataInterface(BOEInstructionsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BOEInstructionParams AddBOEInstruction(BOEInstruction pIBOEInstruction);
        void UpdateBOEInstruction(BOEInstruction pIBOEInstruction);
        void DeleteBOEInstruction(BOEInstructionParams pIBOEInstructionParams);
        BOEInstruction GetBOEInstruction(BOEInstructionParams pIBOEInstructionParams);
        BOEInstructionsParams GetBOEInstructionList();
    }

    public partial interface BOELine
    {
        int BOEKey { get; }
        int BOENumber { get; }
        System.DateTime DueDate { get; }
        string Bank { get; }
        string Branch { get; }
        string AccountNumber { get; }
        double amount { get; }
        BoBoeStatus BOEStatus { get; }
        BoYesNoEnum Transferred { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOELineParams
    {
        int BOEKey { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOELines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOELine Item(object vtIndex);
        BOELine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOELinesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOELineParams Item(object vtIndex);
        BOELineParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOELinesService
    {
        dynamic GetDataInterface(BOELinesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BOELine GetBOELine(BOELineParams pIBOELineParams);
    }

    public partial interface BOEPortfolio
    {
        int PortfolioEntry { get; }
        string PortfolioID { get; set; }
        string PortfolioCode { get; set; }
        string PortfolioNum { get; set; }
        string PortfolioDescription { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOEPortfolioParams
    {
        int PortfolioEntry { get; set; }
        string PortfolioID { get; }
        string PortfolioCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BOEPortfolios
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEPortfolio Item(object vtIndex);
        BOEPortfolio Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEPortfoliosParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BOEPortfolioParams Item(object vtIndex);
        BOEPortfolioParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BOEPortfoliosService
    {
        dynamic GetDataInterface(BOEPortfoliosServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BOEPortfolioParams AddBOEPortfolio(BOEPortfolio pIBOEPortfolio);
        void UpdateBOEPortfolio(BOEPortfolio pIBOEPortfolio);
        void DeleteBOEPortfolio(BOEPortfolioParams pIBOEPortfolioParams);
        BOEPortfolio GetBOEPortfolio(BOEPortfolioParams pIBOEPortfolioParams);
        BOEPortfoliosParams GetBOEPortfolioList();
    }

    public partial interface Boxes1099
    {
        int Count { get; }
        UserFields UserFields { get; }
        int FormCode { get; }
        string Box1099 { get; set; }
        string BoxDescription { get; set; }
        double Minimum1099Amount { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface BPAccountReceivablePayble
    {
        int Count { get; }
        string AccountCode { get; set; }
        BoBpAccountTypes AccountType { get; set; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface BPAddresses
    {
        int Count { get; }
        string AddressName { get; set; }
        string Street { get; set; }
        string Block { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string County { get; set; }
        string Country { get; set; }
        string State { get; set; }
        string FederalTaxID { get; set; }
        string TaxCode { get; set; }
        UserFields UserFields { get; }
        string BuildingFloorRoom { get; set; }
        BoAddressType AddressType { get; set; }
        string AddressName2 { get; set; }
        string AddressName3 { get; set; }
        string TypeOfAddress { get; set; }
        string StreetNo { get; set; }
        string BPCode { get; }
        int RowNum { get; }
        string GlobalLocationNumber { get; set; }
        string Nationality { get; set; }
        string TaxOffice { get; set; }
        string GSTIN { get; set; }
        BoGSTRegnTypeEnum GstType { get; set; }
        System.DateTime CreateDate { get; }
        System.DateTime CreateTime { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface BPBankAccounts
    {
        int LogInstance { get; set; }
        string UserNo4 { get; set; }
        string BPCode { get; set; }
        string County { get; set; }
        string State { get; set; }
        string UserNo2 { get; set; }
        string IBAN { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string Block { get; set; }
        string Branch { get; set; }
        string Country { get; set; }
        string Street { get; set; }
        string ControlKey { get; set; }
        string UserNo3 { get; set; }
        string BankCode { get; set; }
        string AccountNo { get; set; }
        string UserNo1 { get; set; }
        int InternalKey { get; set; }
        string BuildingFloorRoom { get; set; }
        int Count { get; }
        UserFields UserFields { get; }
        string BIK { get; set; }
        string AccountName { get; set; }
        string CorrespondentAccount { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        string CustomerIdNumber { get; set; }
        string ISRBillerID { get; set; }
        int ISRType { get; set; }
        string BICSwiftCode { get; set; }
        string ABARoutingNumber { get; set; }
        string MandateID { get; set; }
        System.DateTime SignatureDate { get; set; }
        System.DateTime MandateExpDate { get; set; }
        SEPASequenceTypeEnum SEPASeqType { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface BPBlockSendingMarketingContents
    {
        string CardCode { get; }
        int CommunicationMediaId { get; set; }
        BoYesNoEnum Choose { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface BPBranchAssignment
    {
        int Count { get; }
        string BPCode { get; }
        int BPLID { get; set; }
        BoYesNoEnum DisabledForBP { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface BPCode
    {
        string Code { get; set; }
        System.DateTime DueDate { get; set; }
        double Debit { get; set; }
        double Credit { get; set; }
        double SystemDebit { get; set; }
        double SystemCredit { get; set; }
        double ForeignDebit { get; set; }
        double ForeignCredit { get; set; }
        string ForeignCurrency { get; set; }
        string BpCtrlAcct { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BPCodes
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BPCode Item(object vtIndex);
        BPCode Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BPFiscalRegistryID
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Numerator { get; }
        string CNAECode { get; set; }
        string Description { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface BPFiscalTaxID
    {
        UserFields UserFields { get; }
        int Count { get; }
        string Address { get; set; }
        string TaxId0 { get; set; }
        string TaxId1 { get; set; }
        string TaxId2 { get; set; }
        string TaxId3 { get; set; }
        string TaxId4 { get; set; }
        string TaxId5 { get; set; }
        string TaxId6 { get; set; }
        string TaxId7 { get; set; }
        string TaxId8 { get; set; }
        string TaxId9 { get; set; }
        string TaxId10 { get; set; }
        string TaxId11 { get; set; }
        int CNAECode { get; set; }
        string BPCode { get; }
        BoAddressType AddrType { get; }
        string TaxId12 { get; set; }
        string TaxId13 { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface BPIntrastatExtension
    {
        string CardCode { get; }
        int TransportMode { get; set; }
        int Incoterms { get; set; }
        int NatureOfTransactions { get; set; }
        int StatisticalProcedure { get; set; }
        int CustomsProcedure { get; set; }
        int PortOfEntryOrExit { get; set; }
        string DomesticOrForeignID { get; set; }
        BoYesNoEnum IntrastatRelevant { get; set; }
    }

    public partial interface BPPaymentDates
    {
        string PaymentDate { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface BPPaymentMethods
    {
        string PaymentMethodCode { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        int RowNumber { get; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface BPPriorities
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Priority { get; set; }
        string PriorityDescription { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface BPWithholdingTax
    {
        string WTCode { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        string BPCode { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface Branch
    {
        int Code { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BranchesParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BranchParams Item(object vtIndex);
        BranchParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BranchesService
    {
        dynamic GetDataInterface(BranchesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BranchParams AddBranch(Branch pIBranch);
        void UpdateBranch(Branch pIBranch);
        void DeleteBranch(BranchParams pIBranchParams);
        Branch GetBranch(BranchParams pIBranchParams);
        BranchesParams GetBranchList();
    }

    public partial interface BranchParams
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilBeverageIndexer
    {
        string BeverageGroupCode { get; set; }
        string BeverageTableCode { get; set; }
        int BeverageCommercialBrandCode { get; set; }
        int BeverageID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilBeverageIndexerParams
    {
        string BeverageGroupCode { get; set; }
        string BeverageTableCode { get; set; }
        int BeverageCommercialBrandCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilBeverageIndexersParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilBeverageIndexerParams Item(object vtIndex);
        BrazilBeverageIndexerParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BrazilBeverageIndexersService
    {
        dynamic GetDataInterface(BrazilBeverageIndexersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BrazilBeverageIndexerParams Add(BrazilBeverageIndexer pIBrazilBeverageIndexer);
        void Delete(BrazilBeverageIndexerParams pIBrazilBeverageIndexerParams);
        BrazilBeverageIndexer Get(BrazilBeverageIndexerParams pIBrazilBeverageIndexerParams);
        BrazilBeverageIndexersParams GetList();
    }

    public partial interface BrazilFuelIndexer
    {
        int FuelID { get; }
        int FuelGroupCode { get; set; }
        string FuelCode { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilFuelIndexerParams
    {
        int FuelID { get; set; }
        int FuelGroupCode { get; }
        string FuelCode { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilFuelIndexersParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilFuelIndexerParams Item(object vtIndex);
        BrazilFuelIndexerParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BrazilFuelIndexersService
    {
        dynamic GetDataInterface(BrazilFuelIndexersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BrazilFuelIndexerParams Add(BrazilFuelIndexer pIBrazilFuelIndexer);
        void Delete(BrazilFuelIndexerParams pIBrazilFuelIndexerParams);
        BrazilFuelIndexer Get(BrazilFuelIndexerParams pIBrazilFuelIndexerParams);
        BrazilFuelIndexersParams GetList();
    }

    public partial interface BrazilMultiIndexer
    {
        int ID { get; }
        BrazilMultiIndexerTypes IndexerType { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        string FirstRefIndexerCode { get; set; }
        string SecondRefIndexerCode { get; set; }
        string ThirdRefIndexerCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        bool GetReferencedIndexerType(int referenceIndex, out BrazilIndexerTypes penumRsltType, out int plRsltValue);
    }

    public partial interface BrazilMultiIndexerParams
    {
        BrazilMultiIndexerTypes IndexerType { get; set; }
        string Code { get; set; }
        string Description { get; }
        string FirstRefIndexerCode { get; }
        string SecondRefIndexerCode { get; }
        string ThirdRefIndexerCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilMultiIndexersParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilMultiIndexerParams Item(object vtIndex);
        BrazilMultiIndexerParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BrazilMultiIndexersService
    {
        dynamic GetDataInterface(BrazilMultiIndexersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BrazilMultiIndexerParams Add(BrazilMultiIndexer pIBrazilMultiIndexer);
        void Delete(BrazilMultiIndexerParams pIBrazilMultiIndexerParams);
        BrazilMultiIndexer Get(BrazilMultiIndexerParams pIBrazilMultiIndexerParams);
        BrazilMultiIndexersParams GetIndexerTypeList(BrazilMultiIndexerParams pIBrazilMultiIndexerParams);
    }

    public partial interface BrazilNumericIndexer
    {
        BrazilNumericIndexerTypes IndexerType { get; set; }
        int Code { get; set; }
        string Description { get; set; }
        int ID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilNumericIndexerParams
    {
        BrazilNumericIndexerTypes IndexerType { get; set; }
        int Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilNumericIndexersParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilNumericIndexerParams Item(object vtIndex);
        BrazilNumericIndexerParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BrazilNumericIndexersService
    {
        dynamic GetDataInterface(BrazilNumericIndexersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BrazilNumericIndexerParams Add(BrazilNumericIndexer pIBrazilNumericIndexer);
        void Delete(BrazilNumericIndexerParams pIBrazilNumericIndexerParams);
        BrazilNumericIndexer Get(BrazilNumericIndexerParams pIBrazilNumericIndexerParams);
        BrazilNumericIndexersParams GetIndexerTypeList(BrazilNumericIndexerParams pIBrazilNumericIndexerParams);
    }

    public partial interface BrazilStringIndexer
    {
        BrazilStringIndexerTypes IndexerType { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        int ID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilStringIndexerParams
    {
        BrazilStringIndexerTypes IndexerType { get; set; }
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BrazilStringIndexersParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        BrazilStringIndexerParams Item(object vtIndex);
        BrazilStringIndexerParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BrazilStringIndexersService
    {
        dynamic GetDataInterface(BrazilStringIndexersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        BrazilStringIndexerParams Add(BrazilStringIndexer pIBrazilStringIndexer);
        void Delete(BrazilStringIndexerParams pIBrazilStringIndexerParams);
        BrazilStringIndexer Get(BrazilStringIndexerParams pIBrazilStringIndexerParams);
        BrazilStringIndexersParams GetIndexerTypeList(BrazilStringIndexerParams pIBrazilStringIndexerParams);
    }

    public partial interface Budget
    {
        double FutureAnnualExpensesCreditSys { get; }
        double FutureAnnualExpensesCreditLoc { get; }
        double FutureAnnualExpensesDebitSys { get; }
        double FutureAnnualExpensesDebitLoc { get; }
        double FutureAnnualRevenuesCredit { get; }
        double FutureAnnualRevenuesDebit { get; }
        double FutureRevenuesDebitSys { get; }
        double FutureRevenuesDebitLoc { get; }
        double ParentAccPercent { get; set; }
        System.DateTime StartofFiscalYear { get; }
        string ParentAccountKey { get; set; }
        double TotalAnnualBudgetDebitSys { get; set; }
        double BudgetBalanceDebitSys { get; }
        double BudgetBalanceDebitLoc { get; }
        double TotalAnnualBudgetDebitLoc { get; set; }
        double TotalAnnualBudgetCreditSys { get; set; }
        double TotalAnnualBudgetCreditLoc { get; set; }
        double BudgetBalanceCreditSys { get; }
        double BudgetBalanceCreditLoc { get; }
        int DivisionCode { get; set; }
        string AccountCode { get; set; }
        int Numerator { get; }
        Budget_Lines Lines { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int BudgetScenario { get; set; }
        BudgetCostAccounting_Lines CostAccountingLines { get; }
        int Add();
        int Remove();
        bool GetByKey(int Key);
        void SaveXML(ref string FileName);
        int Update();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface Budget_Lines
    {
        double PrecentOfAnnualBudgetAmount { get; }
        string RowDetails { get; set; }
        int RowNumber { get; }
        double FutExpenSysDebit { get; }
        double FutExpenDebit { get; }
        double FutExpenSysCredit { get; }
        double FutExpenCredit { get; }
        double FutIncomesSysCredit { get; }
        double FutIncomesSysDebit { get; }
        double FutIncomesCredit { get; }
        double BudgetSysTotDebit { get; set; }
        double BalSysTotDebit { get; }
        double BalTotDebit { get; }
        double BudgetTotCredit { get; set; }
        double BudgetSysTotCredit { get; set; }
        double BudgetTotDebit { get; set; }
        double BalSysTotCredit { get; }
        double BalTotCredit { get; }
        int BudgetKey { get; }
        string AccountCode { get; }
        UserFields UserFields { get; }
        int Count { get; }
        double FutureIncomeDeb { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface BudgetCostAccounting_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        string DistrRuleCode { get; set; }
        int Dimension { get; set; }
        double DistrRuleDebitLC { get; set; }
        double DistrRuleDebitSC { get; set; }
        double DistrRuleCreditLC { get; set; }
        double DistrRuleCreditSC { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface BudgetDistribution
    {
        double September { get; set; }
        double August { get; set; }
        double July { get; set; }
        double June { get; set; }
        double May { get; set; }
        double April { get; set; }
        double March { get; set; }
        double February { get; set; }
        double December { get; set; }
        double November { get; set; }
        double October { get; set; }
        double January { get; set; }
        double BudgetAmount { get; set; }
        string Description { get; set; }
        int DivisionCode { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lBgdCode);
        void SaveXML(ref string FileName);
        int Cancel();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface BudgetScenarios
    {
        string Name { get; set; }
        double InitialRatioPercentage { get; set; }
        System.DateTime StartofFiscalYear { get; set; }
        int BasicBudget { get; set; }
        int Numerator { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        BoRoundingMethod RoundingMethod { get; set; }
        string Project { get; set; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lAbsID);
        void SaveXML(ref string FileName);
        int Cancel();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface BusinessPartnerGroups
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Code { get; }
        string Name { get; set; }
        BoBusinessPartnerGroupTypes Type { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface BusinessPartnerPropertiesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        BusinessPartnerPropertyParams Item(object vtIndex);
        BusinessPartnerPropertyParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface BusinessPartnerPropertiesService
    {
        dynamic GetDataInterface(BusinessPartnerPropertiesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void UpdateBusinessPartnerProperty(BusinessPartnerProperty pIBusinessPartnerProperty);
        BusinessPartnerProperty GetBusinessPartnerProperty(BusinessPartnerPropertyParams pIBusinessPartnerPropertyParams);
        BusinessPartnerPropertiesParams GetBusinessPartnerPropertyList();
    }

    public partial interface BusinessPartnerProperty
    {
        int PropertyCode { get; }
        string PropertyName { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BusinessPartnerPropertyParams
    {
        int PropertyCode { get; set; }
        string PropertyName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface BusinessPartners
    {
        string CardCode { get; set; }
        BoCardTypes CardType { get; set; }
        string CardName { get; set; }
        int GroupCode { get; set; }
        string Address { get; set; }
        string ZipCode { get; set; }
        string MailAddress { get; set; }
        string MailZipCode { get; set; }
        string Phone1 { get; set; }
        string Phone2 { get; set; }
        string Fax { get; set; }
        string ContactPerson { get; set; }
        string Notes { get; set; }
        int PayTermsGrpCode { get; set; }
        double CreditLimit { get; set; }
        double MaxCommitment { get; set; }
        double DiscountPercent { get; set; }
        BoVatStatus VatLiable { get; set; }
        string FederalTaxID { get; set; }
        BoYesNoEnum DeductibleAtSource { get; set; }
        double DeductionPercent { get; set; }
        System.DateTime DeductionValidUntil { get; set; }
        int PriceListNum { get; set; }
        double IntrestRatePercent { get; set; }
        double CommissionPercent { get; set; }
        int CommissionGroupCode { get; set; }
        string FreeText { get; set; }
        int SalesPersonCode { get; set; }
        string Currency { get; set; }
        string RateDiffAccount { get; set; }
        string Cellular { get; set; }
        int AvarageLate { get; set; }
        string City { get; set; }
        string County { get; set; }
        string Country { get; set; }
        string MailCity { get; set; }
        string MailCounty { get; set; }
        string MailCountry { get; set; }
        string EmailAddress { get; set; }
        string Picture { get; set; }
        string DefaultAccount { get; set; }
        string DefaultBranch { get; set; }
        string DefaultBankCode { get; set; }
        string AdditionalID { get; set; }
        string Pager { get; set; }
        string FatherCard { get; set; }
        string CardForeignName { get; set; }
        BoFatherCardTypes FatherType { get; set; }
        /// <summary>
        /// The DI API exposes these flags as the indexed property Properties (set_Properties and
        /// get_Properties from C#), not as a default indexer, so code written against this stub as
        /// bp[i] will not compile against the real assembly.
        /// </summary>
        BoYesNoEnum this[int Index] { get; set; }
        string DeductionOffice { get; set; }
        string ExportCode { get; set; }
        double MinIntrest { get; set; }
        UserFields UserFields { get; }
        double CurrentAccountBalance { get; }
        double OpenDeliveryNotesBalance { get; }
        double OpenOrdersBalance { get; }
        ContactEmployees ContactEmployees { get; }
        string VatGroup { get; set; }
        int ShippingType { get; set; }
        string Password { get; set; }
        string Indicator { get; set; }
        string IBAN { get; set; }
        int CreditCardCode { get; set; }
        string CreditCardNum { get; set; }
        System.DateTime CreditCardExpiration { get; set; }
        string DebitorAccount { get; set; }
        int OpenOpportunities { get; }
        BoYesNoEnum Valid { get; set; }
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        string ValidRemarks { get; set; }
        BoYesNoEnum Frozen { get; set; }
        System.DateTime FrozenFrom { get; set; }
        System.DateTime FrozenTo { get; set; }
        string FrozenRemarks { get; set; }
        DataBrowser Browser { get; }
        BPAddresses Addresses { get; }
        string Block { get; set; }
        string BillToState { get; set; }
        string ExemptNum { get; set; }
        int Priority { get; set; }
        int FormCode1099 { get; set; }
        string Box1099 { get; set; }
        string PeymentMethodCode { get; set; }
        BoYesNoEnum BackOrder { get; set; }
        BoYesNoEnum PartialDelivery { get; set; }
        BoYesNoEnum BlockDunning { get; set; }
        string BankCountry { get; set; }
        string HouseBank { get; set; }
        string HouseBankCountry { get; set; }
        string HouseBankAccount { get; set; }
        string ShipToDefault { get; set; }
        int DunningLevel { get; }
        System.DateTime DunningDate { get; }
        BoYesNoEnum CollectionAuthorization { get; set; }
        string DME { get; set; }
        string InstructionKey { get; set; }
        BoYesNoEnum SinglePayment { get; set; }
        string ISRBillerID { get; set; }
        BoYesNoEnum PaymentBlock { get; set; }
        string ReferenceDetails { get; set; }
        string HouseBankBranch { get; set; }
        string OwnerIDNumber { get; set; }
        int PaymentBlockDescription { get; set; }
        string TaxExemptionLetterNum { get; set; }
        double MaxAmountOfExemption { get; set; }
        System.DateTime ExemptionValidityDateFrom { get; set; }
        System.DateTime ExemptionValidityDateTo { get; set; }
        BPAccountReceivablePayble AccountRecivablePayables { get; }
        string LinkedBusinessPartner { get; set; }
        int LastMultiReconciliationNum { get; set; }
        BoYesNoEnum Equalization { get; set; }
        string CertificateNumber { get; set; }
        System.DateTime ExpirationDate { get; set; }
        string NationalInsuranceNum { get; set; }
        BoYesNoEnum AccrualCriteria { get; set; }
        string WTCode { get; set; }
        BoYesNoEnum DeferredTax { get; set; }
        string BillToBuildingFloorRoom { get; set; }
        string DownPaymentClearAct { get; set; }
        string ChannelBP { get; set; }
        int DefaultTechnician { get; set; }
        string BilltoDefault { get; set; }
        string CustomerBillofExchangDisc { get; set; }
        int Territory { get; set; }
        string ShipToBuildingFloorRoom { get; set; }
        string CustomerBillofExchangPres { get; set; }
        BPPaymentMethods BPPaymentMethods { get; }
        BPWithholdingTax BPWithholdingTax { get; }
        BPPaymentDates BPPaymentDates { get; }
        BPBankAccounts BPBankAccounts { get; }
        string ProjectCode { get; set; }
        string VatGroupLatinAmerica { get; set; }
        string DunningTerm { get; set; }
        string Website { get; set; }
        string OtherReceivablePayable { get; set; }
        int ClosingDateProcedureNumber { get; set; }
        string Profession { get; set; }
        string BillofExchangeonCollection { get; set; }
        BoCardCompanyTypes CompanyPrivate { get; set; }
        int LanguageCode { get; set; }
        string UnpaidBillofExchange { get; set; }
        int WithholdingTaxDeductionGroup { get; set; }
        string BankChargesAllocationCode { get; set; }
        BPFiscalTaxID FiscalTaxID { get; }
        BoTaxRoundingRuleTypes TaxRoundingRule { get; set; }
        string CompanyRegistrationNumber { get; set; }
        string VerificationNumber { get; set; }
        OperationCode347Enum OperationCode347 { get; set; }
        BoYesNoEnum InsuranceOperation347 { get; set; }
        DiscountGroupBaseObjectEnum DiscountBaseObject { get; set; }
        DiscountGroupRelationsEnum DiscountRelations { get; set; }
        DiscountGroups DiscountGroups { get; }
        AssesseeTypeEnum TypeReport { get; set; }
        BoYesNoEnum ThresholdOverlook { get; set; }
        BoYesNoEnum SurchargeOverlook { get; set; }
        string DownPaymentInterimAccount { get; set; }
        BoYesNoEnum HierarchicalDeduction { get; set; }
        ShaamGroupEnum ShaamGroup { get; set; }
        BoYesNoEnum WithholdingTaxCertified { get; set; }
        BoYesNoEnum BookkeepingCertified { get; set; }
        string PlanningGroup { get; set; }
        BoYesNoEnum Affiliate { get; set; }
        int Industry { get; set; }
        string VatIDNum { get; set; }
        string DatevAccount { get; set; }
        BoYesNoEnum DatevFirstDataEntry { get; set; }
        string GTSRegNo { get; set; }
        string GTSBankAccountNo { get; set; }
        string GTSBillingAddrTel { get; set; }
        int ETaxWebSite { get; set; }
        string HouseBankIBAN { get; }
        int Series { get; set; }
        AutomaticPostingEnum AutomaticPosting { get; set; }
        string InterestAccount { get; set; }
        string FeeAccount { get; set; }
        int CampaignNumber { get; set; }
        string VATRegistrationNumber { get; set; }
        string RepresentativeName { get; set; }
        string IndustryType { get; set; }
        string BusinessType { get; set; }
        BPBranchAssignment BPBranchAssignment { get; }
        string AliasName { get; set; }
        int DefaultBlanketAgreementNumber { get; set; }
        DiscountGroupRelationsEnum EffectiveDiscount { get; set; }
        BoYesNoEnum NoDiscounts { get; set; }
        string GlobalLocationNumber { get; set; }
        string EDISenderID { get; set; }
        string EDIRecipientID { get; set; }
        ResidenceNumberTypeEnum ResidenNumber { get; set; }
        BPIntrastatExtension IntrastatExtension { get; }
        string UnifiedFederalTaxID { get; set; }
        System.DateTime RelationshipDateFrom { get; set; }
        System.DateTime RelationshipDateTill { get; set; }
        string RelationshipCode { get; set; }
        int AttachmentEntry { get; set; }
        TypeOfOperationEnum TypeOfOperation { get; set; }
        int OwnerCode { get; set; }
        BoYesNoEnum EndorsableChecksFromBP { get; set; }
        BoYesNoEnum AcceptsEndorsedChecks { get; set; }
        BoYesNoEnum BlockSendingMarketingContent { get; set; }
        BPBlockSendingMarketingContents BPBlockSendingMarketingContents { get; }
        string AgentCode { get; set; }
        EDocGenerationTypeEnum EDocGenerationType { get; set; }
        string EDocStreet { get; set; }
        string EDocStreetNumber { get; set; }
        int EDocBuildingNumber { get; set; }
        string EDocZipCode { get; set; }
        string EDocCity { get; set; }
        string EDocCountry { get; set; }
        string EDocDistrict { get; set; }
        string EDocRepresentativeFirstName { get; set; }
        string EDocRepresentativeSurname { get; set; }
        string EDocRepresentativeCompany { get; set; }
        string EDocRepresentativeFiscalCode { get; set; }
        string EDocRepresentativeAdditionalId { get; set; }
        string EDocPECAddress { get; set; }
        string IPACodeForPA { get; set; }
        System.DateTime UpdateDate { get; }
        System.DateTime UpdateTime { get; }
        ExemptionMaxAmountValidationTypeEnum ExemptionMaxAmountValidationType { get; set; }
        string ECommerceMerchantID { get; set; }
        BoYesNoEnum UseBillToAddrToDetermineTax { get; set; }
        PriceModeEnum PriceMode { get; set; }
        EffectivePriceEnum EffectivePrice { get; set; }
        System.DateTime CreateDate { get; }
        System.DateTime CreateTime { get; }
        BoYesNoEnum UseShippedGoodsAccount { get; set; }
        int DefaultTransporterEntry { get; set; }
        int DefaultTransporterLineNumber { get; set; }
        BoYesNoEnum FCERelevant { get; set; }
        int UpdateFromXML(string FileName);
        int Remove();
        int Cancel();
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        int Add();
        bool GetByKey(string CardCode);
        void SaveXML(ref string FileName);
        int Update();
    }

    public partial interface BusinessPartnersService
    {
        dynamic GetDataInterface(BusinessPartnersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void CreateOpenBalance(OpenningBalanceAccount pIOpenningBalanceAccount, BPCodes pBPCodes);
    }

    public partial interface BusinessPlaceIENumbers
    {
        int Count { get; }
        int BPLID { get; }
        string State { get; set; }
        string IENumber { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface BusinessPlaces
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int BPLID { get; }
        string BPLName { get; set; }
        string BPLNameForeign { get; set; }
        string VATRegNum { get; set; }
        string RepName { get; set; }
        string Industry { get; set; }
        string Business { get; set; }
        string Address { get; set; }
        string Addressforeign { get; set; }
        BoYesNoEnum MainBPL { get; set; }
        string TaxOfficeNo { get; set; }
        BoYesNoEnum Disabled { get; set; }
        BusinessPlaceIENumbers IENumbers { get; }
        string DefaultCustomerID { get; set; }
        string DefaultVendorID { get; set; }
        string DefaultWarehouseID { get; set; }
        string DefaultTaxCode { get; set; }
        string TaxOffice { get; set; }
        string FederalTaxID { get; set; }
        string FederalTaxID2 { get; set; }
        string FederalTaxID3 { get; set; }
        string AdditionalIdNumber { get; set; }
        int NatureOfCompanyCode { get; set; }
        int EconomicActivityTypeCode { get; set; }
        string CreditContributionOriginCode { get; set; }
        string IPIPeriodCode { get; set; }
        int CooperativeAssociationTypeCode { get; set; }
        int ProfitTaxationCode { get; set; }
        int CompanyQualificationCode { get; set; }
        int DeclarerTypeCode { get; set; }
        string PreferredStateCode { get; set; }
        string AddressType { get; set; }
        string Street { get; set; }
        string StreetNo { get; set; }
        string Building { get; set; }
        string ZipCode { get; set; }
        string Block { get; set; }
        string City { get; set; }
        string State { get; set; }
        string County { get; set; }
        string Country { get; set; }
        string AliasName { get; set; }
        string CommercialRegister { get; set; }
        System.DateTime DateOfIncorporation { get; set; }
        string SPEDProfile { get; set; }
        int EnvironmentType { get; set; }
        BoYesNoEnum Opting4ICMS { get; set; }
        BusinessPlaceTributaryInfos TributaryInfos { get; }
        string PaymentClearingAccount { get; set; }
        string GlobalLocationNumber { get; set; }
        string DefaultResourceWarehouseID { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lBplId);
        int Update();
        int Add();
        int Remove();
    }

    public partial interface BusinessPlaceTributaryInfos
    {
        int Count { get; }
        int BPLID { get; }
        int TributaryID { get; }
        int TributaryType { get; set; }
        System.DateTime TTStartDate { get; set; }
        System.DateTime TTEndDate { get; set; }
        int TributaryRegimeCode { get; set; }
        System.DateTime TRCStartDate { get; set; }
        System.DateTime TRCEndDate { get; set; }
        void Add();
        void SetCurrentLine(int LineNumber);
        void Delete();
    }

    public enum BADivationAlertLevelEnum
    {
        badal_NoWarning = 0,
        badal_Warning = 1,
        badal_Block = 2,
    }

    public enum BADocumentStatus
    {
        bads_Open = 0,
        bads_Closed = 1,
        bads_Cancelled = 2,
    }

    public enum BankChargesAllocationCodesServiceDataInterfaces
    {
        bcacsBankChargesAllocationCode = 0,
        bcacsBankChargesAllocationCodesParams = 1,
        bcacsBankChargesAllocationCodeParams = 2,
    }

    public enum BankStatementDocTypeEnum
    {
        bsdtReceipts = 0,
        bsdtPaymentToVendor = 1,
        bsdtInvoices = 2,
        bsdtPurchases = 3,
        bsdtDownPaymentIncoming = 4,
        bsdtDownPaymentOutgoing = 5,
        bsdtRevertInvoices = 6,
        bsdtRevertPurchases = 7,
        bsdtJournalEntry = 8,
    }

    public enum BankStatementRowSourceEnum
    {
        bsImported = 0,
        bsImportedAndAmended = 1,
        bsManuallyEntered = 2,
    }

    public enum BankStatementsServiceDataInterfaces
    {
        bssBankStatements = 0,
        bssBankStatement,
        bssBankStatementsParams,
        bssBankStatementParams,
        bssBankStatementsFilter,
    }

    public enum BankStatementStatusEnum
    {
        bssExecuted = 0,
        bssDraft = 1,
        bssOld = 2,
    }

    public enum BarCodesServiceDataInterfaces
    {
        bsBarCode = 0,
        bsBarCodeParamsCollection,
        bsBarCodeParams,
    }

    public enum BaseDateSelectEnum
    {
        bdsFromDueDate,
        bdsFromLastDunningRun,
    }

    public enum BatchNumberDetailsServiceDataInterfaces
    {
        bndsBatchNumberDetail = 0,
        bndsBatchNumberDetailParams,
    }

    public enum BinActionTypeEnum
    {
        batToWarehouse = 1,
        batFromWarehouse = 2,
    }

    public enum BinLocationAttributesServiceDataInterfaces
    {
        blasBinLocationAttribute = 0,
        blasBinLocationAttributeCollectionParams,
        blasBinLocationAttributeParams,
    }

    public enum BinLocationFieldsServiceDataInterfaces
    {
        blfsBinLocationField = 0,
        blfsBinLocationFieldCollectionParams,
        blfsBinLocationFieldParams,
    }

    public enum BinLocationFieldTypeEnum
    {
        blftWarehouseSublevel = 0,
        blftBinLocationAttribute,
    }

    public enum BinLocationsServiceDataInterfaces
    {
        blcsBinLocation = 0,
        blcsBinLocationCollectionParams,
        blcsBinLocationParams,
    }

    public enum BinRestrictionBatchEnum
    {
        brbNoRestrictions = 0,
        brbSingleBatch,
    }

    public enum BinRestrictItemEnum
    {
        briNone = 0,
        briSpecificItem,
        briSingleItemOnly,
        briSpecificItemGroup,
        briSpecificItemGroupOnly,
    }

    public enum BinRestrictTransactionEnum
    {
        brtNoRestrictions = 0,
        brtAllTrans,
        brtInboundTrans,
        brtOutboundTrans,
        brtAllExceptInventoryTrans,
    }

    public enum BinRestrictUoMEnum
    {
        bruNone = 0,
        bruSpecificUoM,
        bruSingleUoMOnly,
        bruSpecificUoMGroup,
        bruSingleUoMGroupOnly,
    }

    public enum BlanketAgreementDatePeriodsEnum
    {
        Daily = 0,
        Weekly,
        Monthly,
        Quarterly,
        Semiannually,
        Annually,
        OneTime,
    }

    public enum BlanketAgreementDocTypeEnum
    {
        ARInvoice = 0,
        ARCreditMemo,
        Delivery,
        Return,
        SalesOrder,
        APInvoice,
        APCreditMemo,
        GoodsReceiptPO,
        GoodsReturn,
        PurchaseOrder,
        SalesQuotation,
        APCorrectionInvoice,
        APCorrectionInvoiceReversal,
        ARCorrectionInvoice,
        ARCorrectionInvoiceReversal,
        ARDownPayment,
        APDownPayment,
        PurchaseQuotation,
    }

    public enum BlanketAgreementMethodEnum
    {
        amItem = 0,
        amMonetary,
    }

    public enum BlanketAgreementsServiceDataInterfaces
    {
        basBlanketAgreement,
        basBlanketAgreementsDocuments,
        basBlanketAgreementsDocument,
        basBlanketAgreementsParams,
        basBlanketAgreementParams,
    }

    public enum BlanketAgreementStatusEnum
    {
        asApproved = 0,
        asOnHold,
        asDraft,
        asTerminated,
    }

    public enum BlanketAgreementTypeEnum
    {
        atGeneral = 0,
        atSpecific,
    }

    public enum BoAccountTypes
    {
        at_Revenues = 0,
        at_Expenses = 1,
        at_Other = 2,
    }

    public enum BoActivities
    {
        cn_Conversation = 0,
        cn_Meeting = 1,
        cn_Task = 2,
        cn_Other = 3,
        cn_Note = 4,
        cn_Campaign = 5,
    }

    public enum BoAddressType
    {
        bo_ShipTo = 0,
        bo_BillTo = 1,
    }

    public enum BoAdEpnsDistribMethods
    {
        aedm_None = 0,
        aedm_Quantity = 1,
        aedm_Volume = 2,
        aedm_Weight = 3,
        aedm_Equally = 4,
        aedm_RowTotal = 5,
    }

    public enum BoAdEpnsTaxTypes
    {
        aext_NormalTax = 0,
        aext_NoTax = 1,
        aext_UseTax = 2,
    }

    public enum BoAeDistMthd
    {
        aed_None = 0,
        aed_Quantity = 1,
        aed_Volume = 2,
        aed_Weight = 3,
        aed_Equally = 4,
        aed_LineTotal = 5,
    }

    public enum BoAlertTypeforWHStockEnum
    {
        atfwhs_WarningOnly = 0,
        atfwhs_Block = 1,
        atfwhs_NoMessage = 2,
    }

    public enum BoAllocationByEnum
    {
        ab_CashValueBeforeCustoms = 0,
        ab_CashValueAfterCustoms = 1,
        ab_Quantity = 2,
        ab_Weight = 3,
        ab_Volume = 4,
        ab_Equal = 5,
    }

    public enum BoAPARDocumentTypes
    {
        bodt_Invoice = 13,
        bodt_CreditNote = 14,
        bodt_DeliveryNote = 15,
        bodt_Return = 16,
        bodt_Order = 17,
        bodt_PurchaseInvoice = 18,
        bodt_PurchaseCreditNote = 19,
        bodt_PurchaseDeliveryNote = 20,
        bodt_PurchaseReturn = 21,
        bodt_PurchaseOrder = 22,
        bodt_Quotation = 23,
        bodt_CorrectionAPInvoice = 163,
        bodt_CorrectionARInvoice = 165,
    }

    public enum BoApprovalRequestDecisionEnum
    {
        ardPending = 0,
        ardApproved = 1,
        ardNotApproved = 2,
    }

    public enum BoApprovalRequestStatusEnum
    {
        arsPending = 0,
        arsApproved = 1,
        arsNotApproved = 2,
        arsGenerated = 3,
        arsGeneratedByAuthorizer = 4,
        arsCancelled = 5,
    }

    public enum BoBarCodeStandardEnum
    {
        rlbsEan13 = 0,
        rlbsCode39 = 1,
        rlbsCode128 = 2,
    }

    public enum BoBaseDateRateEnum
    {
        bdr_PostingDate = 0,
        bdr_TaxDate = 1,
    }

    public enum BoBaselineDate
    {
        bld_PostingDate = 0,
        bld_SystemDate = 1,
        bld_TaxDate = 2,
        bld_ClosingDate = 3,
    }

    public enum BoBlockBudget
    {
        bb_OnlyAnnualAlert = 0,
        bb_MonthlyAlertOnly = 1,
        bb_Block = 2,
    }

    public enum BoBoeStatus
    {
        boes_Created = 0,
        boes_Sent = 1,
        boes_Deposited = 2,
        boes_Paid = 3,
        boes_Cancelled = 4,
        boes_Closed = 5,
        boes_Failed = 6,
    }

    public enum BoBOETypes
    {
        bobt_Incoming = 0,
        bobt_Outgoing = 1,
    }

    public enum BoBOTFromStatus
    {
        btfs_Sent = 0,
        btfs_Generated = 1,
        btfs_Deposited = 2,
        btfs_Paid = 3,
    }

    public enum BoBOTToStatus
    {
        btts_Canceled = 0,
        btts_Generated = 1,
        btts_Deposit = 2,
        btts_Paid = 3,
        btts_Failed = 4,
        btts_Closed = 5,
    }

    public enum BoBpAccountTypes
    {
        bpat_General = 0,
        bpat_DownPayment = 1,
        bpat_AssetsAccount = 2,
        bpat_Receivable = 3,
        bpat_Payable = 4,
        bpat_OnCollection = 5,
        bpat_Presentation = 6,
        bpat_AssetsPayable = 7,
        bpat_Discounted = 8,
        bpat_Unpaid = 9,
        bpat_OpenDebts = 10,
        bpat_Domestic = 11,
        bpat_Foreign = 12,
    }

    public enum BoBpsDocTypes
    {
        bpdt_PaymentReference = 0,
        bpdt_ISR = 1,
        bpdt_DocNum = 2,
    }

    public enum BoBudgetAlert
    {
        ba_AnnualAlert = 0,
        ba_MonthlyAlert = 1,
    }

    public enum BoBusinessAreaEnum
    {
        baSales = 0,
        baPurchase = 1,
        baSalesAndPurchase = 2,
    }

    public enum BoBusinessPartnerGroupTypes
    {
        bbpgt_CustomerGroup = 0,
        bbpgt_VendorGroup = 1,
    }

    public enum BoBusinessPartnerTypes
    {
        garAll = 0,
        garCompany = 1,
        garPrivate = 2,
        garGovernment = 3,
    }

    public enum BoCardCompanyTypes
    {
        cCompany = 0,
        cPrivate = 1,
        cGovernment = 2,
        cEmployee = 3,
    }

    public enum BoCardTypes
    {
        cCustomer = 0,
        cSupplier = 1,
        cLid = 2,
    }

    public enum BoChangeLogEnum
    {
        clChartOfAccounts = 0,
        clBusinessPartners = 1,
        clItems = 2,
        clVatGroups = 3,
        clUsers = 4,
        clInvoices = 5,
        clCreditNotes = 6,
        clDeliveryNotes = 7,
        clReturns = 8,
        clOrders = 9,
        clPurchaseInvoices = 10,
        clPurchaseCreditNotes = 11,
        clPurchaseDeliveryNotes = 12,
        clPurchaseReturns = 13,
        clPurchaseOrders = 14,
        clQuotations = 15,
        clIncomingPayments = 16,
        clJournalEntries = 17,
        clCreditCards = 18,
        clAdminInfo = 19,
        clVendorPayments = 20,
        clItemGroups = 21,
        clInventoryGeneralEntry = 22,
        clInventoryGeneralExit = 23,
        clWarehouses = 24,
        clProductTrees = 25,
        clStockTransfers = 26,
        clFinancePeriods = 27,
        clAdditionalExpenses = 28,
        clPickLists = 29,
        clMaterialRevaluation = 30,
        clCorrectionPurchaseInvoice = 31,
        clCorrectionPurchaseInvoiceReversal = 32,
        clCorrectionInvoice = 33,
        clCorrectionInvoiceReversal = 34,
        clEmployeesInfo = 35,
        clCustomerEquipmentCards = 36,
        clWithholdingTaxCodes = 37,
        clBillOfExchange = 38,
        clServiceCalls = 39,
        clProductionOrders = 40,
        clDownPayments = 41,
        clPurchaseDownPayments = 42,
        clPeriodCategory = 43,
        clHouseBankAccounts = 44,
        clSalesTaxInvoice = 45,
        clPurchaseTaxInvoice = 46,
        clExternalBankOperationCodes = 47,
        clInternalBankOperationCodes = 48,
        clOutgoingExciseInvoice = 49,
        clIncomingExciseInvoice = 50,
        clInventoryTransferRequests = 51,
        clPurchaseQuotation = 52,
        clActivities = 53,
        clChecksForPayment = 54,
        clServiceContract = 55,
        clUDO = 100,
    }

    public enum BoCheckDepositTypeEnum
    {
        cdtCashChecks = 0,
        cdtPostdatedChecks = 1,
    }

    public enum BoClosingDateProcedureBaseDateEnum
    {
        bocpdbld_PostingDate = 0,
        bocpdbld_BaseSystemDate = 1,
    }

    public enum BoClosingDateProcedureDueMonthEnum
    {
        bocpddm_MonthEnd = 0,
        bocpddm_HalfMonth = 1,
        bocpddm_MonthStart = 2,
        bocpddm_None = 3,
    }

    public enum BoCockpitTypeEnum
    {
        cptt_UserCockpit = 0,
        cptt_TemplateCockpit = 1,
    }

    public enum BoConsumptionMethod
    {
        cm_BackwardForward = 0,
        cm_ForwardBackward = 1,
    }

    public enum BoContractTypes
    {
        ct_Customer = 0,
        ct_ItemGroup = 1,
        ct_SerialNumber = 2,
    }

    public enum BoCorInvItemStatus
    {
        ciis_Was = 0,
        ciis_ShouldBe = 1,
    }

    public enum BoCpCardAcct
    {
        cfp_Card = 0,
        cfp_Account = 1,
    }

    public enum BoCurrencyCheck
    {
        cc_Block = 0,
        cc_NoMessage = 1,
    }

    public enum BoCurrencySources
    {
        bocs_LocalCurrency = 0,
        bocs_SystemCurrency = 1,
        bocs_BPCurrency = 2,
    }

    public enum BoDataOwnershipManageMethodEnum
    {
        doManageByDocOnly = 0,
        doManageByBPOnly = 1,
        doManageByBPnDoc = 2,
        doManageByBranch = 3,
    }

    /// <summary>
    /// The DI API enum has further SQL Server members after dst_HANADB. A server type read back as
    /// one of those numbers still casts here, but has no name, so ToString gives the bare number.
    /// </summary>
    public enum BoDataServerTypes
    {
        dst_MSSQL = 1,
        dst_DB_2 = 2,
        dst_SYBASE = 3,
        dst_MSSQL2005 = 4,
        dst_MAXDB = 5,
        dst_MSSQL2008 = 6,
        dst_MSSQL2012 = 7,
        dst_MSSQL2014 = 8,
        dst_HANADB = 9,
    }

    public enum BoDataSourceEnum
    {
        rldsFreeText = 0,
        rldsSystemVariable = 1,
        rldsDatabase = 2,
        rldsFormula = 3,
    }

    public enum BoDateTemplate
    {
        dt_DDMMYY = 0,
        dt_DDMMCCYY = 1,
        dt_MMDDYY = 2,
        dt_MMDDCCYY = 3,
        dt_CCYYMMDD = 4,
        dt_DDMonthYYYY = 5,
        dt_YYMMDD = 6,
    }

    public enum BoDeductionTaxGroupCodeEnum
    {
        dtgcInterestReceivers = 1,
        dtgcEmployeeReceivingCommission = 2,
        dtgcWritersPrice = 3,
        dtgcPaidServices = 6,
        dtgcPaymentsToForeignCitizens = 7,
        dtgcPaymentsForCitizensInForeignCountries = 8,
        dtgcInvalidPaymentFromCompensationFund = 11,
        dtgcRepaymentToEmployerFromCompensationFund = 12,
        dtgcRentalPayments = 13,
        dtgcPaymentsFromStudyFund = 14,
        dtgcDividendPayments = 18,
    }

    public enum BoDefaultBatchStatus
    {
        dbs_Released = 0,
        dbs_NotAccessible = 1,
        dbs_Locked = 2,
    }

    public enum BoDepositAccountTypeEnum
    {
        datBankAccount = 0,
        datBusinessPartner = 1,
    }

    public enum BoDepositCheckEnum
    {
        dtNo = 0,
        dcAsCash = 1,
        dtAsPostdated = 2,
    }

    public enum BoDepositPostingTypes
    {
        dpt_Collection = 0,
        dpt_Discounted = 1,
    }

    public enum BoDepositTypeEnum
    {
        dtChecks = 0,
        dtCredit = 1,
        dtCash = 2,
        dtBOE = 3,
    }

    public enum BoDocItemType
    {
        dit_Item = 0,
        dit_Resource = 1,
    }

    public enum BoDocLineType
    {
        dlt_Regular = 0,
        dlt_Alternative = 1,
    }

    public enum BoDocSpecialLineType
    {
        dslt_Text = 0,
        dslt_Subtotal = 1,
    }

    public enum BoDocSummaryTypes
    {
        dNoSummary = 0,
        dByItems = 1,
        dByDocuments = 2,
    }

    public enum BoDocumentLinePickStatus
    {
        dlps_Picked = 0,
        dlps_NotPicked = 1,
        dlps_ReleasedForPicking = 2,
        dlps_PartiallyPicked = 3,
    }

    public enum BoDocumentSubType
    {
        bod_None = 0,
        bod_InvoiceExempt = 1,
        bod_DebitMemo = 2,
        bod_Bill = 3,
        bod_ExemptBill = 4,
        bod_PurchaseDebitMemo = 5,
        bod_ExportInvoice = 6,
    }

    public enum BoDocumentTypes
    {
        dDocument_Items = 0,
        dDocument_Service = 1,
    }

    public enum BoDocWhsAutoIssueMethod
    {
        aimSingleChoiceOnly = 0,
        aimBinCodeOrder = 1,
        aimAlternativeSortCodeOrder = 2,
        aimQtyDescendingOrder = 3,
        aimQtyAscendingOrder = 4,
        aimBinFIFO = 5,
        aimBinLIFO = 6,
        aimSingleBinPreferred = 7,
    }

    public enum BoDocWhsUpdateTypes
    {
        dwh_No = 0,
        dwh_OrdersFromVendors = 1,
        dwh_CustomerOrders = 2,
        dwh_Consignment = 3,
        dwh_Stock = 4,
    }

    public enum BoDueDateEnum
    {
        boddDateOfPaymentRun = 0,
        boddDueDateOfInvoice = 1,
        boddPaymentTerms = 2,
    }

    public enum BoDurations
    {
        du_Minuts = 0,
        du_Hours = 1,
        du_Days = 2,
        du_Seconds = -1,
    }

    public enum BOEDocumentTypesServiceDataInterfaces
    {
        boedtsBOEDocumentTypes = 0,
        boedtsBOEDocumentType = 1,
        boedtsBOEDocumentTypesParams = 2,
        boedtsBOEDocumentTypeParams = 3,
    }

    public enum BOEInstructionsServiceDataInterfaces
    {
        boeisBOEInstructions = 0,
        boeisBOEInstruction = 1,
        boeisBOEInstructionsParams = 2,
        boeisBOEInstructionParams = 3,
    }

    public enum BOELinesServiceDataInterfaces
    {
        boelsBOELinesParams = 0,
        boelsBOELineParams = 1,
    }

    public enum BOEPortfoliosServiceDataInterfaces
    {
        boepsBOEPortfolios = 0,
        boepsBOEPortfolio = 1,
        boepsBOEPortfoliosParams = 2,
        boepsBOEPortfolioParams = 3,
    }

    public enum BoEquipmentBPType
    {
        et_Sales = 1,
        et_Purchasing = 2,
        et_SalesAndPurchasing = 3,
    }

    public enum BoExpenseOperationTypeEnum
    {
        bo_ExpOpType_ProfessionalServices = 0,
        bo_ExpOpType_RentingAssets = 1,
        bo_ExpOpType_Others = 2,
        bo_ExpOpType_None = 3,
    }

    public enum BoExtensionErrorActionEnum
    {
        eeaStop = 0,
        eeaIgnore = 1,
        eeaPrompt = 2,
    }

    public enum BoFatherCardTypes
    {
        cPayments_sum = 0,
        cDelivery_sum = 1,
    }

    public enum BoFieldTypes
    {
        db_Alpha = 0,
        db_Memo = 1,
        db_Numeric = 2,
        db_Date = 3,
        db_Float = 4,
    }

    public enum BoFldSubTypes
    {
        st_None = 0,
        st_Phone = 35,
        st_Percentage = 37,
        st_Address = 63,
        st_Link = 66,
        st_Image = 73,
        st_Measurement = 77,
        st_Price = 80,
        st_Quantity = 81,
        st_Rate = 82,
        st_Sum = 83,
        st_Time = 84,
    }

    public enum BoFormattedSearchActionEnum
    {
        bofsaNone = 0,
        bofsaValidValues = 1,
        bofsaQuery = 2,
    }

    public enum BoFrequency
    {
        bof_Daily = 0,
        bof_Weekly = 1,
        bof_Every4Weeks = 2,
        bof_Monthly = 3,
        bof_Quarterly = 4,
        bof_HalfYearly = 5,
        bof_Annually = 6,
        bof_OneTime = 7,
        bof_EveryXDays = 8,
    }

    public enum BoGenderTypes
    {
        gt_Female = 0,
        gt_Male = 1,
        gt_Undefined = 2,
        gt_Masked = 3,
    }

    public enum BoGLMethods
    {
        glm_WH = 0,
        glm_ItemClass = 1,
        glm_ItemLevel = 2,
    }

    public enum BoGridTypeEnum
    {
        gtCombination = 0,
        gtContinuousLine = 1,
        gtBrokenLine = 2,
        gtDots = 3,
    }

    public enum BoGSTRegnTypeEnum
    {
        gstRegularTDSISD = 1,
        gstCasualTaxablePerson = 2,
        gstCompositionLevy = 3,
        gstGoverDepartPSU = 4,
        gstNonResidentTaxablePerson = 5,
        gstUNAgencyEmbassy = 6,
    }

    public enum BoHorizontalAlignmentEnum
    {
        rlhjRight = 0,
        rlhjLeft = 1,
        rlhjCentralized = 2,
        rlhjLanguageDependent = 3,
    }

    public enum BoInterimDocTypes
    {
        boidt_None = 0,
        boidt_ExchangeRate = 1,
        boidt_CashDiscount = 2,
    }

    public enum BoInventorySystem
    {
        bis_MovingAverage = 0,
        bis_Standard = 1,
        bis_FIFO = 2,
        bis_SNB = 3,
    }

    public enum BoIssueMethod
    {
        im_Backflush = 0,
        im_Manual = 1,
    }

    public enum BoItemTreeTypes
    {
        iNotATree = 0,
        iAssemblyTree = 1,
        iSalesTree = 2,
        iProductionTree = 3,
        iTemplateTree = 4,
        iIngredient = 5,
    }

    public enum BoLineBreakEnum
    {
        rlsAllowOverflow = 0,
        rlsAdjustToCell = 1,
        rlsDivideIntoRows = 2,
    }

    public enum BoManageMethod
    {
        bomm_OnEveryTransaction = 0,
        bomm_OnReleaseOnly = 1,
    }

    public enum BoMaterialTypes
    {
        mt_GoodsForReseller = 0,
        mt_RawMaterial = 1,
        mt_GoodsInProcess = 2,
        mt_FinishedGoods = 3,
        mt_Package = 4,
        mt_SubProduct = 5,
        mt_IntermediateMaterial = 6,
        mt_ConsumerMaterial = 7,
        mt_FixedAsset = 8,
        mt_Service = 9,
        mt_OtherInput = 10,
        mt_Other = 99,
    }

    public enum BoMeritalStatuses
    {
        mts_Single = 0,
        mts_Married = 1,
        mts_Divorced = 2,
        mts_Widowed = 3,
        mts_NotSpecified = 4,
    }

    public enum BoMoneyPrecisionTypes
    {
        mpt_Sum = 0,
        mpt_Price = 1,
        mpt_Rate = 2,
        mpt_Quantity = 3,
        mpt_Percent = 4,
        mpt_Measure = 5,
        mpt_Tax = 6,
    }

    public enum BoMRPComponentWarehouse
    {
        bomcw_BOM = 0,
        bomcw_Parent = 1,
    }

    public enum BoMsgPriorities
    {
        pr_Low = 0,
        pr_Normal = 1,
        pr_High = 2,
    }

    public enum BoMsgRcpTypes
    {
        rt_ContactPerson = 11,
        rt_InternalUser = 12,
        rt_RandomUser = -1,
    }

    /// <summary>
    /// The DI API enum lists many more object types than this stub (oProjects among them). A
    /// missing value casts here without error but matches no member by name.
    /// </summary>
    public enum BoObjectTypes
    {
        oChartOfAccounts = 1,
        oBusinessPartners = 2,
        oBanks = 3,
        oItems = 4,
        oVatGroups = 5,
        oPriceLists = 6,
        oSpecialPrices = 7,
        oItemProperties = 8,
        oBusinessPartnerGroups = 10,
        oUsers = 12,
        oInvoices = 13,
        oCreditNotes = 14,
        oDeliveryNotes = 15,
        oReturns = 16,
        oOrders = 17,
        oPurchaseInvoices = 18,
        oPurchaseCreditNotes = 19,
        oPurchaseDeliveryNotes = 20,
        oPurchaseReturns = 21,
        oPurchaseOrders = 22,
        oQuotations = 23,
        oIncomingPayments = 24,
        oJournalVouchers = 28,
        oJournalEntries = 30,
        oStockTakings = 31,
        oContacts = 33,
        oCreditCards = 36,
        oCurrencyCodes = 37,
        oPaymentTermsTypes = 40,
        oBankPages = 42,
        oManufacturers = 43,
        oVendorPayments = 46,
        oLandedCostsCodes = 48,
        oShippingTypes = 49,
        oLengthMeasures = 50,
        oWeightMeasures = 51,
        oItemGroups = 52,
        oSalesPersons = 53,
        oCustomsGroups = 56,
        oChecksforPayment = 57,
        oInventoryGenEntry = 59,
        oInventoryGenExit = 60,
        oWarehouses = 64,
        oCommissionGroups = 65,
        oProductTrees = 66,
        oStockTransfer = 67,
        oWorkOrders = 68,
        oCreditPaymentMethods = 70,
        oCreditCardPayments = 71,
        oAlternateCatNum = 73,
        oBudget = 77,
        oBudgetDistribution = 78,
        oMessages = 81,
        oBudgetScenarios = 91,
        oUserDefaultGroups = 93,
        oSalesOpportunities = 97,
        oSalesStages = 101,
        oActivityTypes = 103,
        oActivityLocations = 104,
        oDrafts = 112,
        oDeductionTaxHierarchies = 116,
        oDeductionTaxGroups = 117,
        oAdditionalExpenses = 125,
        oSalesTaxAuthorities = 126,
        oSalesTaxAuthoritiesTypes = 127,
        oSalesTaxCodes = 128,
        oQueryCategories = 134,
        oFactoringIndicators = 138,
        oPaymentsDrafts = 140,
        oAccountSegmentations = 142,
        oAccountSegmentationCategories = 143,
        oWarehouseLocations = 144,
        oForms1099 = 145,
        oInventoryCycles = 146,
        oWizardPaymentMethods = 147,
        oBPPriorities = 150,
        oDunningLetters = 151,
        oUserFields = 152,
        oUserTables = 153,
        oPickLists = 156,
        oPaymentRunExport = 158,
        oUserQueries = 160,
        oMaterialRevaluation = 162,
        oCorrectionPurchaseInvoice = 163,
        oCorrectionPurchaseInvoiceReversal = 164,
        oCorrectionInvoice = 165,
        oCorrectionInvoiceReversal = 166,
        oContractTemplates = 170,
        oEmployeesInfo = 171,
        oCustomerEquipmentCards = 176,
        oWithholdingTaxCodes = 178,
        oBillOfExchangeTransactions = 182,
        oKnowledgeBaseSolutions = 189,
        oServiceContracts = 190,
        oServiceCalls = 191,
        oUserKeys = 193,
        oQueue = 194,
        oSalesForecast = 198,
        oTerritories = 200,
        oIndustries = 201,
        oProductionOrders = 202,
        oDownPayments = 203,
        oPurchaseDownPayments = 204,
        oPackagesTypes = 205,
        oUserObjectsMD = 206,
        oTeams = 211,
        oRelationships = 212,
        oUserPermissionTree = 214,
        oActivityStatus = 217,
        oChooseFromList = 218,
        oFormattedSearches = 219,
        oAttachments2 = 221,
        oUserLanguages = 223,
        oMultiLanguageTranslations = 224,
        oDynamicSystemStrings = 229,
        oHouseBankAccounts = 231,
        oBusinessPlaces = 247,
        oLocalEra = 250,
        oNotaFiscalCFOP = 258,
        oNotaFiscalCST = 259,
        oNotaFiscalUsage = 260,
        oClosingDateProcedure = 261,
        oBPFiscalRegistryID = 278,
        oSalesTaxInvoice = 280,
        oPurchaseTaxInvoice = 281,
        BoRecordset = 300,
        BoBridge = 305,
        oStockTransferDraft = 1179,
        oPurchaseQuotations = 540000006,
        oReturnRequest = 234000031,
        oGoodsReturnRequest = 234000032,
        oInventoryTransferRequest = 1250000001,
        oPurchaseRequest = 1470000113,
    }

    public enum BoOpenIncPayment
    {
        oip_No = 0,
        oip_Cash = 1,
        oip_Checks = 2,
        oip_Credit = 3,
        oip_BankTransfer = 4,
    }

    public enum BoOpexStatus
    {
        bos_Open = 0,
        bos_Close = 1,
    }

    public enum BoORCTPaymentTypeEnum
    {
        bopt_None = 0,
        bopt_Electronic = 1,
        bopt_Post = 2,
        bopt_Telegraph = 3,
        bopt_Express = 4,
    }

    public enum BoOrientationEnum
    {
        ortVertical = 0,
        ortHorizontal = 1,
    }

    public enum BoPaymentMeansEnum
    {
        bopmCheck = 0,
        bopmBankTransfer = 1,
        bopmBillOfExchange = 2,
    }

    public enum BoPaymentPriorities
    {
        bopp_Priority_1 = 0,
        bopp_Priority_2 = 1,
        bopp_Priority_3 = 2,
        bopp_Priority_4 = 3,
        bopp_Priority_5 = 4,
        bopp_Priority_6 = 5,
    }

    public enum BoPaymentsObjectType
    {
        bopot_IncomingPayments = 0,
        bopot_OutgoingPayments = 1,
    }

    public enum BoPaymentTypeEnum
    {
        boptIncoming = 0,
        boptOutgoing = 1,
    }

    public enum BoPayTermDueTypes
    {
        pdt_MonthEnd = 0,
        pdt_HalfMonth = 1,
        pdt_MonthStart = 2,
        pdt_None = 3,
    }

    public enum BoPermission
    {
        boper_Full = 1,
        boper_ReadOnly = 2,
        boper_None = 3,
        boper_Various = 4,
        boper_Undefined = 6,
    }

    public enum BoPickStatus
    {
        ps_Released = 0,
        ps_Picked = 1,
        ps_PartiallyPicked = 2,
        ps_PartiallyDelivered = 3,
        ps_Closed = 4,
    }

    public enum BoPictureSizeEnum
    {
        rlpsOriginalSize = 0,
        rlpsFitFieldSizeNonProportionally = 1,
        rlpsFitFieldSizeProportionally = 2,
        rlpsFitFieldHeight = 3,
        rlpsFitFieldWidth = 4,
    }

    public enum BoPlanningSystem
    {
        bop_MRP = 0,
        bop_None = 1,
    }

    public enum BoPriceListGroupNum
    {
        boplgn_Group1 = 0,
        boplgn_Group2 = 1,
        boplgn_Group3 = 2,
        boplgn_Group4 = 3,
    }

    public enum BoPrintReceiptEnum
    {
        boprcAlways = 0,
        boprcOnlyWhenAdding = 1,
        boprcNo = 2,
    }

    public enum BoProcurementMethod
    {
        bom_Buy = 0,
        bom_Make = 1,
    }

    public enum BoProductionOrderOriginEnum
    {
        bopooManual = 0,
        bopooMRP = 1,
        bopooSalesOrder = 2,
    }

    public enum BoProductionOrderStatusEnum
    {
        boposPlanned = 0,
        boposReleased = 1,
        boposClosed = 2,
        boposCancelled = 3,
    }

    public enum BoProductionOrderTypeEnum
    {
        bopotStandard = 0,
        bopotSpecial = 1,
        bopotDisassembly = 2,
    }

    public enum BoQueryConditions
    {
        bqc_Equal = 0,
        bqc_NotEqual = 1,
        bqc_Like = 2,
    }

    public enum BoQueryTypeEnum
    {
        qtRegular = 0,
        qtWizard = 1,
    }

    public enum BoRcptCredTypes
    {
        cr_Regular = 0,
        cr_Telephone = 1,
        cr_InternetTransaction = 2,
    }

    public enum BoRcptInvTypes
    {
        it_Invoice = 13,
        it_CredItnote = 14,
        it_TaxInvoice = 15,
        it_Return = 16,
        it_PurchaseInvoice = 18,
        it_PurchaseCreditNote = 19,
        it_PurchaseDeliveryNote = 20,
        it_PurchaseReturn = 21,
        it_Receipt = 24,
        it_Deposit = 25,
        it_JournalEntry = 30,
        it_PaymentAdvice = 46,
        it_ChequesForPayment = 57,
        it_StockReconciliations = 58,
        it_GeneralReceiptToStock = 59,
        it_GeneralReleaseFromStock = 60,
        it_TransferBetweenWarehouses = 67,
        it_WorkInstructions = 68,
        it_DeferredDeposit = 76,
        it_CorrectionInvoice = 132,
        it_APCorrectionInvoice = 163,
        it_ARCorrectionInvoice = 165,
        it_DownPayment = 203,
        it_PurchaseDownPayment = 204,
        it_ClosingBalance = -3,
        it_OpeningBalance = -2,
        it_AllTransactions = -1,
    }

    public enum BoRcptTypes
    {
        rCustomer = 0,
        rAccount = 1,
        rSupplier = 2,
    }

    public enum BoRecCommParamTypes
    {
        rcpt_In = 0,
        rcpt_Out = 1,
    }

    public enum BoRemindUnits
    {
        reu_Days = 0,
        reu_Weeks = 1,
        reu_Month = 2,
    }

    public enum BoReportLayoutItemTypeEnum
    {
        rlitPageHeader = 0,
        rlitStartOfReport = 1,
        rlitRepetitiveAreaHeader = 2,
        rlitRepetitiveArea = 3,
        rlitRepetitiveAreaFooter = 4,
        rlitEndOfReport = 5,
        rlitPageFooter = 6,
        rlitTextField = 7,
        rlitPictureField = 8,
        rlitUserField = 9,
    }

    public enum BoResolutionUnits
    {
        rsu_Days = 0,
        rsu_Hours = 1,
    }

    public enum BoResponseUnit
    {
        boru_Hour = 0,
        boru_Day = 1,
    }

    public enum BoRoleInTeam
    {
        borit_Member = 0,
        borit_Leader = 1,
    }

    public enum BoRoundingMethod
    {
        borm_NoRounding = 0,
        borm_RoundToFullDecAmount = 1,
        borm_RoundToFullAmount = 2,
        borm_RoundToFullTensAmount = 3,
        borm_FixedEnding = 4,
        borm_FixedInterval = 5,
    }

    public enum BoRoundingRule
    {
        borrRoundDown = 0,
        borrRoundUp = 1,
        borrRoundOff = 2,
    }

    public enum BoSalaryCostUnits
    {
        scu_Hour = 0,
        scu_Day = 1,
        scu_Week = 2,
        scu_Month = 3,
        scu_Year = 4,
        scu_Semimonthly = 5,
        scu_Biweekly = 6,
    }

    public enum BoSerialNumberStatus
    {
        sns_Active = 0,
        sns_Returned = 1,
        sns_Terminated = 2,
        sns_Loaned = 3,
        sns_InLab = 4,
    }

    public enum BoSeriesGroupEnum
    {
        sg_Group1 = 1,
        sg_Group2 = 2,
        sg_Group3 = 3,
        sg_Group4 = 4,
        sg_Group5 = 5,
        sg_Group6 = 6,
        sg_Group7 = 7,
        sg_Group8 = 8,
        sg_Group9 = 9,
        sg_Group10 = 10,
    }

    public enum BoSeriesTypeEnum
    {
        stDocument = 0,
        stBusinessPartner = 1,
        stItem = 2,
        stResource = 3,
    }

    public enum BoServicePaymentMethods
    {
        spmAcreditedToBankAccount = 0,
        spmBankTransfer = 1,
        spmOther = 2,
    }

    public enum BoServiceSupplyMethods
    {
        ssmImmediate = 0,
        ssmToMoreResumptions = 1,
    }

    public enum BoServiceTypes
    {
        bst_Regular = 0,
        bst_Warranty = 1,
    }

    public enum BoSoClosedInTypes
    {
        sos_Months = 0,
        sos_Weeks = 1,
        sos_Days = 2,
    }

    public enum BoSoOsStatus
    {
        sos_Open = 0,
        sos_Missed = 1,
        sos_Sold = 2,
    }

    public enum BoSortTypeEnum
    {
        rlstAlpha = 0,
        rlstNumeric = 1,
        rlstMoney = 2,
        rlstDate = 3,
    }

    public enum BoSoStatus
    {
        so_Open = 0,
        so_Closed = 1,
    }

    public enum BoStatus
    {
        bost_Open = 0,
        bost_Close = 1,
        bost_Paid = 2,
        bost_Delivered = 3,
    }

    public enum BoStckTrnDir
    {
        bos_TransferToTechnician = 0,
        bos_TransferFromTechnician = 1,
    }

    public enum BoSubPeriodTypeEnum
    {
        spt_Year = 0,
        spt_Quarters = 1,
        spt_Months = 2,
        spt_Days = 3,
    }

    public enum BoSuppLangs
    {
        ln_Null = 0,
        ln_Hebrew = 1,
        ln_Spanish_Ar = 2,
        ln_English = 3,
        ln_Polish = 5,
        ln_English_Sg = 6,
        ln_Spanish_Pa = 7,
        ln_English_Gb = 8,
        ln_German = 9,
        ln_Serbian = 10,
        ln_Danish = 11,
        ln_Norwegian = 12,
        ln_Italian = 13,
        ln_Hungarian = 14,
        ln_Chinese = 15,
        ln_Dutch = 16,
        ln_Finnish = 17,
        ln_Greek = 18,
        ln_Portuguese = 19,
        ln_Swedish = 20,
        ln_English_Cy = 21,
        ln_French = 22,
        ln_Spanish = 23,
        ln_Russian = 24,
        ln_Spanish_La = 25,
        ln_Czech_Cz = 26,
        ln_Slovak_Sk = 27,
        ln_Korean_Kr = 28,
        ln_Portuguese_Br = 29,
        ln_Japanese_Jp = 30,
        ln_Turkish_Tr = 31,
        ln_Arabic = 32,
        ln_Ukrainian = 33,
        ln_TrdtnlChinese_Hk = 35,
        ln_Chinese_Tradit = 36,
        ln_Czech = 37,
        ln_Japanese = 38,
        ln_Korean = 39,
        ln_Serbia = 40,
        ln_Slovak = 41,
        ln_Turkish = 42,
    }

    public enum BoSvcCallPriorities
    {
        scp_Low = 0,
        scp_Medium = 1,
        scp_High = 2,
    }

    public enum BoSvcContractStatus
    {
        scs_Approved = 0,
        scs_Frozen = 1,
        scs_Draft = 2,
        scs_Terminated = 3,
    }

    public enum BoSvcEpxDocTypes
    {
        edt_Invoice = 13,
        edt_CreditMemo = 14,
        edt_Delivery = 15,
        edt_Return = 16,
        edt_Order = 17,
        edt_AP_Invoice = 18,
        edt_AP_CreditMemo = 19,
        edt_GoodsReceipt = 20,
        edt_GoodsReturn = 21,
        edt_PurchaseOrder = 22,
        edt_Quotation = 23,
        edt_StockTransfer = 67,
        edt_AP_CorrectionInvoice = 163,
        edt_AR_CorrectionInvoice = 165,
        edt_PurchaseQuotation = 540000006,
    }

    public enum BoSvcExpPartTypes
    {
        sep_Inventory = 0,
        sep_NonInventory = 1,
    }

    public enum BoTaxInvoiceTypes
    {
        botit_Invoice = 0,
        botit_Payment = 1,
        botit_JournalEntry = 2,
        botit_CorrectionInvoice = 3,
        botit_DownPayment = 4,
        botit_AlterationInvoice = 5,
        botit_AlterationCorrectionInvoice = 6,
    }

    public enum BoTaxPostAccEnum
    {
        tpa_Default = 0,
        tpa_SalesTaxAccount = 1,
        tpa_PurchaseTaxAccount = 2,
    }

    public enum BoTaxRoundingRuleTypes
    {
        trr_RoundDown = 0,
        trr_RoundUp = 1,
        trr_RoundOff = 2,
        trr_CompanyDefault = 3,
    }

    public enum BoTaxTypes
    {
        tt_Yes = 0,
        tt_No = 1,
        tt_UseTax = 2,
        tt_OffsetTax = 3,
    }

    public enum BoTCDConditionEnum
    {
        tcdcNone = 0,
        tcdcFederalTaxID = 1,
        tcdcShipToAddress = 2,
        tcdcShipToStreePOBox = 3,
        tcdcShipToCity = 4,
        tcdcShipToZipCode = 5,
        tcdcShipToCounty = 6,
        tcdcShipToState = 7,
        tcdcShipToCountry = 8,
        tcdcItem = 9,
        tcdcItemGroup = 10,
        tcdcBusinessPartner = 11,
        tcdcCustomerGroup = 12,
        tcdcVendorGroup = 13,
        tcdcWarehouse = 14,
        tcdcGLAccount = 15,
        tcdcCustomerEquTax = 16,
        tcdcTaxStatus = 17,
        tcdcFreight = 18,
        tcdcUDF = 19,
        tcdcBranchNumber = 20,
    }

    public enum BoTCDDocumentTypeEnum
    {
        tcddtItem = 0,
        tcddtService = 1,
        tcddtItemAndService = 2,
    }

    public enum BoTimeTemplate
    {
        tt_24H = 0,
        tt_12H = 1,
    }

    public enum BoTransactionTypeEnum
    {
        botrntComplete = 0,
        botrntReject = 1,
    }

    public enum BoUDOObjType
    {
        boud_MasterData = 1,
        boud_Document = 3,
    }

    public enum BoUniqueSerialNumber
    {
        usn_None = 0,
        usn_MfrSerialNumber = 1,
        usn_SerialNumber = 2,
        usn_LotNumber = 3,
    }

    public enum BoUpdateAllocationEnum
    {
        bouaManual = 0,
        bouaCalculated = 1,
        bouaRunCalculation = 2,
    }

    public enum BoUPTOptions
    {
        bou_FullReadNone = 0,
        bou_FullNone = 1,
    }

    public enum BoUserGroup
    {
        ug_Regular = 0,
        ug_Deleted = 1,
    }

    public enum BoUTBTableType
    {
        bott_NoObject = 0,
        bott_MasterData = 1,
        bott_MasterDataLines = 2,
        bott_Document = 3,
        bott_DocumentLines = 4,
        bott_NoObjectAutoIncrement = 5,
    }

    public enum BoVatCategoryEnum
    {
        bovcOutputTax = 0,
        bovcInputTax = 1,
    }

    public enum BoVatStatus
    {
        vExempted = 0,
        vLiable = 1,
        vEC = 2,
    }

    public enum BoVerticalAlignmentEnum
    {
        rlvaTop = 0,
        rlvaBottom = 1,
        rlvaCentralized = 2,
    }

    public enum BoWfTransOpt
    {
        wf_Commit = 0,
        wf_RollBack = 1,
    }

    public enum BoWorkOrderStat
    {
        wk_WorkOrder = 0,
        wk_WorkInstruction = 1,
        wk_ProductComplete = 2,
    }

    public enum BoXmlExportTypes
    {
        xet_AllNodes = 0,
        xet_ValidNodesOnly = 1,
        xet_NodesAsProperties = 2,
        xet_ExportImportMode = 3,
    }

    public enum BoYesNoEnum
    {
        tNO = 0,
        tYES = 1,
    }

    public enum BoYesNoNoneEnum
    {
        boNO = 0,
        boYES = 1,
        boNONE = 2,
    }

    public enum BranchesServiceDataInterfaces
    {
        bsBranch,
        bsBranchesParams,
        bsBranchParams,
    }

    public enum BrazilBeverageIndexersServiceDataInterfaces
    {
        bbisBrazilBeverageIndexer,
        bbisBrazilBeverageIndexersParams,
        bbisBrazilBeverageIndexerParams,
    }

    public enum BrazilFuelIndexersServiceDataInterfaces
    {
        bfisBrazilFuelIndexer,
        bfisBrazilFuelIndexersParams,
        bfisBrazilFuelIndexerParams,
    }

    public enum BrazilIndexerTypes
    {
        bitUnknown,
        bitNumeric,
        bitString,
        bitMulti,
    }

    public enum BrazilMultiIndexersServiceDataInterfaces
    {
        bmisBrazilMultiIndexer,
        bmisBrazilMultiIndexersParams,
        bmisBrazilMultiIndexerParams,
    }

    public enum BrazilMultiIndexerTypes
    {
        bmitInvalid,
        bmitIncomeNature,
    }

    public enum BrazilNumericIndexersServiceDataInterfaces
    {
        bnisBrazilNumericIndexer,
        bnisBrazilNumericIndexersParams,
        bnisBrazilNumericIndexerParams,
    }

    public enum BrazilNumericIndexerTypes
    {
        bnitInvalid,
        bnitBeverageCommercialBrand,
        bnitFuelGroup,
        bnitNatureOfCompany,
        bnitEconomicActivityType,
        bnitCooperativeAssociationType,
        bnitProfitTaxation,
        bnitCompanyQualification,
        bnitDeclarerType,
        bnitEnvironmentType,
        bnitTributaryType,
        bnitTributaryRegimeCode,
        bnitIncomeNatureTable,
        bnitIncomeNatureCode,
        bnitExportationDocumentType,
        bnitExportationNature,
        bnitLadingBillType,
    }

    public enum BrazilStringIndexersServiceDataInterfaces
    {
        bsisBrazilStringIndexer,
        bsisBrazilStringIndexersParams,
        bsisBrazilStringIndexerParams,
    }

    public enum BrazilStringIndexerTypes
    {
        bsitInvalid,
        bsitBeverageTable,
        bsitNatureOfCalculationBase,
        bsitCreditOrigin,
        bsitBeverageGroup,
        bsitCreditContributionOrigin,
        bsitIPIPeriod,
        bsitSPEDProfile,
        bsitImportationDocumentType,
        bsitReferentialAccountCode,
    }

    public enum BusinessPartnerPropertiesServiceDataInterfaces : int
    {
        bppsBusinessPartnerProperty = 0,
        bppsBusinessPartnerPropertiesParams = 1,
        bppsBusinessPartnerPropertyParams = 2,
    }

    public enum BusinessPartnersServiceDataInterfaces : int
    {
        bpsdiOpenningBalanceAccount = 0,
        bpsdiBPCodes = 1,
    }
}
