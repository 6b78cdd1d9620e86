// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface CallArgument
    {
        string Name { get; set; }
        string Value { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CallArguments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CallArgument Item(object vtIndex);
        CallArgument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CallMessage
    {
        int ID { get; }
        CallMessageTypeEnum Type { get; set; }
        string ErrorCode { get; set; }
        string MessageBody { get; set; }
        CallMessageStatusEnum Status { get; }
        System.DateTime CreationDate { get; set; }
        int CreationTime { get; set; }
        CallMessageArguments CallMessageArguments { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CallMessageArgument
    {
        string Name { get; set; }
        string Value { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CallMessageArguments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CallMessageArgument Item(object vtIndex);
        CallMessageArgument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CallMessages
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CallMessage Item(object vtIndex);
        CallMessage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface Campaign
    {
        int CampaignNumber { get; }
        string CampaignName { get; set; }
        CampaignTypeEnum CampaignType { get; set; }
        string TargetGroup { get; set; }
        int Owner { get; set; }
        CampaignStatusEnum Status { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime FinishDate { get; set; }
        string Remarks { get; set; }
        BoYesNoEnum GeneratedByWizard { get; set; }
        int AttachementsEntry { get; set; }
        CampaignBusinessPartners CampaignBusinessPartners { get; }
        CampaignItems CampaignItems { get; }
        CampaignPartners CampaignPartners { get; }
        Fields UserFields { get; }
        TargetGroupTypeEnum TargetGroupType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignBusinessPartner
    {
        int CampaignNumber { get; }
        int CampaignLineNumber { get; }
        string BPCode { get; set; }
        string BPName { get; set; }
        string BPGroupName { get; }
        string BPIndustryName { get; }
        string BPStatus { get; }
        string ContactCode { get; set; }
        string ContactTitle { get; set; }
        string ContactPosition { get; set; }
        string ContactEmail { get; set; }
        string ContactTelephone { get; set; }
        string ContactMobile { get; set; }
        string ContactFax { get; set; }
        string ContactAddress { get; set; }
        BoYesNoEnum Response { get; set; }
        int RelatedSalesOpportunity { get; set; }
        string Street { get; set; }
        string Block { get; set; }
        string City { get; set; }
        string ZipCode { get; set; }
        string County { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string Building { get; set; }
        LinkedDocTypeEnum DocType { get; set; }
        BoYesNoEnum IsShowLinkedDoc { get; set; }
        int DocNumber { get; }
        int DocEntry { get; set; }
        Fields UserFields { get; }
        string FirstName { get; set; }
        string MiddleName { get; set; }
        string LastName { get; set; }
        string AddressID { get; set; }
        string AddressType { get; set; }
        string AddressName2 { get; set; }
        string AddressName3 { get; set; }
        string FederalTaxID { get; set; }
        string StreetNo { get; set; }
        BoYesNoEnum CreateActivity { get; set; }
        CampaignAssignToEnum AssignTo { get; set; }
        int AssignName { get; set; }
        string ResponseType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignBusinessPartners
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CampaignBusinessPartner Item(object vtIndex);
        CampaignBusinessPartner Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface CampaignItem
    {
        int CampaignNumber { get; }
        int CampaignLineNumber { get; }
        string ItemCode { get; set; }
        string ItemName { get; set; }
        CampaignItemTypeEnum ItemType { get; }
        string ItemGroup { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignItems
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CampaignItem Item(object vtIndex);
        CampaignItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface CampaignParams
    {
        int CampaignNumber { get; set; }
        string CampaignName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignPartner
    {
        int CampaignNumber { get; }
        int CampaignLineNumber { get; }
        int PartnerID { get; set; }
        int RelationshipCode { get; set; }
        string RelatedBP { get; set; }
        string Details { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignPartners
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CampaignPartner Item(object vtIndex);
        CampaignPartner Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface CampaignResponseType
    {
        string ResponseTypeDescription { get; set; }
        string ResponseType { get; set; }
        BoYesNoEnum IsActive { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignResponseTypeParams
    {
        string ResponseType { get; set; }
        string ResponseTypeDescription { get; }
        BoYesNoEnum IsActive { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CampaignResponseTypeParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CampaignResponseTypeParams Item(object vtIndex);
        CampaignResponseTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CampaignResponseTypeService
    {
        dynamic GetDataInterface(CampaignResponseTypeServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CampaignResponseType GetResponseType(CampaignResponseTypeParams pICampaignResponseTypeParams);
        CampaignResponseTypeParams AddResponseType(CampaignResponseType pICampaignResponseType);
        void UpdateResponseType(CampaignResponseType pICampaignResponseType);
        void DeleteResponseType(CampaignResponseTypeParams pICampaignResponseTypeParams);
        CampaignResponseTypeParamsCollection GetResponseTypeList();
    }

    public partial interface CampaignsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CampaignParams Item(object vtIndex);
        CampaignParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CampaignsService
    {
        dynamic GetDataInterface(CampaignsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CampaignParams Add(Campaign pICampaign);
        void Update(Campaign pICampaign);
        void Delete(CampaignParams pICampaignParams);
        Campaign Get(CampaignParams pICampaignParams);
        CampaignsParams GetList();
        void Cancel(CampaignParams pICampaignParams);
    }

    public partial interface CancelCheckRowParams
    {
        int DepositID { get; set; }
        int CheckID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CashDiscount
    {
        string Code { get; set; }
        string Name { get; set; }
        BoYesNoEnum ByDate { get; set; }
        BoYesNoEnum Freight { get; set; }
        BoYesNoEnum Tax { get; set; }
        DiscountLines DiscountLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CashDiscountParams
    {
        string Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CashDiscountsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CashDiscountParams Item(object vtIndex);
        CashDiscountParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CashDiscountsService
    {
        dynamic GetDataInterface(CashDiscountsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CashDiscountParams AddCashDiscount(CashDiscount pICashDiscount);
        void UpdateCashDiscount(CashDiscount pICashDiscount);
        void DeleteCashDiscount(CashDiscountParams pICashDiscountParams);
        CashDiscount GetCashDiscount(CashDiscountParams pICashDiscountParams);
        CashDiscountsParams GetCashDiscountList();
    }

    public partial interface CashFlowAssignments
    {
        int Count { get; }
        int CashFlowAssignmentsID { get; }
        int CashFlowLineItemID { get; set; }
        PaymentMeansTypeEnum PaymentMeans { get; set; }
        string CheckNumber { get; set; }
        double AmountLC { get; set; }
        double AmountFC { get; set; }
        int JDTLineId { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface CashFlowLineItem
    {
        int LineItemID { get; }
        string LineItemName { get; }
        BoYesNoEnum ActiveLineItem { get; }
        int ParentArticle { get; }
        int Level { get; }
        int Drawer { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CashFlowLineItemParams
    {
        int LineItemID { get; set; }
        string LineItemName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CashFlowLineItemsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CashFlowLineItemParams Item(object vtIndex);
        CashFlowLineItemParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CashFlowLineItemsService
    {
        dynamic GetDataInterface(CashFlowLineItemsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CashFlowLineItem GetCashFlowLineItem(CashFlowLineItemParams pICashFlowLineItemParams);
        CashFlowLineItemsParams GetCashFlowLineItemList();
    }

    public partial interface CategoryGroup
    {
        int AuthGroupId { get; set; }
        int CategoryId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CategoryGroupCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CategoryGroup Item(object vtIndex);
        CategoryGroup Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface CCDNumber
    {
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        string CCDNumber { get; set; }
        double Quantity { get; set; }
        string CountryOfOrigin { get; set; }
        int SubLineNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CCDNumbers
    {
        int Count { get; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        string CCDNumber { get; set; }
        double Quantity { get; set; }
        string CountryOfOrigin { get; set; }
        int SubLineNumber { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface CertificateSeries
    {
        int AbsEntry { get; }
        string Code { get; set; }
        int Section { get; set; }
        int Location { get; set; }
        int DefaultSeries { get; set; }
        SeriesLines SeriesLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CertificateSeriesParams
    {
        int AbsEntry { get; set; }
        string Code { get; }
        int Section { get; }
        int Location { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CertificateSeriesParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CertificateSeriesParams Item(object vtIndex);
        CertificateSeriesParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CertificateSeriesService
    {
        dynamic GetDataInterface(CertificateSeriesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CertificateSeriesParams AddCertificateSeries(CertificateSeries pICertificateSeries);
        void UpdateCertificateSeries(CertificateSeries pICertificateSeries);
        void DeleteCertificateSeries(CertificateSeriesParams pICertificateSeriesParams);
        CertificateSeries GetCertificateSeries(CertificateSeriesParams pICertificateSeriesParams);
        CertificateSeriesParamsCollection GetCertificateSeriesList();
    }

    public partial interface ChangeLogDifferenceParams
    {
        System.DateTime Date { get; }
        string ChangedField { get; }
        string OldValue { get; }
        string NewValue { get; }
        string UserName { get; }
        int ArrayOffset { get; }
        string LineNumber { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ChangeLogDifferencesParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ChangeLogDifferenceParams Item(object vtIndex);
        ChangeLogDifferenceParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ChangeLogParams
    {
        int LogInstance { get; }
        System.DateTime UpdatedDate { get; }
        string UserName { get; }
        string ObjectCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ChangeLogsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ChangeLogParams Item(object vtIndex);
        ChangeLogParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ChangeLogsService
    {
        dynamic GetDataInterface(ChangeLogsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ChangeLogsParams GetChangeLog(GetChangeLogParams pIGetChangeLogParams);
        ChangeLogDifferencesParams GetChangeLogDifferences(ShowDifferenceParams pIShowDifferenceParams);
    }

    public partial interface ChartOfAccounts
    {
        DataBrowser Browser { get; }
        string Code { get; set; }
        string Name { get; set; }
        double Balance { get; }
        BoYesNoEnum CashAccount { get; set; }
        BoYesNoEnum BudgetAccount { get; set; }
        BoYesNoEnum ActiveAccount { get; set; }
        BoYesNoEnum PrimaryAccount { get; }
        int AccountLevel { get; }
        string DataExportCode { get; set; }
        string FatherAccountKey { get; set; }
        string ExternalCode { get; set; }
        BoYesNoEnum RateConversion { get; set; }
        BoYesNoEnum TaxLiableAccount { get; set; }
        BoYesNoEnum TaxExemptAccount { get; set; }
        int ExternalReconNo { get; }
        int InternalReconNo { get; }
        BoAccountTypes AccountType { get; set; }
        string AcctCurrency { get; set; }
        double Balance_syscurr { get; }
        double Balance_FrgnCurr { get; }
        BoYesNoEnum Protected { get; set; }
        BoYesNoEnum ReconciledAccount { get; set; }
        BoYesNoEnum LiableForAdvances { get; set; }
        string ForeignName { get; set; }
        string Details { get; set; }
        string ProjectCode { get; set; }
        BoYesNoEnum RevaluationCoordinated { get; set; }
        BoYesNoEnum LockManualTransaction { get; set; }
        string FormatCode { get; set; }
        UserFields UserFields { get; }
        BoYesNoEnum AllowChangeVatGroup { get; set; }
        string DefaultVatGroup { get; set; }
        int Category { get; set; }
        string TransactionCode { get; set; }
        BoYesNoEnum LoadingType { get; set; }
        string LoadingFactorCode { get; set; }
        string LoadingFactorCode2 { get; set; }
        string LoadingFactorCode3 { get; set; }
        string LoadingFactorCode4 { get; set; }
        string LoadingFactorCode5 { get; set; }
        string PlanningLevel { get; set; }
        string DatevAccount { get; set; }
        BoYesNoEnum DatevAutoAccount { get; set; }
        BoYesNoEnum DatevFirstDataEntry { get; set; }
        BoYesNoEnum AllowMultipleLinking { get; set; }
        BoYesNoEnum ProjectRelevant { get; set; }
        BoYesNoEnum DistributionRuleRelevant { get; set; }
        BoYesNoEnum DistributionRule2Relevant { get; set; }
        BoYesNoEnum DistributionRule3Relevant { get; set; }
        BoYesNoEnum DistributionRule4Relevant { get; set; }
        BoYesNoEnum DistributionRule5Relevant { get; set; }
        int BPLID { get; set; }
        string BPLName { get; }
        string VATRegNum { get; }
        SPEDContabilAccountPurposeCode AccountPurposeCode { get; set; }
        string ReferentialAccountCode { get; set; }
        BoYesNoEnum ValidFor { get; set; }
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        string ValidRemarks { get; set; }
        BoYesNoEnum FrozenFor { get; set; }
        System.DateTime FrozenFrom { get; set; }
        System.DateTime FrozenTo { get; set; }
        string FrozenRemarks { get; set; }
        BoYesNoEnum BlockManualPosting { get; set; }
        BoYesNoEnum CashFlowRelevant { get; set; }
        BoYesNoEnum PCN874ReportRelevant { get; set; }
        string PrimaryClosingAccount { get; set; }
        BoYesNoEnum CostAccountingOnly { get; set; }
        BoYesNoEnum CostElementRelevant { get; set; }
        string CostElementCode { get; set; }
        int Add();
        bool GetByKey(string AccountCode);
        int Update();
        int Remove();
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface CheckLine
    {
        int CheckKey { get; set; }
        int CheckNumber { get; }
        string Bank { get; }
        string Branch { get; }
        string CashCheck { get; }
        System.DateTime CheckDate { get; }
        string Customer { get; }
        double CheckAmount { get; }
        BoDepositCheckEnum Deposited { get; }
        BoYesNoEnum Transferred { get; }
        string AccountNumber { get; }
        string CheckCurrency { get; }
        string FiscalID { get; }
        string OriginallyIssuedBy { get; }
        BoYesNoEnum RejectedByBank { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CheckLineParams
    {
        int CheckKey { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CheckLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CheckLine Item(object vtIndex);
        CheckLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CheckLinesParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CheckLineParams Item(object vtIndex);
        CheckLineParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CheckLinesService
    {
        dynamic GetDataInterface(CheckLinesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CheckLine GetCheckLine(CheckLineParams pICheckLineParams);
        CheckLinesParams GetValidCheckLineList();
    }

    public partial interface ChecksforPayment
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int CheckKey { get; }
        int CheckNumber { get; set; }
        string BankCode { get; set; }
        string Branch { get; set; }
        string BankName { get; }
        System.DateTime CheckDate { get; set; }
        string AccountNumber { get; set; }
        string Details { get; set; }
        string JournalEntryReference { get; set; }
        System.DateTime PaymentDate { get; set; }
        int PaymentNo { get; }
        double CheckAmount { get; }
        BoYesNoEnum Transferable { get; set; }
        string VendorCode { get; set; }
        string CheckCurrency { get; }
        BoYesNoEnum Canceled { get; }
        BoCpCardAcct CardOrAccount { get; set; }
        BoYesNoEnum Printed { get; }
        string VendorName { get; }
        string Signature { get; set; }
        string CustomerAccountCode { get; set; }
        int TransactionNumber { get; }
        string Address { get; set; }
        BoYesNoEnum CreateJournalEntry { get; set; }
        System.DateTime UpdateDate { get; }
        System.DateTime CreationDate { get; }
        double TaxTotal { get; }
        System.DateTime TaxDate { get; }
        double DeductionRefundAmount { get; set; }
        int PrintedBy { get; }
        string CountryCode { get; set; }
        string TotalinWords { get; set; }
        ChecksforPaymentLines Lines { get; }
        string AddressName { get; set; }
        BoYesNoEnum ManualCheck { get; set; }
        double WithholdingTaxAmount { get; }
        double WithholdingTaxPercentage { get; set; }
        int AttachmentEntry { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int CheckKey);
        int Close();
        int Cancel();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface ChecksforPaymentLines
    {
        UserFields UserFields { get; }
        int Count { get; }
        int RowNumber { get; }
        string RowDetails { get; set; }
        double RowTotal { get; set; }
        string RowCurrency { get; set; }
        string TaxDefinition { get; set; }
        double TaxPercent { get; }
        string CreditedAccount { get; set; }
        double LineTotal { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface ChooseFromList
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string ObjectName { get; set; }
        ChooseFromList_Lines ChooseFromList_Lines { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrObjectName);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface ChooseFromList_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        string FieldNo { get; set; }
        string DisplayedName { get; set; }
        BoYesNoEnum GroupBy { get; set; }
        BoYesNoEnum Visible { get; set; }
        BoYesNoEnum ShowType { get; set; }
        SortOrderEnum SortOrder { get; set; }
        int VisualIndex { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface ClosingDateProcedure
    {
        UserFields UserFields { get; }
        int ClosingDateNum { get; }
        string ClosingDateCode { get; }
        BoClosingDateProcedureBaseDateEnum BaselineDate { get; }
        BoClosingDateProcedureDueMonthEnum DueMonth { get; }
        int ExtraMonth { get; }
        int ExtraDay { get; }
        DataBrowser Browser { get; }
        bool GetByKey(int ClosingDateNum);
        string GetAsXML();
        void SaveXML(ref string FileName);
        void SaveToFile(string FileName);
    }

    public partial interface Cockpit
    {
        int AbsEntry { get; }
        int Code { get; }
        string Name { get; set; }
        string Description { get; set; }
        int UserSignature { get; }
        System.DateTime Date { get; }
        System.DateTime Time { get; }
        string Manufacturer { get; set; }
        string Publisher { get; }
        BoCockpitTypeEnum CockpitType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CockpitParams
    {
        int AbsEntry { get; set; }
        BoCockpitTypeEnum CockpitType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface CockpitsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        CockpitParams Item(object vtIndex);
        CockpitParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface CockpitsService
    {
        dynamic GetDataInterface(CockpitsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        Cockpit GetCockpit(CockpitParams pICockpitParams);
        CockpitParams AddCockpit(Cockpit pICockpit);
        void UpdateCockpit(Cockpit pICockpit);
        void DeleteCockpit(CockpitParams pICockpitParams);
        CockpitsParams GetCockpitList();
        void PublishCockpit(Cockpit pICockpit);
        CockpitsParams GetUserCockpitList();
        CockpitsParams GetTemplateCockpitList();
    }

    public partial interface IColumnPreferences
    {
        string FormID { get; set; }
        string ItemNumber { get; set; }
        string Column { get; set; }
        int Width { get; set; }
        BoYesNoEnum VisibleInForm { get; set; }
        int TabsLayout { get; set; }
        BoYesNoEnum EditableInForm { get; set; }
        BoYesNoEnum VisibleInExpanded { get; set; }
        int ExpandedIndex { get; set; }
        BoYesNoEnum EditableInExpanded { get; set; }
        int User { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IColumnsPreferences
    {
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ColumnPreferences Item(object vtIndex);
        ColumnPreferences Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface IColumnsPreferencesParams
    {
        int User { get; set; }
        String FormID { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface Command
    {
        String Name { get; set; }
        CommandParams Parameters { get; }
        void Execute();
    }

    public partial interface CommandParam
    {
        String Name { get; }
        dynamic Value { get; set; }
        BoFieldTypes Type { get; }
        BoRecCommParamTypes Direction { get; }
    }

    public partial interface CommandParams
    {
        int Count { get; }
        CommandParam Item(object Index);
        System.Collections.IEnumerator GetEnumerator();
    }

    public partial interface CommissionGroups
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int CommissionGroupCode { get; }
        string CommissionGroupName { get; set; }
        double CommissionPercentage { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface ICompany
    {
        String Server { get; set; }
        String CompanyDB { get; set; }
        int UserSignature { get; }
        String CompanyName { get; }
        String WordDocsPath { get; }
        String BitMapPath { get; }
        String ExcelDocsPath { get; }
        String UserName { get; set; }
        String Password { get; set; }
        bool Connected { get; }
        String AttachMentPath { get; }
        BoSuppLangs language { get; set; }
        bool UseTrusted { get; set; }
        UserTables UserTables { get; }
        bool XMLAsString { get; set; }
        BoXmlExportTypes XmlExportType { get; set; }
        bool InTransaction { get; }
        String DbUserName { get; set; }
        String DbPassword { get; set; }
        BoDataServerTypes DbServerType { get; set; }
        String AddonIdentifier { get; set; }
        String LicenseServer { get; set; }
        int Version { get; }
        int MinimalSupportedVersion { get; }
        dynamic DTCTransactionObject { get; set; }
        dynamic Application { set; }
        String SLDServer { get; set; }
        String SecurityCode { get; set; }
        int Connect();
        dynamic GetBusinessObject(BoObjectTypes Object);
        dynamic GetBusinessObjectFromXML(String FileName, int Index);
        void Disconnect();
        void GetLastError(out int errCode, out String errMsg);
        void StartTransaction();
        void EndTransaction(BoWfTransOpt endType);
        void GetNewObjectCode(out string ObjectCode);
        Recordset GetCompanyList();
        BoObjectTypes GetXMLobjectType(String FileName, int Index);
        int GetXMLelementCount(String FileName);
        String GetBusinessObjectXmlSchema(BoObjectTypes Object);
        String GetContextCookie();
        int SetSboLoginContext(String conStr);
        String GetLastErrorDescription();
        int GetLastErrorCode();
        String GetNewObjectKey();
        bool IsDTCTransactionObjectSet();
        CompanyService GetCompanyService();
        int ChangePassword(String NewPassword);
        int InvalidateCache(String TableName);
        Recordset GetRegisteredServersList();
        AuthenticateUserResultsEnum AuthenticateUser(String bstrUserName, String bstrPassword);
        String GetNewObjectType();
        String GetCompanyTime();
        DateTime GetCompanyDate();
        String GetDBServerTime();
        DateTime GetDBServerDate();
        dynamic GetCompany();
    }

    public partial interface CompanyInfo
    {
        BoYesNoEnum EnableExpensesManagement { get; set; }
        BoYesNoEnum EnableAccountSegmentation { get; set; }
        BoYesNoEnum EnableBillOfExchange { get; set; }
        BoBaseDateRateEnum BaseDateForExchangeRate { get; set; }
        int BISRBankActKey { get; set; }
        string BISRBankCountry { get; }
        string BISRBankNo { get; }
        string BISRBankAccount { get; }
        string BISRBranch { get; }
        int MaxRecordsInChooseFromList { get; set; }
        BoYesNoEnum EnableCheckQuantityInRDR { get; set; }
        BoManageMethod SRIManagementSystem { get; set; }
        BoYesNoEnum AutoSRICreationOnReceipt { get; set; }
        BoYesNoEnum IEPSPayer { get; set; }
        int DefaultDaysForOrdCanc { get; set; }
        double PercentOfTotalAcquisition { get; set; }
        double MinimumBaseAmountPerDoc { get; set; }
        BoYesNoEnum DataOwnershipIndication { get; set; }
        double MinimumAmountForAppndixOP { get; set; }
        BoYesNoEnum DisplayTransactionsByDflt { get; set; }
        string DefaultStampTax { get; set; }
        double MinimumAmountForAnnualList { get; set; }
        BoYesNoEnum BlockStockNegativeQuantity { get; set; }
        BoYesNoEnum AutoCreateCustomerEqCard { get; set; }
        int MaxNumberOfDocumentsInPmt { get; set; }
        BoYesNoEnum EnableStockRelNoCostPrice { get; set; }
        int Version { get; }
        string CompanyName { get; }
        BoYesNoEnum GroupLinesInVATCalculation { get; }
        TaxCalcSysEnum TaxCalculationSystem { get; }
        BoYesNoEnum EnableTransactionNotification { get; set; }
        BoYesNoEnum EnableConversionDifferentAcct { get; }
        int B1iTimeOut { get; set; }
        BoSuppLangs LanguageCode { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ICompanyService
    {
        dynamic GetDataInterface(CompanyServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        dynamic GetBusinessService(ServiceTypes enumServiceType);
        CompanyInfo GetCompanyInfo();
        void UpdateCompanyInfo(CompanyInfo pICompanyInfo);
        AdminInfo GetAdminInfo();
        void UpdateAdminInfo(AdminInfo pIAdminInfo);
        PeriodCategoryParams CreatePeriod(PeriodCategory pIPeriodCategory);
        PeriodCategoryParamsCollection GetPeriods();
        PeriodCategory GetPeriod(PeriodCategoryParams pIPeriodCategoryParams);
        void UpdatePeriod(PeriodCategory pIPeriodCategory);
        FinancePeriods GetFinancePeriods(PeriodCategoryParams pIPeriodCategoryParams);
        FinancePeriod GetFinancePeriod(FinancePeriodParams pIFinancePeriodParams);
        void UpdateFinancePeriod(FinancePeriod pIFinancePeriod);
        PeriodCategoryParams CreatePeriodWithFinanceParams(PeriodCategory pIPeriodCategory, FinancePeriodParams pIFinancePeriodParams);
        FeatureStatusCollection GetFeaturesStatus();
        Blob GetBlob(BlobParams pIBlobParams);
        void SetBlob(BlobParams pIBlobParams, Blob pIBlob);
        PathAdmin GetPathAdmin();
        void UpdatePathAdmin(PathAdmin pIPathAdmin);
        GeneralService GetGeneralService(String sServiceCode);
        void UpdateUserLicense(UserLicenseParams pIUserLicenseParams);
        void LoadBlobFromFile(BlobParams pIBlobParams);
        void SaveBlobToFile(BlobParams pIBlobParams);
        bool IsUserLicensed(String bstrUserName, String bstrLicType);
        String GetServiceMetaData(ServiceTypes ServiceCode);
        RoundedData RoundDecimal(DecimalData pIDecimalData);
        ItemPriceReturnParams GetItemPrice(ItemPriceParams pIItemPriceParams);
        AdvancedGLAccountReturnParams GetAdvancedGLAccount(AdvancedGLAccountParams pIAdvancedGLAccountParams);
    }

    public partial interface ContactEmployeeBlockSendingMarketingContents
    {
        int ContactEmployeeAbsEntry { get; set; }
        int CommunicationMediaId { get; set; }
        BoYesNoEnum Choose { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface ContactEmployees
    {
        String Position { get; set; }
        String Address { get; set; }
        String Phone1 { get; set; }
        String Phone2 { get; set; }
        String MobilePhone { get; set; }
        String Fax { get; set; }
        String E_Mail { get; set; }
        String Pager { get; set; }
        String Remarks1 { get; set; }
        String Remarks2 { get; set; }
        String Password { get; set; }
        int Count { get; }
        String Name { get; set; }
        UserFields UserFields { get; }
        int InternalCode { get; }
        String PlaceOfBirth { get; set; }
        DateTime DateOfBirth { get; set; }
        BoGenderTypes Gender { get; set; }
        String Profession { get; set; }
        String CardCode { get; }
        String Title { get; set; }
        String CityOfBirth { get; set; }
        BoYesNoEnum Active { get; set; }
        String FirstName { get; set; }
        String MiddleName { get; set; }
        String LastName { get; set; }
        String EmailGroupCode { get; set; }
        BoYesNoEnum BlockSendingMarketingContent { get; set; }
        ContactEmployeeBlockSendingMarketingContents ContactEmployeeBlockSendingMarketingContents { get; }
        DateTime CreateDate { get; }
        DateTime CreateTime { get; }
        DateTime UpdateDate { get; }
        DateTime UpdateTime { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface Contacts
    {
        String CardCode { get; set; }
        String Notes { get; set; }
        DateTime ContactDate { get; set; }
        DateTime ContactTime { get; set; }
        DateTime Recontact { get; set; }
        BoYesNoEnum Closed { get; set; }
        DateTime CloseDate { get; set; }
        String Phone { get; set; }
        String Fax { get; set; }
        String Subject { get; set; }
        int DocType { get; set; }
        String DocNum { get; }
        String DocEntry { get; set; }
        Attachments Attachments { get; }
        DataBrowser Browser { get; }
        int ContactCode { get; }
        BoMsgPriorities Priority { get; set; }
        String Details { get; set; }
        BoActivities Activity { get; set; }
        int ActivityType { get; set; }
        int Location { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndTime { get; set; }
        double Duration { get; set; }
        BoDurations DurationType { get; set; }
        int SalesEmployee { get; set; }
        int ContactPersonCode { get; set; }
        int HandledBy { get; set; }
        UserFields UserFields { get; }
        BoYesNoEnum Reminder { get; set; }
        double ReminderPeriod { get; set; }
        BoDurations ReminderType { get; set; }
        String City { get; set; }
        BoYesNoEnum Personalflag { get; set; }
        String Street { get; set; }
        int ParentobjectId { get; }
        String Parentobjecttype { get; }
        String Room { get; set; }
        BoYesNoEnum Inactiveflag { get; set; }
        String State { get; set; }
        int PreviousActivity { get; set; }
        String Country { get; set; }
        int Status { get; set; }
        BoYesNoEnum Tentativeflag { get; set; }
        DateTime EndDuedate { get; set; }
        String DocTypeEx { get; set; }
        int AttachmentEntry { get; set; }
        DateTime StartDate { get; set; }
        int Add();
        int Update();
        bool GetByKey(int ContactCode);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface ContractTemplates
    {
        String TemplateName { get; set; }
        BoYesNoEnum TemplateIsDeleted { get; set; }
        BoYesNoEnum TemplateIsRenewal { get; set; }
        int RemindBeforeRenewal { get; set; }
        BoRemindUnits RemindUnit { get; set; }
        int DurationOfCoverage { get; set; }
        int ResponseValue { get; set; }
        BoResolutionUnits ResolutionUnit { get; set; }
        String Description { get; set; }
        BoContractTypes ContractType { get; set; }
        BoYesNoEnum MondayEnabled { get; set; }
        BoYesNoEnum TuesdayEnabled { get; set; }
        BoYesNoEnum WednesdayEnabled { get; set; }
        BoYesNoEnum ThursdayEnabled { get; set; }
        BoYesNoEnum FridayEnabled { get; set; }
        BoYesNoEnum SaturdayEnabled { get; set; }
        BoYesNoEnum SundayEnabled { get; set; }
        DateTime MondayStart { get; set; }
        DateTime MondayEnd { get; set; }
        DateTime TuesdayStart { get; set; }
        DateTime TuesdayEnd { get; set; }
        DateTime WednesdayStart { get; set; }
        DateTime WednesdayEnd { get; set; }
        DateTime ThursdayStart { get; set; }
        DateTime ThursdayEnd { get; set; }
        DateTime FridayStart { get; set; }
        DateTime FridayEnd { get; set; }
        DateTime SaturdayStart { get; set; }
        DateTime SaturdayEnd { get; set; }
        DateTime SundayStart { get; set; }
        DateTime SundayEnd { get; set; }
        BoYesNoEnum IncludeParts { get; set; }
        BoYesNoEnum IncludeLabor { get; set; }
        BoYesNoEnum IncludeTravel { get; set; }
        Attachments Attachments { get; }
        String Remarks { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        BoYesNoEnum IncludeHolidays { get; set; }
        BoResponseUnit ResponseUnit { get; set; }
        int ResolutionTime { get; set; }
        int AttachmentEntry { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(String TemplateName);
        int Close();
        String GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface CostCenterType
    {
        String CostCenterTypeCode { get; set; }
        String CostCenterTypeName { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CostCenterTypeParams
    {
        String CostCenterTypeCode { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CostCenterTypes
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CostCenterType Item(object vtIndex);
        CostCenterType Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface CostCenterTypesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CostCenterTypeParams Item(object vtIndex);
        CostCenterTypeParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface CostCenterTypesService
    {
        dynamic GetDataInterface(CostCenterTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        CostCenterTypeParams AddCostCenterType(CostCenterType pICostCenterType);
        void UpdateCostCenterType(CostCenterType pICostCenterType);
        void DeleteCostCenterType(CostCenterTypeParams pICostCenterTypeParams);
        CostCenterType GetCostCenterType(CostCenterTypeParams pICostCenterTypeParams);
        CostCenterTypesParams GetCostCenterTypeList();
    }

    public partial interface CostElement
    {
        String Code { get; set; }
        String Description { get; set; }
        BoYesNoEnum IsActive { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CostElementParams
    {
        String Code { get; set; }
        String Description { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CostElementService
    {
        dynamic GetDataInterface(CostElementServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        CostElement GetCostElement(CostElementParams pICostElementParams);
        CostElementParams AddCostElement(CostElement pICostElement);
        void UpdateCostElement(CostElement pICostElement);
        void DeleteCostElement(CostElementParams pICostElementParams);
        CostElementsParams GetCostElementList();
    }

    public partial interface CostElementsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CostElementParams Item(object vtIndex);
        CostElementParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface CountriesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CountryParams Item(object vtIndex);
        CountryParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface CountriesService
    {
        dynamic GetDataInterface(CountriesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        CountryParams AddCountry(Country pICountry);
        void UpdateCountry(Country pICountry);
        void DeleteCountry(CountryParams pICountryParams);
        CountriesParams GetCountryList();
        Country GetCountry(CountryParams pICountryParams);
    }

    public partial interface Country
    {
        String Code { get; set; }
        String Name { get; set; }
        String CodeForReports { get; set; }
        int AddressFormat { get; set; }
        BoYesNoEnum EU { get; set; }
        int NumberOfDigitsForTaxID { get; set; }
        int BankCodeDigits { get; set; }
        int BankBranchDigits { get; set; }
        int BankAccountDigits { get; set; }
        int BankControlKeyDigits { get; set; }
        DomesticBankAccountValidationEnum DomesticAccountValidation { get; set; }
        BoYesNoEnum IbanValidation { get; set; }
        BoYesNoEnum Blacklisted { get; set; }
        String UICCountryCode { get; set; }
        BoYesNoEnum EAEU { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CountryParams
    {
        String Code { get; set; }
        String Name { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CreditCardPayments
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        String DueDateCode { get; set; }
        String DueDateName { get; set; }
        DueDateTypesEnum DueDatesType { get; set; }
        int PaymentAfterDays { get; set; }
        int PaymentAfterMonths { get; set; }
        int FromDay1 { get; set; }
        int ToDay1 { get; set; }
        int PaymentDay1 { get; set; }
        int NoOfMonths1 { get; set; }
        int FromDay2 { get; set; }
        int ToDay2 { get; set; }
        int PaymentDay2 { get; set; }
        int NoOfMonths2 { get; set; }
        int FromDay3 { get; set; }
        int ToDay3 { get; set; }
        int PaymentDay3 { get; set; }
        int NoOfMonths3 { get; set; }
        int FromDay4 { get; set; }
        int ToDay4 { get; set; }
        int PaymentDay4 { get; set; }
        int NoOfMonths4 { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(String bstrCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface CreditCards
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int CreditCardCode { get; }
        String CreditCardName { get; set; }
        String GLAccount { get; set; }
        String Telephone { get; set; }
        String CompanyID { get; set; }
        String CountryCode { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCardCode);
        int Add();
        int Update();
    }

    public partial interface CreditLine
    {
        int AbsId { get; set; }
        int CreditCard { get; }
        String VoucherNumber { get; }
        int PaymentMethodCode { get; }
        DateTime PayDate { get; }
        BoYesNoEnum Deposited { get; }
        int NumOfPayments { get; }
        String Customer { get; }
        String Reference { get; }
        BoYesNoEnum Transferred { get; }
        double Total { get; }
        String CreditCurrency { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CreditLineParams
    {
        int AbsId { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface CreditLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CreditLine Item(object vtIndex);
        CreditLine Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface CreditLinesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        CreditLineParams Item(object vtIndex);
        CreditLineParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface CreditLinesService
    {
        dynamic GetDataInterface(CreditLinesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        CreditLine GetCreditLine(CreditLineParams pICreditLineParams);
        CreditLinesParams GetValidCreditLineList();
    }

    public partial interface CreditPaymentMethods
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int PaymentMethodCode { get; }
        String Name { get; set; }
        int AssignedtoCreditCard { get; set; }
        String PaymentCode { get; set; }
        double MinimumCreditAmount { get; set; }
        double MinimumPaymentAmount { get; set; }
        double MaxQtyWithoutApproval { get; set; }
        InstallmentPaymentsPossiblityEnum InstallmentPaymentsPossible { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface Currencies
    {
        int Add();
        bool GetByKey(string Currency);
        int Update();
        int Remove();
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        string Code { get; set; }
        string Name { get; set; }
        string DocumentsCode { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string InternationalDescription { get; set; }
        string HundredthName { get; set; }
        string EnglishName { get; set; }
        string EnglishHundredthName { get; set; }
        string PluralInternationalDescription { get; set; }
        string PluralHundredthName { get; set; }
        string PluralEnglishName { get; set; }
        string PluralEnglishHundredthName { get; set; }
        CurrenciesDecimalsEnum Decimals { get; set; }
        RoundingSysEnum Rounding { get; set; }
        BoYesNoEnum RoundingInPayment { get; set; }
        double MaxIncomingAmtDiff { get; set; }
        double MaxOutgoingAmtDiff { get; set; }
        double MaxIncomingAmtDiffPercent { get; set; }
        double MaxOutgoingAmtDiffPercent { get; set; }
    }

    public partial interface CurrencyRestrictions
    {
        void Add();
        void SetCurrentLine(int LineNum);
        int Count { get; }
        UserFields UserFields { get; }
        string PaymentMethodCode { get; }
        string CurrencyCode { get; set; }
        string CurrencyName { get; }
        BoYesNoEnum Choose { get; set; }
    }

    public partial interface CustomerEquipmentCards
    {
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int EquipmentCardNum);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int EquipmentCardNum { get; }
        string CustomerCode { get; set; }
        string CustomerName { get; set; }
        int ContactEmployeeCode { get; set; }
        string DirectCustomerCode { get; set; }
        string DirectCustomerName { get; set; }
        string ManufacturerSerialNum { get; set; }
        string InternalSerialNum { get; set; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        int InvoiceCode { get; set; }
        int InvoiceNumber { get; }
        DateTime DeliveryDate { get; }
        string ContactPhone { get; }
        string Street { get; set; }
        string Block { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string County { get; set; }
        string CountryCode { get; set; }
        string StateCode { get; set; }
        string InstallLocation { get; set; }
        Attachments Attachments { get; }
        int DeliveryCode { get; set; }
        int DeliveryNumber { get; }
        BoSerialNumberStatus StatusOfSerialNumber { get; set; }
        int ReplaceSN { get; set; }
        int DefaultTechnician { get; set; }
        int ReplacedBySN { get; set; }
        int Defaultterritory { get; set; }
        string BuildingFloorRoom { get; set; }
        int AttachmentEntry { get; set; }
        string StreetNo { get; set; }
    }

    public partial interface CustomsDeclaration
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string CCDNum { get; set; }
        DateTime Date { get; set; }
        string CustomsBroker { get; set; }
        string DocNum { get; set; }
        DateTime DocDate { get; set; }
        string SupplyNum { get; set; }
        DateTime SupplyDate { get; set; }
        string CustomsTerminal { get; set; }
        string PaymentKey { get; set; }
        Fields UserFields { get; }
    }

    public partial interface CustomsDeclarationParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string CCDNum { get; set; }
    }

    public partial interface CustomsDeclarationService
    {
        dynamic GetDataInterface(CustomsDeclarationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CustomsDeclarationParams AddCustomsDeclaration(CustomsDeclaration pICustomsDeclaration);
        void UpdateCustomsDeclaration(CustomsDeclaration pICustomsDeclaration);
        void DeleteCustomsDeclaration(CustomsDeclarationParams pICustomsDeclarationParams);
        CustomsDeclaration GetCustomsDeclaration(CustomsDeclarationParams pICustomsDeclarationParams);
    }

    public partial interface CustomsGroups
    {
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Add();
        int Update();
        int Remove();
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Code { get; }
        string Name { get; set; }
        string Number { get; set; }
        double Customs { get; set; }
        double Purchase { get; set; }
        double Other { get; set; }
        double Total { get; set; }
        BoYesNoEnum Locked { get; }
        string CustomsAllocationAccount { get; set; }
        string CustomsExpenseAccount { get; set; }
        string PortAddress { get; set; }
        string PortState { get; set; }
    }

    public partial interface CycleCountDetermination
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string WarehouseCode { get; set; }
        CycleCountDeterminationCycleByEnum CycleBy { get; set; }
        CycleCountDeterminationSetupCollection CycleCountDeterminationSetupCollection { get; }
    }

    public partial interface CycleCountDeterminationParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string WarehouseCode { get; set; }
        int CycleBy { get; }
    }

    public partial interface CycleCountDeterminationParamsCollection
    {
        IEnumerator GetEnumerator();
        CycleCountDeterminationParams Item(object vtIndex);
        CycleCountDeterminationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface CycleCountDeterminationSetup
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string WarehouseCode { get; set; }
        int Entry { get; set; }
        int CycleCode { get; set; }
        BoYesNoEnum Alert { get; set; }
        int DestinationUser { get; set; }
        DateTime NextCountingDate { get; }
        DateTime Time { get; }
        BoYesNoEnum ExcludeItemsWithZeroQuantity { get; set; }
        BoYesNoEnum ChangeExistingItems { get; set; }
    }

    public partial interface CycleCountDeterminationSetupCollection
    {
        IEnumerator GetEnumerator();
        CycleCountDeterminationSetup Item(object vtIndex);
        CycleCountDeterminationSetup Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface CycleCountDeterminationsService
    {
        dynamic GetDataInterface(CycleCountDeterminationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        CycleCountDetermination Get(CycleCountDeterminationParams pICycleCountDeterminationParams);
        void Update(CycleCountDetermination pICycleCountDetermination);
        CycleCountDeterminationParamsCollection GetList();
    }

    public enum CalculateInterestMethodEnum : int
    {
        cimOnRemainingAmount = 0,
        cimOnOriginalSum = 1,
    }

    public enum CalculationBaseEnum : int
    {
        cbYearly = 0,
        cbMonthly = 1,
    }

    public enum CallMessageStatusEnum : int
    {
        cmsUnread = 0,
        cmsRead = 1,
    }

    public enum CallMessageTypeEnum : int
    {
        cmtInformation = 0,
        cmtWarning = 1,
        cmtError = 2,
    }

    public enum CampaignAssignToEnum : int
    {
        catUser = 0,
        catEmployee = 1,
    }

    public enum CampaignItemTypeEnum : int
    {
        citItems = 0,
        citLabel = 1,
        citTravel = 2,
    }

    public enum CampaignResponseTypeServiceDataInterfaces
    {
        crtsCampaignResponseType,
        crtsCampaignResponseTypeParamsCollection,
        crtsCampaignResponseTypeParams,
    }

    public enum CampaignsServiceDataInterfaces
    {
        csCampaign,
        csCampaignsParams,
        csCampaignParams,
    }

    public enum CampaignStatusEnum
    {
        csOpen,
        csFinished,
        csCanceled,
    }

    public enum CampaignTypeEnum
    {
        ctEmail,
        ctMail,
        ctFax,
        ctPhoneCall,
        ctMeeting,
        ctSMS,
        ctWeb,
        ctOthers,
    }

    public enum CancelStatusEnum
    {
        csYes,
        csNo,
        csCancellation,
    }

    public enum CardOrAccountEnum
    {
        coaCard,
        coaAccount,
    }

    public enum CashDiscountsServiceDataInterfaces
    {
        cdsCashDiscount,
        cdsCashDiscountsParams,
        cdsCashDiscountParams,
    }

    public enum CashFlowLineItemsServiceDataInterfaces
    {
        cflisCashFlowLineItem,
        cflisCashFlowLineItemsParams,
        cflisCashFlowLineItemParams,
    }

    public enum CertificateSeriesServiceDataInterfaces
    {
        cssCertificateSeries,
        cssCertificateSeriesParamsCollection,
        cssCertificateSeriesParams,
    }

    public enum ChangeLogsServiceDataInterfaces
    {
        clsGetChangeLogParams,
        clsShowDifferenceParams,
    }

    public enum CheckLinesServiceDataInterfaces
    {
        clsCheckLinesParams,
        clsCheckLineParams,
    }

    public enum ClosingOptionEnum
    {
        coByCurrentSystemDate = 1,
        coByOriginalDocumentDate = 2,
        coBySpecifiedDate = 3,
    }

    public enum CockpitsServiceDataInterfaces
    {
        csCockpit,
        csCockpitsParams,
        csCockpitParams,
    }

    public enum CommissionTradeTypeEnum
    {
        ct_Empty = 0,
        ct_SalesAgent = 1,
        ct_PurchaseAgent = 2,
        ct_Consignor = 3,
    }

    public enum CompanyServiceDataInterfaces
    {
        csdiCompanyInfo = 0,
        csdiAdminInfo = 1,
        csdiPeriodCategory = 2,
        csdiPeriodCategoryParams = 3,
        csdiFinancePeriod = 4,
        csdiFinancePeriods = 5,
        csdiFinancePeriodParams = 6,
        csdiBlob = 7,
        csdiBlobParams = 8,
        csdiPathAdmin = 9,
        csdiUserLicenseParams = 10,
        csdiDecimalData = 11,
        csdiItemPriceParams = 12,
        csdiItemPriceReturnParams = 13,
        csdiAdvancedGLAccountParams = 14,
        csdiAdvancedGLAccountReturnParams = 15,
    }

    public enum ContractSequenceEnum
    {
        cs_Monthly = 0,
        cs_Quarterly = 1,
        cs_SemiAnnually = 2,
        cs_Yearly = 3,
    }

    public enum CostCenterTypesServiceDataInterfaces
    {
        cctsCostCenterType = 0,
        cctsCostCenterTypesParams = 1,
        cctsCostCenterTypeParams = 2,
    }

    public enum CostElementServiceDataInterfaces
    {
        cesCostElement = 0,
        cesCostElementsParams = 1,
        cesCostElementParams = 2,
    }

    public enum CounterTypeEnum
    {
        ctUser = 0,
        ctEmployee = 1,
    }

    public enum CountingDocumentStatusEnum
    {
        cdsOpen = 0,
        cdsClosed = 1,
    }

    public enum CountingLineStatusEnum
    {
        clsOpen = 0,
        clsClosed = 1,
    }

    public enum CountingTypeEnum
    {
        ctSingleCounter = 0,
        ctMultipleCounters = 1,
    }

    public enum CountriesServiceDataInterfaces
    {
        csCountry = 0,
        csCountriesParams = 1,
        csCountryParams = 2,
    }

    public enum CreateMethodEnum
    {
        cmManual = 0,
        cmAutomatic = 1,
    }

    public enum CreditLinesServiceDataInterfaces
    {
        clsCreditLinesParams = 0,
        clsCreditLineParams = 1,
    }

    public enum CreditOrDebitEnum
    {
        codCredit = 0,
        codDebit = 1,
    }

    public enum CurrenciesDecimalsEnum
    {
        cdDefault = 0,
        cdWithoutDecimals = 1,
        cd1Digit = 2,
        cd2Digits = 3,
        cd3Digits = 4,
        cd4Digits = 5,
        cd5Digits = 6,
        cd6Digits = 7,
    }

    public enum CustomsDeclarationServiceDataInterfaces
    {
        cdsCustomsDeclaration = 0,
        cdsCustomsDeclarationParams,
    }

    public enum CycleCountDeterminationCycleByEnum
    {
        ccdcbItemGroup = 0,
        ccdcbWarehouseSublevel1,
        ccdcbWarehouseSublevel2,
        ccdcbWarehouseSublevel3,
        ccdcbWarehouseSublevel4,
    }

    public enum CycleCountDeterminationsServiceDataInterfaces
    {
        ccdsCycleCountDetermination = 0,
        ccdsCycleCountDeterminationParamsCollection,
        ccdsCycleCountDeterminationParams,
    }
}
