// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface PackagesTypes
    {
        int Code { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lCode);
        string Type { get; set; }
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        UserFields UserFields { get; }
        double Length1 { get; set; }
        int Length1Unit { get; set; }
        double Length2 { get; set; }
        int Length2Unit { get; set; }
        double Width1 { get; set; }
        int Width1Unit { get; set; }
        double Width2 { get; set; }
        int Width2Unit { get; set; }
        double Height1 { get; set; }
        int Height1Unit { get; set; }
        double Height2 { get; set; }
        int Height2Unit { get; set; }
        double Volume { get; set; }
        int VolumeUnit { get; set; }
        double Weight1 { get; set; }
        int Weight1Unit { get; set; }
        double Weight2 { get; set; }
        int Weight2Unit { get; set; }
        DataBrowser Browser { get; }
    }

    public partial interface PartnersSetup
    {
        string Name { get; set; }
        int DefaultRelationship { get; set; }
        string RelatedBP { get; set; }
        string Details { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PartnersSetupParams
    {
        int PartnerID { get; set; }
        string Name { get; }
        int DefaultRelationship { get; }
        string RelatedBP { get; }
        string Details { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PartnersSetupsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PartnersSetupParams Item(object vtIndex);
        PartnersSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PartnersSetupsService
    {
        dynamic GetDataInterface(PartnersSetupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PartnersSetupParams Add(PartnersSetup pIPartnersSetup);
        void Update(PartnersSetup pIPartnersSetup);
        void Delete(PartnersSetupParams pIPartnersSetupParams);
        PartnersSetup Get(PartnersSetupParams pIPartnersSetupParams);
        PartnersSetupsParams GetList();
    }

    public partial interface PathAdmin
    {
        string PicturesFolderPath { get; set; }
        string AttachmentsFolderPath { get; set; }
        string ExtensionsFolderPath { get; set; }
        string PrintId { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string WordTemplateFolderPath { get; set; }
    }

    public partial interface PaymentAmountParams
    {
        PaymentInvoiceTypeEnum DocType { get; }
        int DocEntry { get; }
        int InstallmentId { get; }
        double CashDiscountPercentage { get; }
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

    public partial interface PaymentAmountParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PaymentAmountParams Item(object vtIndex);
        PaymentAmountParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PaymentBlock
    {
        int AbsEntry { get; }
        string PaymentBlockCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PaymentBlockParams
    {
        int AbsEntry { get; set; }
        string PaymentBlockCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PaymentBlocksParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PaymentBlockParams Item(object vtIndex);
        PaymentBlockParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PaymentBlocksService
    {
        dynamic GetDataInterface(PaymentBlocksServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PaymentBlockParams AddPaymentBlock(PaymentBlock pIPaymentBlock);
        void UpdatePaymentBlock(PaymentBlock pIPaymentBlock);
        void DeletePaymentBlock(PaymentBlockParams pIPaymentBlockParams);
        PaymentBlock GetPaymentBlock(PaymentBlockParams pIPaymentBlockParams);
        PaymentBlocksParams GetPaymentBlockList();
    }

    public partial interface PaymentBPCode
    {
        string BPCode { get; set; }
        System.DateTime Date { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PaymentCalculationService
    {
        dynamic GetDataInterface(PaymentCalculationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PaymentAmountParamsCollection GetPaymentAmount(PaymentBPCode pIPaymentBPCode, PaymentInvoiceEntries pIPaymentInvoiceEntries);
    }

    public partial interface PaymentInvoiceEntries
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PaymentInvoiceEntry Item(object vtIndex);
        PaymentInvoiceEntry Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PaymentInvoiceEntry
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

    public partial interface PaymentRunExport
    {
        PaymentRunExport_Lines Lines { get; }
        bool GetByKey(int PaymentRunExportCode);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        PaymentRunExportRowTypeEnum RowType { get; }
        DataBrowser Browser { get; }
        DateTime RunDate { get; }
        string VendorNum { get; }
        string CustomerNum { get; }
        string PaymentMethod { get; }
        int DocNum { get; }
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
        double DocAmountLocal { get; }
        string DocCurrnecy { get; }
        double DocAmountForign { get; }
        double DocCashDiscount { get; }
        double DocCashDiscountForign { get; }
        int DocNumOffieldPaid { get; }
        double DocRate { get; }
        int WizCode { get; }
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
        int PaymentOrderNum { get; }
        string FreeText1 { get; }
        string FreeText2 { get; }
        string FreeText3 { get; }
        string UIPCode { get; }
    }

    public partial interface PaymentRunExport_Lines
    {
        int Count { get; }
        int RowNumber { get; }
        void SetCurrentLine(int LineNum);
        DateTime DateOfPaymentRun { get; }
        string PaymentWizardCode { get; }
        string VendorNumber { get; }
        string CustomerNumber { get; }
        string PaymentMeans { get; }
        int PaymentDocNum { get; }
        DateTime FiscalYear { get; }
        string VendorRefNum { get; }
        int DocumentObjectType { get; }
        DateTime DocumentPostingDate { get; }
        DateTime DocumentTaxDate { get; }
        string BPDebitPayableAccount { get; }
        string DocumentCurrency { get; }
        double DocumentRate { get; }
        double DocumentTotal { get; }
        double DocumentTotalFC { get; }
        double DocumentTaxAmount { get; }
        double DocumentTaxAmountFC { get; }
        string DocumentRemarks { get; }
        int DocumentPaymentTerms { get; }
        string PaymentDocReference { get; }
        string DocumentLocalCurrency { get; }
        int PaymentTermsPeriod { get; }
        string DocumentObjectTypeEx { get; }
        int DocumentNumber { get; }
        int PaymentNumber { get; }
        int PaymentOrderNum { get; }
        string FreeText1 { get; }
        string FreeText2 { get; }
        string FreeText3 { get; }
    }

    public partial interface Payments
    {
        UserFields UserFields { get; }
        int Add();
        int Update();
        bool GetByKey(int RctEntry);
        void SaveXML(ref string FileName);
        int Remove();
        int Cancel();
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        int DocNum { get; set; }
        BoRcptTypes DocTypte { get; set; }
        BoYesNoEnum HandWritten { get; set; }
        BoYesNoEnum Printed { get; }
        DateTime DocDate { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string Address { get; set; }
        string CashAccount { get; set; }
        string DocCurrency { get; set; }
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
        double BillOfExchangeAmount { get; set; }
        BoBoeStatus BillofExchangeStatus { get; set; }
        BillOfExchange BillOfExchange { get; }
        double BillOfExchangeAmountFC { get; }
        double BillOfExchangeAmountSC { get; }
        string BillOfExchangeAgent { get; set; }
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
        double BankChargeAmount { get; set; }
        double BankChargeAmountInFC { get; }
        double BankChargeAmountInSC { get; }
        DateTime VatDate { get; set; }
        string TransactionCode { get; set; }
        BoORCTPaymentTypeEnum PaymentType { get; set; }
        double TransferRealAmount { get; set; }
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
        PaymentsAuthorizationStatusEnum AuthorizationStatus { get; }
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
        int SaveDraftToDocument();
        int GetApprovalTemplates();
        int CancelbyCurrentSystemDate();
        int RequestApproveCancellation();
    }

    public partial interface Payments_Accounts
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        string AccountCode { get; set; }
        double SumPaid { get; set; }
        string Decription { get; set; }
        string VatGroup { get; set; }
        string AccountName { get; set; }
        double GrossAmount { get; set; }
        string ProfitCenter { get; set; }
        string ProjectCode { get; set; }
        double VatAmount { get; set; }
        int LocationCode { get; }
        string ProfitCenter2 { get; set; }
        string ProfitCenter3 { get; set; }
        string ProfitCenter4 { get; set; }
        string ProfitCenter5 { get; set; }
        double EqualizationVatAmount { get; }
    }

    public partial interface Payments_ApprovalRequests
    {
        int Count { get; }
        int ApprovalTemplatesID { get; }
        string Remarks { get; set; }
        void SetCurrentLine(int LineNum);
        string ApprovalTemplatesName { get; }
        BoYesNoEnum ActiveForUpdate { get; }
    }

    public partial interface Payments_Checks
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        DateTime DueDate { get; set; }
        int CheckNumber { get; set; }
        string BankCode { get; set; }
        string Branch { get; set; }
        string AccounttNum { get; set; }
        string Details { get; set; }
        BoYesNoEnum Trnsfrable { get; set; }
        double CheckSum { get; set; }
        string CountryCode { get; set; }
        int CheckAbsEntry { get; }
        string CheckAccount { get; set; }
        BoYesNoEnum ManualCheck { get; set; }
        string FiscalID { get; set; }
        string OriginallyIssuedBy { get; set; }
        BoYesNoEnum Endorse { get; set; }
        int EndorsableCheckNo { get; set; }
    }

    public partial interface Payments_CreditCards
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        int CreditCard { get; set; }
        string CreditAcct { get; set; }
        string CreditCardNumber { get; set; }
        DateTime CardValidUntil { get; set; }
        string VoucherNum { get; set; }
        string OwnerIdNum { get; set; }
        string OwnerPhone { get; set; }
        int PaymentMethodCode { get; set; }
        int NumOfPayments { get; set; }
        DateTime FirstPaymentDue { get; set; }
        double FirstPaymentSum { get; set; }
        double AdditionalPaymentSum { get; set; }
        double CreditSum { get; set; }
        string ConfirmationNum { get; set; }
        int NumOfCreditPayments { get; set; }
        BoRcptCredTypes CreditType { get; set; }
        BoYesNoEnum SplitPayments { get; set; }
    }

    public partial interface Payments_Invoices
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        int DocEntry { get; set; }
        double SumApplied { get; set; }
        double AppliedFC { get; set; }
        int DocLine { get; set; }
        BoRcptInvTypes InvoiceType { get; set; }
        double DiscountPercent { get; set; }
        double PaidSum { get; }
        int InstallmentId { get; set; }
        double WitholdingTaxApplied { get; }
        double WitholdingTaxAppliedFC { get; }
        double WitholdingTaxAppliedSC { get; }
        DateTime LinkDate { get; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        double TotalDiscount { get; set; }
        double TotalDiscountFC { get; set; }
        double TotalDiscountSC { get; }
    }

    public partial interface PaymentTermsTypes
    {
        DataBrowser Browser { get; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int GroupNum);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        int UpdateWithBPs();
        int GroupNumber { get; }
        string PaymentTermsGroupName { get; set; }
        BoPayTermDueTypes StartFrom { get; set; }
        int NumberOfAdditionalMonths { get; set; }
        int NumberOfAdditionalDays { get; set; }
        double CreditLimit { get; set; }
        double GeneralDiscount { get; set; }
        double InterestOnArrears { get; set; }
        int PriceListNo { get; set; }
        double LoadLimit { get; set; }
        BoOpenIncPayment OpenReceipt { get; set; }
        string DiscountCode { get; set; }
        string DunningCode { get; set; }
        BoBaselineDate BaselineDate { get; set; }
        int NumberOfInstallments { get; }
        int NumberOfToleranceDays { get; set; }
        UserFields UserFields { get; }
    }

    public partial interface PeriodCategory
    {
        System.DateTime BeginningofFinancialYear { get; set; }
        string DebitorsFollowUpAccount { get; set; }
        string PeriodName { get; set; }
        string AccountforOutgoingChecks { get; set; }
        string AccountforCashReceipt { get; set; }
        string CustomersDeductionatSource { get; set; }
        string CommissionAccountDefault { get; set; }
        string PurchaseTax { get; set; }
        string ForeignAccountsReceivables { get; set; }
        string CreditorsFollowUpAccount { get; set; }
        string OutgoingChecksAccount { get; set; }
        string OutgoingCashAccount { get; set; }
        string AccountforCreditMemoPayme { get; set; }
        string InputTaxAccount { get; set; }
        string TaxDefinition { get; set; }
        string WithholodingTax { get; set; }
        string OpeningBalancesAccount { get; set; }
        string DefaultSaleAccount { get; set; }
        string TaxExemptRevenuesDefault { get; set; }
        string ExpenseAccountDefault { get; set; }
        string RevenuesAccountForeign { get; set; }
        string SalesRevenueEU { get; set; }
        string ExpensesAccountForeign { get; set; }
        string RateDifferencesDefaultAcc { get; set; }
        string DecreaseGLAcc { get; set; }
        string ReconciliationDifference { get; set; }
        string AcountforOpeningWHBalance { get; set; }
        string APCashDiscountAccount { get; set; }
        string APLossCashDiscountAccount { get; set; }
        string APLossRealizedExchangeDif { get; set; }
        string ARCashDiscountAccount { get; set; }
        string ARLossRealizedExchangeDi { get; set; }
        string RoundingAccount { get; set; }
        string APGainRealizedExchngeDif { get; set; }
        string ARGainRealizedExchngeDif { get; set; }
        string IncreaseGLAccount { get; set; }
        string SalesReturns { get; set; }
        string CostOfGoodsSold { get; set; }
        string AllocationAcc { get; set; }
        string VarianceAcc { get; set; }
        string PriceDifferenceAccount { get; set; }
        string CustomerDownPaymentsAccount { get; set; }
        string VendorDownPaymentsAccount { get; set; }
        string BillofExchangeAccountsRece { get; set; }
        string CustBillofExchangeonC { get; set; }
        string CustomerBillofExchangePres { get; set; }
        string CustomerBillofExchngeDisc { get; set; }
        string CustomerUnpaidBoE { get; set; }
        string BoEAccountsPayable { get; set; }
        string BoEAccountsPayable2 { get; set; }
        string CustomerDoubtfulDebtsAcct { get; set; }
        string VendorDoubtfulDebtsAcct { get; set; }
        string PurchaseAccount { get; set; }
        string PurchaseReturnAccount { get; set; }
        string PurchaseOffsetAccount { get; set; }
        string EOYControlAccount { get; set; }
        string ExchangeRateDifferencesAcct { get; set; }
        string GoodsClearingAcc { get; set; }
        string ExpenseClearingAccount { get; set; }
        string ExpenseOffsetAccount { get; set; }
        string CostofSaleRevaluationAcct { get; set; }
        string RepomoAccount { get; set; }
        string WIPMaterialVarianceAccount { get; set; }
        string DownPaymentVATAcctSale { get; set; }
        string DownPaymentVATAcctPurch { get; set; }
        string DownPaymentSClearingAcct { get; set; }
        string DownPaymentPClearingAcct { get; set; }
        string ExpenseVarianceAccount { get; set; }
        string CostofSaleRevOffsetAcct { get; set; }
        string EUExpenseAccount { get; set; }
        string StockAccount { get; set; }
        string InventoryOffsetIncrease { get; set; }
        string InventoryOffsetDecrease { get; set; }
        string VendorAssetsAccount { get; set; }
        string StockRevaluationAccount { get; set; }
        string StockRevaluationOffsetAcct { get; set; }
        string WIPMaterialAccount { get; set; }
        string InvoicePaymentBP { get; set; }
        string GLRevaluationOffsetAccount { get; set; }
        string OverpaymentsAPAccount { get; set; }
        string UnderpaymentsAPAccount { get; set; }
        string OverpaymentsARAccount { get; set; }
        string UnderpaymentsARAccount { get; set; }
        BoSubPeriodTypeEnum SubPeriodType { get; set; }
        int NumberOfPeriods { get; set; }
        string PeriodCategory { get; set; }
        string PurchaseCreditAcc { get; set; }
        string EUPurchaseCreditAcc { get; set; }
        string ForeignPurchaseCreditAcc { get; set; }
        string SalesCreditAcc { get; set; }
        string SalesCreditEUAcc { get; set; }
        string ExemptedCredits { get; set; }
        string SalesCreditForeignAcc { get; set; }
        System.DateTime FromPostingDate { get; set; }
        System.DateTime ToPostingDate { get; set; }
        System.DateTime FromDueDate { get; set; }
        System.DateTime ToDueDate { get; set; }
        System.DateTime FromDocumentDate { get; set; }
        System.DateTime ToDocumentDate { get; set; }
        string OutgoingTaxAccount { get; set; }
        string NegativeInventoryAdjustmentAccount { get; set; }
        int FinancialYear { get; set; }
        string SelfInvoiceRevenueAccount { get; set; }
        string SelfInvoiceExpenseAccount { get; set; }
        string StockInTransitAccount { get; set; }
        string EUAccountsReceivable { get; set; }
        string EUAccountsPayable { get; set; }
        string SalesDownPaymentInterimAccount { get; set; }
        string PurchaseDownPaymentInterimAccount { get; set; }
        string WipOffsetProfitAndLossAccount { get; set; }
        string InventoryOffsetProfitAndLossAccount { get; set; }
        string DunningInterestAccount { get; set; }
        string DunningFeeAccount { get; set; }
        string ARGainRealizedConversionDiff { get; set; }
        string ARLossRealizedConversionDiff { get; set; }
        string APGainRealizedConversionDiff { get; set; }
        string APLossRealizedConversionDiff { get; set; }
        string GLGainRealizedConversionDiff { get; set; }
        string GLLossRealizedConversionDiff { get; set; }
        WIPMappingCollection WIPMappingCollection { get; }
        string ARExRateInterim { get; set; }
        string APExRateInterim { get; set; }
        string ARCashDiscountInterim { get; set; }
        string APCashDiscountInterim { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PeriodCategoryParams
    {
        int AbsoluteEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PeriodCategoryParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PeriodCategoryParams Item(object vtIndex);
        PeriodCategoryParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PickLists
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int AbsoluteEntry { get; }
        string Name { get; set; }
        int OwnerCode { get; set; }
        string OwnerName { get; }
        System.DateTime PickDate { get; set; }
        string Remarks { get; set; }
        BoPickStatus Status { get; }
        string ObjectType { get; }
        PickLists_Lines Lines { get; }
        BoYesNoEnum UseBaseUnits { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        int Close();
        bool GetReleasedAllocation(int lAbsEntry);
        int UpdateReleasedAllocation();
    }

    public partial interface PickLists_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        int AbsoluteEntry { get; }
        int LineNumber { get; }
        int OrderEntry { get; set; }
        int OrderRowID { get; set; }
        double PickedQuantity { get; set; }
        BoPickStatus PickStatus { get; }
        double ReleasedQuantity { get; set; }
        double PreviouslyReleasedQuantity { get; }
        string BaseObjectType { get; set; }
        SerialNumbers SerialNumbers { get; }
        BatchNumbers BatchNumbers { get; }
        DocumentLinesBinAllocations BinAllocations { get; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface PM_ActivitiesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_ActivityData Item(object vtIndex);
        PM_ActivityData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_ActivityData
    {
        int LineId { get; }
        int StageID { get; set; }
        int ActivityID { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_DocAttachement
    {
        int AbsEntry { get; }
        int LineId { get; }
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
        System.DateTime AttachementDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_DocAttachements
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_DocAttachement Item(object vtIndex);
        PM_DocAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_DocumentData
    {
        int LineId { get; }
        int StageID { get; set; }
        PMDocumentTypeEnum DocType { get; set; }
        int DocEntry { get; set; }
        System.DateTime DocDate { get; }
        double Total { get; }
        int LineNumber { get; set; }
        LineStatusTypeEnum Status { get; }
        AmountCatTypeEnum AmountCategory { get; }
        Fields UserFields { get; }
        PMCategorizeTypeEnum Categorize { get; set; }
        PMOperationTypeEnum Operation { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_DocumentsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_DocumentData Item(object vtIndex);
        PM_DocumentData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_OpenIssueData
    {
        int LineId { get; }
        int StageID { get; set; }
        int Area { get; set; }
        int Priority { get; set; }
        string Remarks { get; set; }
        BoYesNoEnum Closed { get; set; }
        int SolutionID { get; set; }
        int Responsible { get; set; }
        int EnteredBy { get; set; }
        System.DateTime EnteredDate { get; set; }
        double Effort { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_OpenIssuesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_OpenIssueData Item(object vtIndex);
        PM_OpenIssueData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_ProjectDocumentData
    {
        int AbsEntry { get; set; }
        int Owner { get; set; }
        string ProjectName { get; set; }
        System.DateTime StartDate { get; set; }
        double FinishedPercent { get; set; }
        int DocNum { get; }
        int Series { get; }
        ProjectTypeEnum ProjectType { get; set; }
        string BusinessPartner { get; set; }
        string BusinessPartnerName { get; set; }
        int ContactPerson { get; set; }
        int Territory { get; set; }
        int SalesEmployee { get; set; }
        BoYesNoEnum AllowSubprojects { get; set; }
        ProjectStatusTypeEnum ProjectStatus { get; set; }
        System.DateTime DueDate { get; set; }
        System.DateTime ClosingDate { get; set; }
        string FinancialProject { get; set; }
        RiskLevelTypeEnum RiskLevel { get; set; }
        int Industry { get; set; }
        string Reason { get; set; }
        int AttachmentEntry { get; set; }
        PM_StagesCollection PM_StagesCollection { get; }
        PM_OpenIssuesCollection PM_OpenIssuesCollection { get; }
        PM_DocumentsCollection PM_DocumentsCollection { get; }
        PM_ActivitiesCollection PM_ActivitiesCollection { get; }
        PM_WorkOrdersCollection PM_WorkOrdersCollection { get; }
        PM_SummaryData PM_SummaryData { get; }
        PM_DocAttachements PM_DocAttachements { get; }
        PM_StageAttachements PM_StageAttachements { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_ProjectDocumentParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_StageAttachement
    {
        int AbsEntry { get; }
        int LineId { get; }
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
        System.DateTime AttachementDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_StageAttachements
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_StageAttachement Item(object vtIndex);
        PM_StageAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_StageData
    {
        int LineId { get; }
        int StageID { get; }
        int StageType { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime CloseDate { get; set; }
        int Task { get; set; }
        string Description { get; set; }
        double ExpectedCosts { get; set; }
        double InvoicedAmountSales { get; set; }
        double OpenAmountSales { get; set; }
        double InvoicedAmountPurchase { get; set; }
        double OpenAmountPurchase { get; set; }
        double PercentualCompletness { get; set; }
        BoYesNoEnum IsFinished { get; set; }
        int StageOwner { get; set; }
        int DependsOnStage1 { get; set; }
        int DependsOnStage2 { get; set; }
        int DependsOnStage3 { get; set; }
        int DependsOnStage4 { get; set; }
        StageDepTypeEnum StageDependency1Type { get; set; }
        StageDepTypeEnum StageDependency2Type { get; set; }
        StageDepTypeEnum StageDependency3Type { get; set; }
        StageDepTypeEnum StageDependency4Type { get; set; }
        int DependsOnStageID1 { get; set; }
        int DependsOnStageID2 { get; set; }
        int DependsOnStageID3 { get; set; }
        int DependsOnStageID4 { get; set; }
        int AttachmentEntry { get; set; }
        string UniqueID { get; set; }
        System.DateTime FinishedDate { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_StagesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_StageData Item(object vtIndex);
        PM_StageData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_SubprojectDocumentData
    {
        int AbsEntry { get; set; }
        int Owner { get; set; }
        string SubprojectName { get; set; }
        System.DateTime StartDate { get; set; }
        double FinishedPercent { get; set; }
        int ParentID { get; set; }
        int ProjectID { get; set; }
        int Order { get; set; }
        int SubprojectType { get; set; }
        double SubprojectContribution { get; set; }
        SubprojectStatusTypeEnum SubprojectStatus { get; set; }
        System.DateTime SubprojectEndDate { get; set; }
        double ActualCost { get; set; }
        double PlannedCost { get; set; }
        int SubprojectDepth { get; }
        System.DateTime DueDate { get; set; }
        PMS_StagesCollection PMS_StagesCollection { get; }
        PMS_OpenIssuesCollection PMS_OpenIssuesCollection { get; }
        PMS_DocumentsCollection PMS_DocumentsCollection { get; }
        PMS_ActivitiesCollection PMS_ActivitiesCollection { get; }
        PMS_WorkOrdersCollection PMS_WorkOrdersCollection { get; }
        PMS_SummaryData PMS_SummaryData { get; }
        PMS_DocAttachements PMS_DocAttachements { get; }
        PMS_StageAttachements PMS_StageAttachements { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_SubprojectDocumentParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_SubprojectDocumentsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_SubprojectDocumentParams Item(object vtIndex);
        PM_SubprojectDocumentParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PM_SubprojectParams
    {
        int AbsEntry { get; set; }
        BoYesNoEnum IsSubproject { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_SummaryData
    {
        int LineId { get; }
        double SubprojectBudget { get; }
        double SumOpenAmountPurchase { get; }
        double SumInvoicedAmountPurchase { get; }
        double TotalAmountPurchase { get; }
        double TotalVariancePurchase { get; }
        double VariancePerceptionPurchase { get; }
        double AccumSubprojectBudget { get; }
        double AccumOpenAmountPurchase { get; }
        double AccumInvoicedAmountPurchase { get; }
        double AccumTotalPurchase { get; }
        double AccumTotalVariancePurchase { get; }
        double AccumVariancePerceptionPurchase { get; }
        double PotentialSubprojectAmount { get; set; }
        double SumOpenAmountSales { get; }
        double SumInvoicedAmountSales { get; }
        double TotalAmountSales { get; }
        double TotalVarianceSales { get; }
        double VariancePerceptionSales { get; }
        double AccumPotentialSubprojectAmount { get; }
        double AccumOpenAmountSales { get; }
        double AccumInvoicedAmountSales { get; }
        double AccumTotalSales { get; }
        double AccumTotalVarianceSales { get; }
        double AccumVariancePerceptionSales { get; }
        double ActualItemComponentCost { get; }
        double ActualResourceComponentCost { get; }
        double ActualAdditionalCost { get; }
        double ActualProductCost { get; }
        double ActualByProductCost { get; }
        double TotalVariance { get; }
        System.DateTime DueDate { get; }
        System.DateTime ActualClosingDate { get; }
        int Overdue { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_TimeSheetData
    {
        int AbsEntry { get; set; }
        int DocNumber { get; }
        TimeSheetTypeEnum TimeSheetType { get; set; }
        int UserID { get; set; }
        string LastName { get; set; }
        string FirstName { get; set; }
        int Department { get; set; }
        System.DateTime DateFrom { get; set; }
        System.DateTime Dateto { get; set; }
        PM_TimeSheetLineDataCollection PM_TimeSheetLineDataCollection { get; }
        string SAPPassport { get; }
        int AttachmentEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_TimeSheetLineData
    {
        int LineId { get; }
        System.DateTime Date { get; set; }
        int ActivityType { get; set; }
        string LaborItem { get; set; }
        System.DateTime StartTime { get; set; }
        System.DateTime EndTime { get; set; }
        int Workorder { get; set; }
        int ServiceCall { get; set; }
        string CostCenter { get; set; }
        string FinancialProject { get; set; }
        int Location { get; set; }
        string GPSData { get; set; }
        int Branch { get; set; }
        System.DateTime Break { get; set; }
        System.DateTime NonBillableTime { get; set; }
        System.DateTime EffectiveTime { get; }
        System.DateTime BillableTime { get; }
        BoYesNoEnum FullDay { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_TimeSheetLineDataCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_TimeSheetLineData Item(object vtIndex);
        PM_TimeSheetLineData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface PM_TimeSheetParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_WorkOrderData
    {
        int LineId { get; }
        int StageID { get; set; }
        int DocNumber { get; set; }
        int DocEntry { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PM_WorkOrdersCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PM_WorkOrderData Item(object vtIndex);
        PM_WorkOrderData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_ActivityCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMC_ActivityData Item(object vtIndex);
        PMC_ActivityData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_ActivityData
    {
        int ActivityID { get; set; }
        string ActivityType { get; set; }
        string LaborItem { get; set; }
        BoYesNoEnum IsChargeable { get; set; }
        BoYesNoEnum IsAbsence { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMC_AreaCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMC_AreaData Item(object vtIndex);
        PMC_AreaData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_AreaData
    {
        int AreaID { get; set; }
        string AreaName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMC_PriorityCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMC_PriorityData Item(object vtIndex);
        PMC_PriorityData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_PriorityData
    {
        int PriorityID { get; set; }
        string PriorityName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMC_StageTypeCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMC_StageTypeData Item(object vtIndex);
        PMC_StageTypeData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_StageTypeData
    {
        int StageID { get; set; }
        string StageName { get; set; }
        string StageDescription { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMC_SubprojectTypeData
    {
        int SubprojectTypeID { get; set; }
        string SubprojectTypeName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMC_SubprojectTypesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMC_SubprojectTypeData Item(object vtIndex);
        PMC_SubprojectTypeData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_TaskCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMC_TaskData Item(object vtIndex);
        PMC_TaskData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMC_TaskData
    {
        int TaskID { get; set; }
        string TaskName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_ActivitiesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_ActivityData Item(object vtIndex);
        PMS_ActivityData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMS_ActivityData
    {
        int LineId { get; }
        int StageID { get; set; }
        int ActivityID { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_DocAttachement
    {
        int AbsEntry { get; }
        int LineId { get; }
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
        System.DateTime AttachementDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_DocAttachements
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_DocAttachement Item(object vtIndex);
        PMS_DocAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMS_DocumentData
    {
        int LineId { get; }
        int StageID { get; set; }
        PMDocumentTypeEnum DocType { get; set; }
        int DocEntry { get; set; }
        System.DateTime DocDate { get; }
        double Total { get; }
        int LineNumber { get; set; }
        LineStatusTypeEnum Status { get; }
        AmountCatTypeEnum AmountCategory { get; }
        Fields UserFields { get; }
        PMCategorizeTypeEnum Categorize { get; set; }
        PMOperationTypeEnum Operation { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_DocumentsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_DocumentData Item(object vtIndex);
        PMS_DocumentData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMS_OpenIssueData
    {
        int LineId { get; }
        int StageID { get; set; }
        int Area { get; set; }
        int Priority { get; set; }
        string Remarks { get; set; }
        BoYesNoEnum Closed { get; set; }
        int SolutionID { get; set; }
        int Responsible { get; set; }
        int EnteredBy { get; set; }
        System.DateTime EnteredDate { get; set; }
        double Effort { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_OpenIssuesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_OpenIssueData Item(object vtIndex);
        PMS_OpenIssueData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMS_StageAttachement
    {
        int AbsEntry { get; }
        int LineId { get; }
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
        System.DateTime AttachementDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_StageAttachements
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_StageAttachement Item(object vtIndex);
        PMS_StageAttachement Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMS_StageData
    {
        int LineId { get; }
        int StageID { get; }
        int StageType { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime CloseDate { get; set; }
        int Task { get; set; }
        string Description { get; set; }
        double ExpectedCosts { get; set; }
        double InvoicedAmountSales { get; set; }
        double OpenAmountSales { get; set; }
        double InvoicedAmountPurchase { get; set; }
        double OpenAmountPurchase { get; set; }
        double PercentualCompletness { get; set; }
        BoYesNoEnum IsFinished { get; set; }
        int StageOwner { get; set; }
        int DependsOnStage1 { get; set; }
        int DependsOnStage2 { get; set; }
        int DependsOnStage3 { get; set; }
        int DependsOnStage4 { get; set; }
        StageDepTypeEnum StageDependency1Type { get; set; }
        StageDepTypeEnum StageDependency2Type { get; set; }
        StageDepTypeEnum StageDependency3Type { get; set; }
        StageDepTypeEnum StageDependency4Type { get; set; }
        int DependsOnStageID1 { get; set; }
        int DependsOnStageID2 { get; set; }
        int DependsOnStageID3 { get; set; }
        int DependsOnStageID4 { get; set; }
        int AttachmentEntry { get; set; }
        string UniqueID { get; set; }
        System.DateTime FinishedDate { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_StagesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_StageData Item(object vtIndex);
        PMS_StageData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PMS_SummaryData
    {
        int LineId { get; }
        double SubprojectBudget { get; }
        double SumOpenAmountPurchase { get; }
        double SumInvoicedAmountPurchase { get; }
        double TotalAmountPurchase { get; }
        double TotalVariancePurchase { get; }
        double VariancePerceptionPurchase { get; }
        double AccumSubprojectBudget { get; }
        double AccumOpenAmountPurchase { get; }
        double AccumInvoicedAmountPurchase { get; }
        double AccumTotalPurchase { get; }
        double AccumTotalVariancePurchase { get; }
        double AccumVariancePerceptionPurchase { get; }
        double PotentialSubprojectAmount { get; set; }
        double SumOpenAmountSales { get; }
        double SumInvoicedAmountSales { get; }
        double TotalAmountSales { get; }
        double TotalVarianceSales { get; }
        double VariancePerceptionSales { get; }
        double AccumPotentialSubprojectAmount { get; }
        double AccumOpenAmountSales { get; }
        double AccumInvoicedAmountSales { get; }
        double AccumTotalSales { get; }
        double AccumTotalVarianceSales { get; }
        double AccumVariancePerceptionSales { get; }
        double ActualItemComponentCost { get; }
        double ActualResourceComponentCost { get; }
        double ActualAdditionalCost { get; }
        double ActualProductCost { get; }
        double ActualByProductCost { get; }
        double TotalVariance { get; }
        System.DateTime DueDate { get; }
        System.DateTime ActualClosingDate { get; }
        int Overdue { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_WorkOrderData
    {
        int LineId { get; }
        int StageID { get; set; }
        int DocNumber { get; set; }
        int DocEntry { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PMS_WorkOrdersCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        PMS_WorkOrderData Item(object vtIndex);
        PMS_WorkOrderData Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface POSDailySummary
    {
        int AbsEntry { get; }
        System.DateTime Date { get; set; }
        string EquipmentNo { get; set; }
        int CounterPosition { get; set; }
        int ResetCounterPosition { get; set; }
        int OperationCounter { get; set; }
        double Total { get; set; }
        double GrossSales { get; set; }
        double PISTotal { get; set; }
        double COFINSTotal { get; set; }
        POSTotalizerCollection POSTotalizerCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface POSDailySummaryParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface POSDailySummaryService
    {
        dynamic GetDataInterface(POSDailySummaryServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        POSDailySummary Get(POSDailySummaryParams pIPOSDailySummaryParams);
        POSDailySummaryParams Add(POSDailySummary pIPOSDailySummary);
        void Update(POSDailySummary pIPOSDailySummary);
        void Delete(POSDailySummaryParams pIPOSDailySummaryParams);
    }

    public partial interface POSTotalizer
    {
        int LineNum { get; }
        string Code { get; set; }
        int Number { get; set; }
        double Total { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface POSTotalizerCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        POSTotalizer Item(object vtIndex);
        POSTotalizer Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface PredefinedText
    {
        int Numerator { get; }
        string TextCode { get; set; }
        string Text { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PredefinedTextParams
    {
        int Numerator { get; set; }
        string TextCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface PredefinedTextsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        PredefinedTextParams Item(object vtIndex);
        PredefinedTextParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface PredefinedTextsService
    {
        dynamic GetDataInterface(PredefinedTextsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PredefinedTextParams AddPredefinedText(PredefinedText pIPredefinedText);
        void UpdatePredefinedText(PredefinedText pIPredefinedText);
        void DeletePredefinedText(PredefinedTextParams pIPredefinedTextParams);
        PredefinedText GetPredefinedText(PredefinedTextParams pIPredefinedTextParams);
        PredefinedTextsParams GetPredefinedTextList();
    }

    public partial interface PriceLists
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        BoRoundingMethod RoundingMethod { get; set; }
        BoPriceListGroupNum GroupNum { get; set; }
        int BasePriceList { get; set; }
        double Factor { get; set; }
        int PriceListNo { get; }
        string PriceListName { get; set; }
        BoYesNoEnum IsGrossPrice { get; set; }
        BoYesNoEnum Active { get; set; }
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        string DefaultPrimeCurrency { get; set; }
        string DefaultAdditionalCurrency1 { get; set; }
        string DefaultAdditionalCurrency2 { get; set; }
        BoRoundingRule RoundingRule { get; set; }
        double FixedAmount { get; set; }
        string RoundingFormatIntegerPart { get; set; }
        string RoundingFormatDecimalPart { get; set; }
        bool GetByKey(string QueueID);
        void SaveXML(ref string FileName);
        int Update();
        int Add();
        string GetAsXML();
        void SaveToFile(string FileName);
        int Remove();
    }

    public partial interface IProductionOrders
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int AbsoluteEntry { get; }
        int DocumentNumber { get; }
        int Series { get; set; }
        string ItemNo { get; set; }
        BoProductionOrderStatusEnum ProductionOrderStatus { get; set; }
        BoProductionOrderTypeEnum ProductionOrderType { get; set; }
        double PlannedQuantity { get; set; }
        double CompletedQuantity { get; }
        double RejectedQuantity { get; }
        System.DateTime PostingDate { get; set; }
        System.DateTime DueDate { get; set; }
        int ProductionOrderOriginEntry { get; set; }
        int ProductionOrderOriginNumber { get; }
        BoProductionOrderOriginEnum ProductionOrderOrigin { get; set; }
        int UserSignature { get; }
        string Remarks { get; set; }
        System.DateTime ClosingDate { get; set; }
        System.DateTime ReleaseDate { get; }
        string CustomerCode { get; set; }
        string Warehouse { get; set; }
        string InventoryUOM { get; }
        string JournalRemarks { get; set; }
        int TransactionNumber { get; }
        System.DateTime CreationDate { get; }
        ProductionOrders_Lines Lines { get; }
        BoYesNoEnum Printed { get; }
        string DistributionRule { get; set; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        ProductionOrders_SalesOrderLines SalesOrderLines { get; }
        int UoMEntry { get; }
        System.DateTime StartDate { get; set; }
        string ProductDescription { get; set; }
        ProductionOrders_Stages Stages { get; }
        int Priority { get; set; }
        ResourceAllocationEnum RoutingDateCalculation { get; set; }
        BoUpdateAllocationEnum UpdateAllocation { get; set; }
        string SAPPassport { get; }
        int AttachmentEntry { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        int Cancel();
    }

    public partial interface ProductionOrders_DocumentReferences
    {
        int Count { get; }
        int DocEntry { get; }
        int LineNumber { get; }
        int ReferencedDocEntry { get; set; }
        int ReferencedDocNumber { get; }
        string ExternalReferencedDocNumber { get; set; }
        ReferencedObjectTypeEnum ReferencedObjectType { get; set; }
        DateTime IssueDate { get; set; }
        string Remark { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface IProductionOrders_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        int DocumentAbsoluteEntry { get; }
        int LineNumber { get; }
        string ItemNo { get; set; }
        double BaseQuantity { get; set; }
        double PlannedQuantity { get; set; }
        double IssuedQuantity { get; }
        BoIssueMethod ProductionOrderIssueType { get; set; }
        string Warehouse { get; set; }
        int VisualOrder { get; }
        string DistributionRule { get; set; }
        int LocationCode { get; set; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        int UoMEntry { get; }
        string UoMCode { get; }
        string WipAccount { get; set; }
        ProductionItemType ItemType { get; set; }
        string LineText { get; set; }
        double AdditionalQuantity { get; set; }
        SerialNumbers SerialNumbers { get; }
        BatchNumbers BatchNumbers { get; }
        System.DateTime StartDate { get; set; }
        System.DateTime EndDate { get; set; }
        ResourceAllocationEnum ResourceAllocation { get; set; }
        int StageID { get; set; }
        double RequiredDays { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface ProductionOrders_SalesOrderLines
    {
        int Count { get; }
        int DocEntry { get; }
        int BaseNumber { get; }
        int BaseAbsEntry { get; }
        int BaseLine { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface ProductionOrders_Stages
    {
        int Count { get; }
        int DocEntry { get; }
        int StageID { get; }
        int SequenceNumber { get; set; }
        int StageEntry { get; set; }
        string Name { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime EndDate { get; set; }
        double RequiredDays { get; }
        double WaitingDays { get; set; }
        double CalculationProportion { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface IProductTrees
    {
        ProductTrees_Lines Items { get; }
        string TreeCode { get; set; }
        BoItemTreeTypes TreeType { get; set; }
        double Quantity { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string DistributionRule { get; set; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        int PriceList { get; set; }
        string Warehouse { get; set; }
        BoYesNoEnum HideBOMComponentsInPrintout { get; set; }
        double PlanAvgProdSize { get; set; }
        string ProductDescription { get; set; }
        ProductTrees_Stages Stages { get; }
        int Add();
        int Update();
        bool GetByKey(string Key);
        void SaveXML(ref string FileName);
        int Remove();
        int Cancel();
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        int UpdateFromXML(string FileName);
    }

    public partial interface IProductTrees_Lines
    {
        string ItemCode { get; set; }
        double Quantity { get; set; }
        string Warehouse { get; set; }
        double Price { get; set; }
        string Currency { get; set; }
        int Count { get; }
        UserFields UserFields { get; }
        BoIssueMethod IssueMethod { get; set; }
        string InventoryUOM { get; }
        string Comment { get; set; }
        string ParentItem { get; set; }
        int PriceList { get; set; }
        string DistributionRule { get; set; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        string WipAccount { get; set; }
        ProductionItemType ItemType { get; set; }
        string LineText { get; set; }
        double AdditionalQuantity { get; set; }
        int StageID { get; set; }
        int ChildNum { get; }
        int VisualOrder { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface ProductTrees_Stages
    {
        int Count { get; }
        string Father { get; }
        int StageID { get; }
        int SequenceNumber { get; set; }
        int StageEntry { get; set; }
        string Name { get; set; }
        double WaitingDays { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface ProfitCenter
    {
        string CenterCode { get; set; }
        string CenterName { get; set; }
        string GroupCode { get; set; }
        int InWhichDimension { get; set; }
        Fields UserFields { get; }
        string CostCenterType { get; set; }
        System.DateTime Effectivefrom { get; set; }
        System.DateTime EffectiveTo { get; set; }
        BoYesNoEnum Active { get; set; }
        int CenterOwner { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ProfitCenterParams
    {
        string CenterCode { get; set; }
        string CenterName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ProfitCentersParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ProfitCenterParams Item(object vtIndex);
        ProfitCenterParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ProfitCentersService
    {
        dynamic GetDataInterface(ProfitCentersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ProfitCenterParams AddProfitCenter(ProfitCenter pIProfitCenter);
        void UpdateProfitCenter(ProfitCenter pIProfitCenter);
        void DeleteProfitCenter(ProfitCenterParams pIProfitCenterParams);
        ProfitCenter GetProfitCenter(ProfitCenterParams pIProfitCenterParams);
        ProfitCentersParams GetProfitCenterList();
    }

    public partial interface Project
    {
        Fields UserFields { get; }
        string Code { get; set; }
        string Name { get; set; }
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        BoYesNoEnum Active { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ProjectManagementConfigurationService
    {
        dynamic GetDataInterface(ProjectManagementConfigurationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PMC_SubprojectTypesCollection GetSubprojectTypes();
        void AddSubprojectTypes(PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection);
        void UpdateSubprojectTypes(PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection);
        void DeleteSubprojectTypes(PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection);
        PMC_StageTypeCollection GetStageTypes();
        void AddStageTypes(PMC_StageTypeCollection pIPMC_StageTypeCollection);
        void UpdateStageTypes(PMC_StageTypeCollection pIPMC_StageTypeCollection);
        void DeleteStageTypes(PMC_StageTypeCollection pIPMC_StageTypeCollection);
        PMC_AreaCollection GetAreas();
        void AddAreas(PMC_AreaCollection pIPMC_AreaCollection);
        void UpdateAreas(PMC_AreaCollection pIPMC_AreaCollection);
        void DeleteAreas(PMC_AreaCollection pIPMC_AreaCollection);
        PMC_PriorityCollection GetPriorities();
        void AddPriorities(PMC_PriorityCollection pIPMC_PriorityCollection);
        void UpdatePriorities(PMC_PriorityCollection pIPMC_PriorityCollection);
        void DeletePriorities(PMC_PriorityCollection pIPMC_PriorityCollection);
        PMC_ActivityCollection GetActivities();
        void AddActivities(PMC_ActivityCollection pIPMC_ActivityCollection);
        void UpdateActivities(PMC_ActivityCollection pIPMC_ActivityCollection);
        void DeleteActivities(PMC_ActivityCollection pIPMC_ActivityCollection);
        PMC_TaskCollection GetTasks();
        void AddTasks(PMC_TaskCollection pIPMC_TaskCollection);
        void UpdateTasks(PMC_TaskCollection pIPMC_TaskCollection);
        void DeleteTasks(PMC_TaskCollection pIPMC_TaskCollection);
    }

    public partial interface ProjectManagementService
    {
        dynamic GetDataInterface(ProjectManagementServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PM_ProjectDocumentData GetProject(PM_ProjectDocumentParams pIPM_ProjectDocumentParams);
        PM_ProjectDocumentParams AddProject(PM_ProjectDocumentData pIPM_ProjectDocumentData);
        void UpdateProject(PM_ProjectDocumentData pIPM_ProjectDocumentData);
        void CancelProject(PM_ProjectDocumentParams pIPM_ProjectDocumentParams);
        PM_SubprojectDocumentsCollection GetSubprojectsList(PM_SubprojectParams pIPM_SubprojectParams);
        PM_SubprojectDocumentData GetSubproject(PM_SubprojectDocumentParams pIPM_SubprojectDocumentParams);
        PM_SubprojectDocumentParams AddSubproject(PM_SubprojectDocumentData pIPM_SubprojectDocumentData);
        void UpdateSubproject(PM_SubprojectDocumentData pIPM_SubprojectDocumentData);
        void DeleteSubproject(PM_SubprojectDocumentParams pIPM_SubprojectDocumentParams);
    }

    public partial interface ProjectManagementTimeSheetService
    {
        dynamic GetDataInterface(ProjectManagementTimeSheetServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        PM_TimeSheetData GetTimeSheet(PM_TimeSheetParams pIPM_TimeSheetParams);
        PM_TimeSheetParams AddTimeSheet(PM_TimeSheetData pIPM_TimeSheetData);
        void UpdateTimeSheet(PM_TimeSheetData pIPM_TimeSheetData);
        void DeleteTimeSheet(PM_TimeSheetParams pIPM_TimeSheetParams);
    }

    public partial interface ProjectParams
    {
        string Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ProjectsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ProjectParams Item(object vtIndex);
        ProjectParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ProjectsService
    {
        dynamic GetDataInterface(ProjectsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ProjectParams AddProject(Project pIProject);
        void UpdateProject(Project pIProject);
        void DeleteProject(ProjectParams pIProjectParams);
        ProjectsParams GetProjectList();
        Project GetProject(ProjectParams pIProjectParams);
    }

    public enum PartnersSetupsServiceDataInterfaces
    {
        pssPartnersSetup = 0,
        pssPartnersSetupsParams = 1,
        pssPartnersSetupParams = 2,
    }

    public enum PaymentBlocksServiceDataInterfaces
    {
        pbsPaymentBlock = 0,
        pbsPaymentBlocksParams = 1,
        pbsPaymentBlockParams = 2,
    }

    public enum PaymentCalculationServiceDataInterfaces
    {
        pcsdiPaymentBPCode = 0,
        pcsdiPaymentInvoiceEntry = 1,
        pcsdiPaymentInvoiceEntries = 2,
        pcsdiPaymentAmountParams = 3,
        pcsdiPaymentAmountParamsCollection = 4,
    }

    public enum PaymentInvoiceTypeEnum
    {
        itARInvoice = 0,
        itARDownPaymentInvoice = 1,
    }

    public enum PaymentMeansTypeEnum
    {
        pmtNotAssigned = 0,
        pmtChecks = 1,
        pmtBankTransfer = 2,
        pmtCash = 3,
        pmtCreditCard = 4,
    }

    public enum PaymentRunExportRowTypeEnum
    {
        prtGeneral = 0,
        prtPayOnAccount = 1,
        prtPayToAccount = 2,
    }

    public enum PaymentsAuthorizationStatusEnum
    {
        pasWithout = 0,
        pasPending = 1,
        pasApproved = 2,
        pasRejected = 3,
        pasGenerated = 4,
        pasGeneratedbyAuthorizer = 5,
        pasCancelled = 6,
    }

    public enum PeriodStatusEnum
    {
        ltUnlocked,
        ltUnlockedExceptSales,
        ltPeriodClosing,
        ltLocked,
    }

    public enum PMCategorizeTypeEnum : int
    {
        pm_cat_Ignore = 0,
        pm_cat_OpenAmountAP = 1,
        pm_cat_OpenAmountAR = 2,
        pm_cat_InvoicedAP = 3,
        pm_cat_InvoicedAR = 4,
    }

    public enum PMDocumentTypeEnum : int
    {
        pmdt_ARInvoice = 13,
        pmdt_ARCreditMemo = 14,
        pmdt_Delivery = 15,
        pmdt_Return = 16,
        pmdt_SalesOrder = 17,
        pmdt_APInvoice = 18,
        pmdt_APCreditMemo = 19,
        pmdt_GoodsReceiptPO = 20,
        pmdt_GoodsReturn = 21,
        pmdt_PurchaseOrder = 22,
        pmdt_SalesQuotation = 23,
        pmdt_ManualJournalEntry = 30,
        pmdt_GoodsReceipt = 59,
        pmdt_GoodsIssue = 60,
        pmdt_APCorrectionInvoice = 163,
        pmdt_APCorrectionInvoiceReversal = 164,
        pmdt_ARCorrectionInvoice = 165,
        pmdt_ARCorrectionInvoiceReversal = 166,
        pmdt_ServiceCall = 191,
        pmdt_ARDownPaymentInvoice = 203,
        pmdt_APDownPaymentInvoice = 204,
        pmdt_ARReserveInvoice = 13002,
        pmdt_APReserveInvoice = 18002,
        pmdt_ARDownPaymentRequest = 203002,
        pmdt_APDownPaymentRequest = 204002,
        pmdt_PurchaseQuotation = 540000006,
    }

    public enum PMOperationTypeEnum : int
    {
        pm_op_Ignore = 0,
        pm_op_Add = 1,
        pm_op_Subtract = 2,
    }

    public enum POSDailySummaryServiceDataInterfaces
    {
        posdssPOSDailySummary = 0,
        posdssPOSDailySummaryParams = 1,
    }

    public enum PostingMethodEnum
    {
        pmGLAccountBankAccount,
        pmBussinessPartnerBankAccount,
        pmInterimAccountBankAccount,
        pmExternalReconciliation,
        pmIgnore,
    }

    public enum PostingOfDepreciationEnum
    {
        podDirectPosting,
        podIndirectPosting,
    }

    public enum PredefinedTextsServiceDataInterfaces
    {
        ptsPredefinedText,
        ptsPredefinedTextsParams,
        ptsPredefinedTextParams,
    }

    public enum PriceModeDocumentEnum
    {
        pmdNet,
        pmdGross,
        pmdNetAndGross,
    }

    public enum PriceModeEnum
    {
        pmNet,
        pmGross,
    }

    public enum PriceProceedMethodEnum
    {
        ppmRemove,
        ppmUpdate,
        ppmKeepCorresponding,
        ppmKeepAll,
    }

    public enum PrintOnEnum
    {
        poBlankPaper,
        poOverflowCheckStock,
        poOverflowBlankPaper,
        poDefault,
    }

    public enum PrintStatusEnum
    {
        psNo,
        psYes,
        psAmended,
    }

    public enum ProductionItemType
    {
        pit_Item,
        pit_Resource,
        pit_Text,
    }

    public enum ProfitCentersServiceDataInterfaces
    {
        pcsProfitCenter,
        pcsProfitCentersParams,
        pcsProfitCenterParams,
    }

    public enum ProjectManagementConfigurationServiceDataInterfaces
    {
        pmcsPMC_SubprojectTypesCollection,
        pmcsPMC_SubprojectTypeData,
        pmcsPMC_StageTypeCollection,
        pmcsPMC_StageTypeData,
        pmcsPMC_AreaCollection,
        pmcsPMC_AreaData,
        pmcsPMC_PriorityCollection,
        pmcsPMC_PriorityData,
        pmcsPMC_ActivityCollection,
        pmcsPMC_ActivityData,
        pmcsPMC_TaskCollection,
        pmcsPMC_TaskData,
    }

    public enum ProjectManagementServiceDataInterfaces : int
    {
        pmsPM_ProjectDocumentData = 0,
        pmsPM_StagesCollection = 1,
        pmsPM_StageData = 2,
        pmsPM_OpenIssuesCollection = 3,
        pmsPM_OpenIssueData = 4,
        pmsPM_DocumentsCollection = 5,
        pmsPM_DocumentData = 6,
        pmsPM_ActivitiesCollection = 7,
        pmsPM_ActivityData = 8,
        pmsPM_WorkOrdersCollection = 9,
        pmsPM_WorkOrderData = 10,
        pmsPM_SummaryData = 11,
        pmsPM_DocAttachements = 12,
        pmsPM_DocAttachement = 13,
        pmsPM_StageAttachements = 14,
        pmsPM_StageAttachement = 15,
        pmsPM_SubprojectDocumentData = 16,
        pmsPMS_StagesCollection = 17,
        pmsPMS_StageData = 18,
        pmsPMS_OpenIssuesCollection = 19,
        pmsPMS_OpenIssueData = 20,
        pmsPMS_DocumentsCollection = 21,
        pmsPMS_DocumentData = 22,
        pmsPMS_ActivitiesCollection = 23,
        pmsPMS_ActivityData = 24,
        pmsPMS_WorkOrdersCollection = 25,
        pmsPMS_WorkOrderData = 26,
        pmsPMS_SummaryData = 27,
        pmsPMS_DocAttachements = 28,
        pmsPMS_DocAttachement = 29,
        pmsPMS_StageAttachements = 30,
        pmsPMS_StageAttachement = 31,
        pmsPM_ProjectDocumentParams = 32,
        pmsPM_SubprojectDocumentsCollection = 33,
        pmsPM_SubprojectDocumentParams = 34,
        pmsPM_SubprojectParams = 35,
    }

    public enum ProjectManagementTimeSheetServiceDataInterfaces : int
    {
        pmtssPM_TimeSheetData = 0,
        pmtssPM_TimeSheetLineDataCollection = 1,
        pmtssPM_TimeSheetLineData = 2,
        pmtssPM_TimeSheetParams = 3,
    }

    public enum ProjectsServiceDataInterfaces : int
    {
        psProject = 0,
        psProjectsParams = 1,
        psProjectParams = 2,
    }

    public enum ProjectStatusTypeEnum : int
    {
        pst_Started = 0,
        pst_Paused = 1,
        pst_Stopped = 2,
        pst_Finished = 3,
        pst_Canceled = 4,
    }

    public enum ProjectTypeEnum : int
    {
        pt_External = 0,
        pt_Internal = 1,
    }
}
