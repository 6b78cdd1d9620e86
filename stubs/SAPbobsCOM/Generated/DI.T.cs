// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface TargetGroup
    {
        string TargetGroupCode { get; set; }
        string TargetGroupName { get; set; }
        TargetGroupsDetails TargetGroupsDetails { get; }
        TargetGroupTypeEnum TargetGroupType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TargetGroupParams
    {
        string TargetGroupCode { get; set; }
        string TargetGroupName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TargetGroupsDetail
    {
        string TargetGroupCode { get; }
        string BusinessPartnerCode { get; set; }
        string BusinessPartnerName { get; set; }
        string GroupCode { get; }
        string Industry { get; }
        TargetGroupsDetailStatusEnum ActiveStatus { get; }
        string ContactPerson { get; set; }
        string Title { get; set; }
        string Position { get; set; }
        string E_Mail { get; set; }
        string Telephone { get; set; }
        string MobilePhone { get; set; }
        string Fax { get; set; }
        string Address { get; }
        string Street { get; set; }
        string Block { get; set; }
        string City { get; set; }
        string ZipCode { get; set; }
        string County { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string Building { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TargetGroupsDetails
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TargetGroupsDetail Item(object vtIndex);
        TargetGroupsDetail Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TargetGroupsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TargetGroupParams Item(object vtIndex);
        TargetGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TargetGroupsService
    {
        dynamic GetDataInterface(TargetGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TargetGroupParams Add(TargetGroup pITargetGroup);
        void Update(TargetGroup pITargetGroup);
        void Delete(TargetGroupParams pITargetGroupParams);
        TargetGroup Get(TargetGroupParams pITargetGroupParams);
        TargetGroupsParams GetList();
    }

    public partial interface TaxCodeDetermination
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        BoTCDDocumentTypeEnum DocumentType { get; set; }
        BoBusinessAreaEnum BusinessArea { get; set; }
        BoTCDConditionEnum Condition1 { get; set; }
        string UDFTable1 { get; set; }
        int NumberValue1 { get; set; }
        string StringValue1 { get; set; }
        double MoneyValue1 { get; set; }
        BoTCDConditionEnum Condition2 { get; set; }
        string UDFTable2 { get; set; }
        int NumberValue2 { get; set; }
        string StringValue2 { get; set; }
        double MoneyValue2 { get; set; }
        BoTCDConditionEnum Condition3 { get; set; }
        string UDFTable3 { get; set; }
        int NumberValue3 { get; set; }
        string StringValue3 { get; set; }
        double MoneyValue3 { get; set; }
        BoTCDConditionEnum Condition4 { get; set; }
        string UDFTable4 { get; set; }
        int NumberValue4 { get; set; }
        string StringValue4 { get; set; }
        double MoneyValue4 { get; set; }
        BoTCDConditionEnum Condition5 { get; set; }
        string UDFTable5 { get; set; }
        int NumberValue5 { get; set; }
        string StringValue5 { get; set; }
        double MoneyValue5 { get; set; }
        string Description { get; set; }
        string TaxCode { get; set; }
        string FreightRowTax { get; set; }
        string FreightHeaderTax { get; set; }
        string UDFAlias1 { get; set; }
        string UDFAlias2 { get; set; }
        string UDFAlias3 { get; set; }
        string UDFAlias4 { get; set; }
        string UDFAlias5 { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationParams
    {
        int DocEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationParams Item(object vtIndex);
        TaxCodeDeterminationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxCodeDeterminationsService
    {
        dynamic GetDataInterface(TaxCodeDeterminationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TaxCodeDetermination GetTaxCodeDetermination(TaxCodeDeterminationParams pITaxCodeDeterminationParams);
        TaxCodeDeterminationParams AddTaxCodeDetermination(TaxCodeDetermination pITaxCodeDetermination);
        void UpdateTaxCodeDetermination(TaxCodeDetermination pITaxCodeDetermination);
        void DeleteTaxCodeDetermination(TaxCodeDeterminationParams pITaxCodeDeterminationParams);
        TaxCodeDeterminationsParams GetTaxCodeDeterminationList();
    }

    public partial interface TaxCodeDeterminationsTCDParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDParams Item(object vtIndex);
        TaxCodeDeterminationTCDParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxCodeDeterminationsTCDService
    {
        dynamic GetDataInterface(TaxCodeDeterminationsTCDServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void UpdateTaxCodeDeterminationTCD(TaxCodeDeterminationTCD pITaxCodeDeterminationTCD);
        TaxCodeDeterminationTCD GetTaxCodeDeterminationTCD(TaxCodeDeterminationTCDParams pITaxCodeDeterminationTCDParams);
        TaxCodeDeterminationsTCDParams GetTaxCodeDeterminationTCDList();
    }

    public partial interface TaxCodeDeterminationTCD
    {
        int AbsId { get; }
        TaxCodeDeterminationTCDTypeEnum Type { get; }
        string DefaultSales { get; set; }
        string DefaultPurchase { get; set; }
        TaxCodeDeterminationTCDKeyFields KeyFields { get; }
        TaxCodeDeterminationTCDByUsages DefaultSalesAndPurchaseByUsages { get; }
        TaxCodeDeterminationTCDDefaultWTs DefaultSalesAndPurchaseWTs { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDByUsage
    {
        int AbsId { get; }
        int UsageCode { get; set; }
        string TaxCode { get; set; }
        string FreightTaxCode { get; set; }
        TaxCodeDeterminationTCDByUsageTypeEnum Type { get; set; }
        string PurchaseTaxCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDByUsages
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDByUsage Item(object vtIndex);
        TaxCodeDeterminationTCDByUsage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TaxCodeDeterminationTCDDefaultWT
    {
        int AbsId { get; }
        string WTCode { get; set; }
        TaxCodeDeterminationTCDDefaultWTTypeEnum Type { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDDefaultWTs
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDDefaultWT Item(object vtIndex);
        TaxCodeDeterminationTCDDefaultWT Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TaxCodeDeterminationTCDKeyField
    {
        int AbsId { get; }
        string Description { get; set; }
        int Priority { get; set; }
        int KeyField1 { get; set; }
        string UDFTable1 { get; set; }
        string UDFAlias1 { get; set; }
        int KeyField2 { get; set; }
        string UDFTable2 { get; set; }
        string UDFAlias2 { get; set; }
        int KeyField3 { get; set; }
        string UDFTable3 { get; set; }
        string UDFAlias3 { get; set; }
        int KeyField4 { get; set; }
        string UDFTable4 { get; set; }
        string UDFAlias4 { get; set; }
        TaxCodeDeterminationTCDValues Values { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDKeyFields
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDKeyField Item(object vtIndex);
        TaxCodeDeterminationTCDKeyField Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TaxCodeDeterminationTCDParams
    {
        int AbsId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDPeriod
    {
        int AbsId { get; }
        DateTime EffectFrom { get; set; }
        DateTime EffectTo { get; set; }
        string TaxCode { get; set; }
        TaxCodeDeterminationTCDByUsages ByUsages { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDPeriods
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDPeriod Item(object vtIndex);
        TaxCodeDeterminationTCDPeriod Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TaxCodeDeterminationTCDValue
    {
        int AbsId { get; }
        int DispOrder { get; set; }
        string Value1 { get; set; }
        string Value2 { get; set; }
        string Value3 { get; set; }
        string Value4 { get; set; }
        TaxCodeDeterminationTCDPeriods Periods { get; }
        TaxCodeDeterminationTCDDefaultWTs DefaultWTs { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxCodeDeterminationTCDValues
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDValue Item(object vtIndex);
        TaxCodeDeterminationTCDValue Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TaxDefinitions
    {
        DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        UserFields UserFields { get; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface TaxExtension
    {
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
        string State { get; set; }
        string County { get; set; }
        string Incoterms { get; set; }
        string Vehicle { get; set; }
        string VehicleState { get; set; }
        string NFRef { get; set; }
        string Carrier { get; set; }
        int PackQuantity { get; set; }
        string PackDescription { get; set; }
        string Brand { get; set; }
        int ShipUnitNo { get; set; }
        double NetWeight { get; set; }
        double GrossWeight { get; set; }
        UserFields UserFields { get; }
        string StreetS { get; set; }
        string BlockS { get; set; }
        string BuildingS { get; set; }
        string CityS { get; set; }
        string ZipCodeS { get; set; }
        string CountyS { get; set; }
        string StateS { get; set; }
        string CountryS { get; set; }
        string StreetB { get; set; }
        string BlockB { get; set; }
        string BuildingB { get; set; }
        string CityB { get; set; }
        string ZipCodeB { get; set; }
        string CountyB { get; set; }
        string StateB { get; set; }
        string CountryB { get; set; }
        BoYesNoEnum ImportOrExport { get; set; }
        int MainUsage { get; set; }
        string GlobalLocationNumberS { get; set; }
        string GlobalLocationNumberB { get; set; }
        string TaxId12 { get; set; }
        string TaxId13 { get; set; }
        string BillOfEntryNo { get; set; }
        DateTime BillOfEntryDate { get; set; }
        string OriginalBillOfEntryNo { get; set; }
        DateTime OriginalBillOfEntryDate { get; set; }
        ImportOrExportTypeEnum ImportOrExportType { get; set; }
        string PortCode { get; set; }
        int DocEntry { get; }
    }

    public partial interface TaxInvoice_DocumentReferences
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
        string CardCode { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface TaxInvoice_Lines
    {
        int BaseEntry { get; }
        int LineNum { get; }
        BoTaxInvoiceTypes BaseType { get; }
        int Reference { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface TaxInvoice_OperationCodes
    {
        int BaseEntry { get; }
        int LineNum { get; set; }
        int OpCode { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface TaxInvoiceReport
    {
        TaxInvoiceReportNTSApprovedEnum NTSApproval { get; set; }
        int ETaxWebSite { get; set; }
        string ETaxNo { get; set; }
        string NTSApprovalNo { get; set; }
        string OriginalNTSApprovalNo { get; set; }
        string Remarks { get; set; }
        string TaxInvoiceReportNumber { get; }
        DateTime Date { get; }
        int BusinessPlace { get; }
        string BPCode { get; }
        string BPName { get; }
        double BaseAmount { get; }
        double TaxAmount { get; }
        string Canceled { get; }
        TaxInvoiceReportLineCollection TaxInvoiceReportLineCollection { get; }
        int ReportType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxInvoiceReportLine
    {
        int DocumentType { get; }
        int DocumentEntry { get; }
        TaxInvoiceReportLineTypeEnum LineType { get; }
        double BaseAmount { get; }
        double TaxAmount { get; }
        double ItemQuantity { get; }
        string ItemNo { get; }
        string ItemDescription { get; }
        string TaxCode { get; }
        DateTime DocumentDate { get; }
        double ItemPrice { get; }
        int LineNumber { get; }
        string Currency { get; }
        int BusinessPlace { get; }
        string TaxInvoiceReportNumber { get; }
        string BPCode { get; }
        string BPName { get; }
        string Legacy { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxInvoiceReportLineCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxInvoiceReportLine Item(object vtIndex);
        TaxInvoiceReportLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxInvoiceReportParams
    {
        string TaxInvoiceReportNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxInvoiceReportService
    {
        dynamic GetDataInterface(TaxInvoiceReportServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TaxInvoiceReport GetTaxInvoiceReport(TaxInvoiceReportParams pITaxInvoiceReportParams);
        void UpdateTaxInvoiceReport(TaxInvoiceReport pITaxInvoiceReport);
        void CancelTaxInvoiceReport(TaxInvoiceReportParams pITaxInvoiceReportParams);
    }

    public partial interface TaxInvoices
    {
        int DocEntry { get; }
        int DocNum { get; }
        BoTaxInvoiceTypes DocType { get; set; }
        BoYesNoEnum Printed { get; }
        DateTime DocDate { get; set; }
        string CardCode { get; set; }
        DateTime CreationDate { get; }
        DateTime UpdateDate { get; }
        DateTime DocDueDate { get; set; }
        int Series { get; set; }
        int Segment { get; }
        int ContactPersonCode { get; set; }
        DateTime TaxDate { get; set; }
        string Comments { get; set; }
        string ShipToCode { get; set; }
        string Address { get; set; }
        string Address2 { get; set; }
        BoCurrencySources CurrencySource { get; set; }
        string DocCurrency { get; set; }
        TaxInvoice_Lines Lines { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string CustomerOrVendorRefNo { get; set; }
        string CustomerOrVendorName { get; set; }
        DateTime CancelDate { get; }
        double DocumentTotal { get; }
        double TaxTotal { get; }
        string PaymentRefNo { get; set; }
        DateTime PaymentRefDate { get; set; }
        TaxInvoice_OperationCodes OperationCodes { get; }
        int AlterationRevision { get; set; }
        int BPLID { get; }
        string BPLName { get; }
        string VATRegNum { get; }
        int Add();
        bool GetByKey(int DocEntry);
        void SaveXML(ref string FileName);
        int Update();
        int Cancel();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface TaxJurisdictions
    {
        string JurisdictionCode { get; set; }
        int JurisdictionType { get; set; }
        double TaxAmount { get; set; }
        double TaxAmountSC { get; }
        double TaxAmountFC { get; }
        double TaxRate { get; }
        int Count { get; }
        UserFields UserFields { get; }
        int DocEntry { get; }
        int LineNumber { get; set; }
        int RowSequence { get; }
        double ExternalTaxRate { get; set; }
        double ExternalTaxAmount { get; set; }
        double ExternalTaxAmountFC { get; }
        double ExternalTaxAmountSC { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface TaxReportAccount
    {
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportAccounts
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxReportAccount Item(object vtIndex);
        TaxReportAccount Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxReportBusinessPartner
    {
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportBusinessPartners
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxReportBusinessPartner Item(object vtIndex);
        TaxReportBusinessPartner Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxReportDocument
    {
        TaxReportFilterDocumentType DocumentType { get; set; }
        int FromNumber { get; set; }
        int ToNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportDocuments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxReportDocument Item(object vtIndex);
        TaxReportDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxReportFilter
    {
        int Code { get; }
        string Name { get; set; }
        TaxReportFilterReportLayoutType ReportLayout { get; set; }
        int FirstPrintedNumber { get; set; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        BoYesNoEnum TaxDate { get; set; }
        BoYesNoEnum RoundAmount { get; set; }
        TaxReportFilterDeclarationType DeclarationType { get; set; }
        TaxReportFilterType FilterType { get; set; }
        BoYesNoEnum ExcludeWT { get; set; }
        BoYesNoEnum IncludeCustomers { get; set; }
        BoYesNoEnum IncludeVendors { get; set; }
        TaxReportFilterPeriod Period { get; set; }
        int Quarter { get; set; }
        int Year { get; set; }
        TaxReportFilterApArDocumentType DocumentType { get; set; }
        int FirstRegisterNumber { get; set; }
        BoYesNoEnum IncludeGLAccounts { get; set; }
        BoYesNoEnum AppendixOorPSelection { get; set; }
        BoYesNoEnum OpeningAndClosingBalance { get; set; }
        int FromSeries { get; set; }
        int ToSeries { get; set; }
        BoYesNoEnum Cancellation { get; set; }
        BoYesNoEnum HideTaxWithoutTransaction { get; set; }
        BoYesNoEnum IncludeSeriesFilter { get; set; }
        BoYesNoEnum IncludeDocumentType { get; set; }
        BoYesNoEnum DiplayCreditMemosInSeparateColumn { get; set; }
        BoYesNoEnum ShowPaymentsWithDeferredTax { get; set; }
        TaxReportFilterQuarterOrDates QuarterOrDates { get; set; }
        TaxReportGroups TaxReportGroups { get; }
        TaxReportBusinessPartners TaxReportBusinessPartners { get; }
        TaxReportDocuments TaxReportDocuments { get; }
        TaxReportSeriesCollection TaxReportSeriesCollection { get; }
        TaxReportAccounts TaxReportAccounts { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportFilterParams
    {
        int Code { get; set; }
        string Name { get; }
        TaxReportFilterType FilterType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportFiltersParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxReportFilterParams Item(object vtIndex);
        TaxReportFilterParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxReportGroup
    {
        string Code { get; set; }
        BoYesNoEnum Sum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportGroups
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxReportGroup Item(object vtIndex);
        TaxReportGroup Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxReportSeries
    {
        TaxReportFilterDocumentType DocumentType { get; set; }
        int SeriesCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxReportSeriesCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxReportSeries Item(object vtIndex);
        TaxReportSeries Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxWebSite
    {
        int AbsEntry { get; }
        string WebSiteName { get; set; }
        string WebSiteURL { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxWebSiteParams
    {
        int AbsEntry { get; set; }
        string WebSiteName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TaxWebSitesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TaxWebSiteParams Item(object vtIndex);
        TaxWebSiteParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TaxWebSitesService
    {
        dynamic GetDataInterface(TaxWebSitesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TaxWebSite GetTaxWebSite(TaxWebSiteParams pITaxWebSiteParams);
        TaxWebSiteParams AddTaxWebSite(TaxWebSite pITaxWebSite);
        void UpdateTaxWebSite(TaxWebSite pITaxWebSite);
        void RemoveTaxWebSite(TaxWebSiteParams pITaxWebSiteParams);
        TaxWebSitesParams GetTaxWebSiteList();
        void SetAsDefault(TaxWebSiteParams pITaxWebSiteParams);
        TaxWebSiteParams GetDefaultWebSite();
    }

    public partial interface TeamCounter
    {
        int DocumentEntry { get; }
        int CounterID { get; set; }
        CounterTypeEnum CounterType { get; set; }
        string CounterName { get; }
        int CounterNumber { get; set; }
        int CounterVisualOrder { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TeamCounters
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TeamCounter Item(object vtIndex);
        TeamCounter Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface TeamMembers
    {
        UserFields UserFields { get; }
        int Count { get; }
        int TeamID { get; }
        int EmployeeID { get; set; }
        BoRoleInTeam RoleInTeam { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface Teams
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int TeamID { get; }
        string TeamName { get; set; }
        string Description { get; set; }
        TeamMembers TeamMembers { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lTeamID);
    }

    public partial interface TechnicianSchedulings
    {
        int ServiceCallID { get; }
        int SchedulingLineNum { get; }
        DateTime StartDate { get; }
        DateTime EndDate { get; }
        BoYesNoEnum IsClosed { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TechnicianSchedulingsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TechnicianSchedulings Item(object vtIndex);
        TechnicianSchedulings Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TechnicianSchedulingsParams
    {
        int Technician { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TechnicianSettings
    {
        int Technician { get; set; }
        int GroupCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TechnicianSettingsGroup
    {
        int Code { get; }
        string Name { get; set; }
        BoYesNoEnum CustomizedGroup { get; set; }
        BoYesNoEnum EnableEditTime { get; set; }
        BoYesNoEnum EnableReject { get; set; }
        BoYesNoEnum EnableResign { get; set; }
        BoYesNoEnum EnableFollowup { get; set; }
        BoYesNoEnum EnableSignature { get; set; }
        BoYesNoEnum EnableStarRating { get; set; }
        BoYesNoEnum EnableActualDuration { get; set; }
        int AdvancedDashBoard { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TechnicianSettingsGroupParams
    {
        int Code { get; set; }
        string Name { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TechnicianSettingsParams
    {
        int Technician { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TerminationReason
    {
        int ReasonID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TerminationReasonParams
    {
        int ReasonID { get; set; }
        string Name { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TerminationReasonParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TerminationReasonParams Item(object vtIndex);
        TerminationReasonParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TerminationReasonService
    {
        dynamic GetDataInterface(TerminationReasonServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TerminationReason Get(TerminationReasonParams pITerminationReasonParams);
        TerminationReasonParams Add(TerminationReason pITerminationReason);
        void Update(TerminationReason pITerminationReason);
        void Delete(TerminationReasonParams pITerminationReasonParams);
        TerminationReasonParamsCollection GetList();
    }

    public partial interface Territories
    {
        int TerritoryID { get; }
        string Description { get; set; }
        int LocationIndex { get; set; }
        BoYesNoEnum Inactive { get; set; }
        int Parent { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface TrackingNote
    {
        int TrackingNoteNumber { get; }
        string CCDNumber { get; set; }
        DateTime Date { get; set; }
        string CustomsTerminal { get; set; }
        string CountryOfOrigin { get; set; }
        TrackingNoteItemCollection TrackingNoteItemCollection { get; }
        TrackingNoteBrokerCollection TrackingNoteBrokerCollection { get; }
        BoYesNoEnum IsDirectImport { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TrackingNoteBroker
    {
        int TrackingNoteNumber { get; }
        int TrackingNoteLineNumber { get; }
        string BPCode { get; set; }
        int AgreementNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TrackingNoteBrokerCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TrackingNoteBroker Item(object vtIndex);
        TrackingNoteBroker Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TrackingNoteItem
    {
        int TrackingNoteNumber { get; }
        int TrackingNoteLineNumber { get; }
        string ItemCCDNumber { get; set; }
        string ItemCode { get; set; }
        double Quantity { get; set; }
        string CountryOfOrigin { get; set; }
        int CustomsGroupCode { get; set; }
        double AccumulatedAPQuantity { get; }
        double AccumulatedARQuantity { get; }
        double AccumulatedRelocatedQuantity { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TrackingNoteItemCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TrackingNoteItem Item(object vtIndex);
        TrackingNoteItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TrackingNoteParams
    {
        int TrackingNoteNumber { get; set; }
        string CCDNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TrackingNoteParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        TrackingNoteParams Item(object vtIndex);
        TrackingNoteParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface TrackingNotesService
    {
        dynamic GetDataInterface(TrackingNotesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TrackingNoteParams Add(TrackingNote pITrackingNote);
        void Update(TrackingNote pITrackingNote);
        void Delete(TrackingNoteParams pITrackingNoteParams);
        TrackingNote Get(TrackingNoteParams pITrackingNoteParams);
        TrackingNoteParamsCollection GetList();
    }

    public partial interface TransactionCode
    {
        string Code { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TransactionCodeParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface TransactionCodeParamsCollection
    {
        int Count { get; }
        TransactionCodeParams Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        TransactionCodeParams Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransactionCodesService
    {
        TransactionCodeParams Add(TransactionCode pITransactionCode);
        void Delete(TransactionCodeParams pITransactionCodeParams);
        TransactionCodeParamsCollection GetList();
        dynamic GetDataInterface(TransactionCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TransactionCode Get(TransactionCodeParams pITransactionCodeParams);
        void Update(TransactionCode pITransactionCode);
    }

    public partial interface TranslationsInUserLanguages
    {
        void Add();
        int Count { get; }
        int KeyFromHeaderTable { get; }
        int LanguageCodeOfUserLanguage { get; set; }
        string Translationscontent { get; set; }
        UserFields UserFields { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface TransportationDocumentCollection
    {
        int Count { get; }
        TransportationDocumentData Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        TransportationDocumentData Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransportationDocumentData
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int TranspDocNumber { get; }
        int NextNumber { get; set; }
        DateTime PostDate { get; set; }
        ElectronicDocGenTypeEnum ElDocGenType { get; set; }
        int ElDocExportFormat { get; set; }
        string TransportationNumber { get; set; }
        DateTime ExpirationDate { get; set; }
        string VehicleID { get; set; }
        string TrailerID { get; set; }
        string CarrierCode { get; set; }
        int IssueGate { get; set; }
        int AttachmentEntry { get; set; }
        BoYesNoEnum Canceled { get; set; }
        double Weight { get; }
        int WeightUnit { get; }
        double TransportedTotalLC { get; }
        string WarehouseCode { get; set; }
        TransportationDocumentLineDataCollection TransportationDocumentLineDataCollection { get; }
        TransportationDocumentParamsCollection TransportationDocumentParamsCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransportationDocumentLineData
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int TranspDocNumber { get; }
        int LineId { get; }
        DocumentObjectTypeEnum DocType { get; set; }
        int DocNumber { get; set; }
        int DocLineNumber { get; set; }
        string ItemCode { get; }
        double TransportedQuantity { get; set; }
        int DocOrderNum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransportationDocumentLineDataCollection
    {
        int Count { get; }
        TransportationDocumentLineData Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        TransportationDocumentLineData Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransportationDocumentParams
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int TranspDocNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransportationDocumentParamsCollection
    {
        int Count { get; }
        TransportationDocumentParams Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        TransportationDocumentParams Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface TransportationDocumentService
    {
        TransportationDocumentParams AddTransportationDocument(TransportationDocumentData pITransportationDocumentData);
        void CancelTransportationDocument(TransportationDocumentParams pITransportationDocumentParams);
        dynamic GetDataInterface(TransportationDocumentServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TransportationDocumentData GetTransportationDocument(TransportationDocumentParams pITransportationDocumentParams);
        void UpdateTransportationDocument(TransportationDocumentData pITransportationDocumentData);
    }

    public enum TargetGroupsDetailStatusEnum
    {
        tdsActive,
        tdsInactive,
    }

    public enum TargetGroupsServiceDataInterfaces
    {
        tgsTargetGroup,
        tgsTargetGroupsParams,
        tgsTargetGroupParams,
    }

    public enum TargetGroupTypeEnum
    {
        tgtCustomer,
        tgtVendor,
    }

    public enum TaxCalcSysEnum
    {
        PreconfiguredFormulaWithJurisdictionSupport,
        UserDefinedFormula,
        PreconfiguredFormula,
    }

    public enum TaxCodeDeterminationsServiceDataInterfaces
    {
        tcdsTaxCodeDetermination,
        tcdsTaxCodeDeterminationsParams,
        tcdsTaxCodeDeterminationParams,
    }

    public enum TaxCodeDeterminationsTCDServiceDataInterfaces
    {
        tcdsTaxDeterminationsTCDParams,
        tcdsTaxDeterminationTCD,
        tcdsTaxDeterminationTCDParams,
    }

    public enum TaxCodeDeterminationTCDByUsageTypeEnum
    {
        tcdbutDefaultSales,
        tcdbutDefaultPurchase,
        tcdbutLine,
    }

    public enum TaxCodeDeterminationTCDDefaultWTTypeEnum
    {
        tcddwttDefaultSales,
        tcddwttDefaultPurchase,
        tcddwttLine,
    }

    public enum TaxCodeDeterminationTCDTypeEnum
    {
        tcdtMaterialItem,
        tcdtServiceItem,
        tcdtServiceDocument,
        tcdtWithholdingTax,
    }

    public enum TaxInvoiceReportLineTypeEnum
    {
        LineOfBusinessPlace = 1,
        LineOfBusinessPartner = 2,
        LineOfDocument = 3,
        LineOfItem = 4,
    }

    public enum TaxInvoiceReportNTSApprovedEnum
    {
        NotApproved = 0,
        Approved = 1,
    }

    public enum TaxInvoiceReportServiceDataInterfaces
    {
        tirsTaxInvoiceReport,
        tirsTaxInvoiceReportLineCollection,
        tirsTaxInvoiceReportLine,
        tirsTaxInvoiceReportParams,
    }

    public enum TaxRateDeterminationEnum
    {
        trd_PostingDate,
        trd_DocumentDate,
    }

    public enum TaxReportFilterApArDocumentType
    {
        trfadt_APDocuments,
        trfadt_ARDocuments,
    }

    public enum TaxReportFilterDeclarationType
    {
        trfdt_Original,
        trfdt_Substitute,
        trfdt_Complementary,
    }

    public enum TaxReportFilterDocumentType
    {
        trfdt_ARInvoices,
        trfdt_ARCreditMemos,
        trfdt_APInvoices,
        trfdt_APCreditMemos,
        trfdt_IncomingPayments,
        trfdt_JournalEntries,
        trfdt_OutgoingPayments,
        trfdt_ChecksforPayment,
        trfdt_InventoryTransfers,
        trfdt_ARDownPayment,
        trfdt_APDownPayment,
    }

    public enum TaxReportFilterPeriod
    {
        trfP_Quarter,
        trfP_Year,
        trfP_Month,
        trfP_NULL,
    }

    public enum TaxReportFilterQuarterOrDates
    {
        trfqd_Interval,
        trfqd_Date,
    }

    public enum TaxReportFilterReportLayoutType
    {
        trfrlt_RegisterBookLayout,
        trfrlt_DeclarationLayout,
    }

    public enum TaxReportFilterType
    {
        trft_TaxReport,
        trft_WTReport,
        trft_Report347,
        trft_Report349,
        trft_ReconciliationReport,
        trft_StampTax,
        trft_SalesReport,
        trft_None,
        trft_BoxReport,
        trft_AppendixOP,
        trft_AnnualSalesReport,
        trft_VATRefundReport,
    }

    public enum TaxTypeBlackListEnum
    {
        ttblExcluded,
        ttblTaxable,
        ttblExempt,
        ttblNotTaxable,
        ttblNonSubject,
    }

    public enum TaxWebSitesServiceDataInterfaces
    {
        twssTaxWebSite,
        twssTaxWebSitesParams,
        twssTaxWebSiteParams,
    }

    public enum TdsTypeEnum
    {
        wtETds,
        wtGstTds,
        wtGstTcs,
    }

    public enum TerminationReasonServiceDataInterfaces
    {
        trsTerminationReason,
        trsTerminationReasonParamsCollection,
        trsTerminationReasonParams,
    }

    public enum ThreatLevelEnum
    {
        tlLow,
        tlMedium,
        tlHigh,
    }

    public enum TimeSheetTypeEnum
    {
        tsh_Employee,
        tsh_User,
        tsh_Other,
    }

    public enum TrackingNotesServiceDataInterfaces
    {
        tnsTrackingNote,
        tnsTrackingNoteParamsCollection,
        tnsTrackingNoteParams,
    }

    public enum TransactionCodesServiceDataInterfaces
    {
        tcsTransactionCode,
        tcsTransactionCodeParamsCollection,
        tcsTransactionCodeParams,
    }

    public enum TransferSourcePeriodControlEnum
    {
        tspcProRataTemporis,
    }

    public enum TransferSourceProRataTypeEnum
    {
        tsprtExactlyDailyBase,
        tsprtLastDayOfPriorPeriod,
        tsprtLastDayofCurrentPeriod,
    }

    public enum TransferTargetPeriodControlEnum
    {
        ttpcProRataTemporis,
    }

    public enum TransferTargetProRataTypeEnum
    {
        ttprtExactlyDailyBase,
        ttprtFirstDayOfCurrentPeriod,
        ttprtFirstDayOfNextPeriod,
    }

    public enum TranslationCategoryEnum
    {
        asCRReport,
        asMenuItem,
        asEFMItem,
    }

    public enum TransportationDocumentServiceDataInterfaces
    {
        tdsTransportationDocumentCollection,
        tdsTransportationDocumentData,
        tdsTransportationDocumentLineDataCollection,
        tdsTransportationDocumentLineData,
        tdsTransportationDocumentParamsCollection,
        tdsTransportationDocumentParams,
    }

    /// <summary>
    /// In this stub the members carry no explicit values, so they count up from zero in the order
    /// declared and ttARInvoice is 3. In the DI API, this enum's members carry SAP Business One
    /// transaction type codes instead. A number stored, compared or sent as one of these members
    /// therefore does not match between the stub and the library.
    /// </summary>
    public enum TransTypesEnum
    {
        ttAllTransactions,
        ttOpeningBalance,
        ttClosingBalance,
        ttARInvoice,
        ttARCredItnote,
        ttDelivery,
        ttReturn,
        ttAPInvoice,
        ttAPCreditNote,
        ttPurchaseDeliveryNote,
        ttPurchaseReturn,
        ttReceipt,
        ttDeposit,
        ttJournalEntry,
        ttVendorPayment,
        ttChequesForPayment,
        ttStockList,
        ttGeneralReceiptToStock,
        ttGeneralReleaseFromStock,
        ttTransferBetweenWarehouses,
        ttWorkInstructions,
        ttLandedCosts,
        ttDeferredDeposit,
        ttCorrectionInvoice,
        ttInventoryValuation,
        ttAPCorrectionInvoice,
        ttAPCorrectionInvoiceReversal,
        ttARCorrectionInvoice,
        ttARCorrectionInvoiceReversal,
        ttBoETransaction,
        ttProductionOrder,
        ttDownPayment,
        ttPurchaseDownPayment,
        ttInternalReconciliation,
    }

    public enum TypeOfAdvancedRulesEnum
    {
        toar_General,
        toar_Warehouse,
        toar_ItemGroup,
    }

    public enum TypeOfOperationEnum
    {
        tooProfessionalServices = 1,
        tooRentingAssets = 2,
        tooOthers = 3,
    }
}
