// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface _ICompanyEvents
    {
        void ProgressIndicator(int MaxValue, int CurrentValue);
    }

    public partial interface _ICompanyEvents_Event
    {
    }

    public partial interface ImportFileParam
    {
        string FilePath { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ImportProcesses
    {
        string ImportationDocumentTypeCode { get; set; }
        string ImportationDocumentNumber { get; set; }
        System.DateTime DateOfRegistry_DI_DSI_DA { get; set; }
        System.DateTime CustomsClearanceDate { get; set; }
        string DrawbackRegimeConcessionAccountNumber { get; set; }
        string AdditionalNumber { get; set; }
        double AdditionalItemDiscountValue { get; set; }
    }

    public partial interface IndiaSacCode
    {
        int AbsEntry { get; }
        string ServiceCode { get; set; }
        string ServiceName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IndiaSacCodeParams
    {
        int AbsEntry { get; set; }
        string ServiceCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IndiaSacCodeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        IndiaSacCodeParams Item(object vtIndex);
        IndiaSacCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface IndiaSacCodeService
    {
        dynamic GetDataInterface(IndiaSacCodeServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        IndiaSacCode Get(IndiaSacCodeParams pIIndiaSacCodeParams);
        IndiaSacCodeParams Add(IndiaSacCode pIIndiaSacCode);
        void Update(IndiaSacCode pIIndiaSacCode);
        void Delete(IndiaSacCodeParams pIIndiaSacCodeParams);
        IndiaSacCodeParamsCollection GetList();
    }

    public partial interface IndividualCounter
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

    public partial interface IndividualCounters
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        IndividualCounter Item(object vtIndex);
        IndividualCounter Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface Industries
    {
        string IndustryDescription { get; set; }
        string IndustryName { get; set; }
        int IndustryCode { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        bool GetByKey(int Code);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface IntegrationPackageConfigure
    {
        int AbsEntry { get; }
        string Code { get; }
        string Name { get; }
        BoYesNoEnum IsEnable { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IntegrationPackageParams
    {
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IntegrationPackagesConfigureService
    {
        dynamic GetDataInterface(IntegrationPackagesConfigureServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        IntegrationPackageConfigure Get(IntegrationPackageParams pIIntegrationPackageParams);
        void Update(IntegrationPackageConfigure pIIntegrationPackageConfigure);
        IntegrationPackagesParams GetList();
    }

    public partial interface IntegrationPackagesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        IntegrationPackageParams Item(object vtIndex);
        IntegrationPackageParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InternalReconciliation
    {
        int ReconNum { get; }
        System.DateTime ReconDate { get; }
        CardOrAccountEnum CardOrAccount { get; }
        InternalReconciliationRows InternalReconciliationRows { get; }
        ReconTypeEnum ReconType { get; }
        double Total { get; }
        int CancelAbs { get; }
        ElectronicProtocolCollection ElectronicProtocols { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationBP
    {
        string BPCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationBPs
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InternalReconciliationBP Item(object vtIndex);
        InternalReconciliationBP Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InternalReconciliationOpenTrans
    {
        System.DateTime ReconDate { get; set; }
        CardOrAccountEnum CardOrAccount { get; set; }
        InternalReconciliationOpenTransRows InternalReconciliationOpenTransRows { get; }
        ElectronicProtocolCollection ElectronicProtocols { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationOpenTransParams
    {
        System.DateTime ReconDate { get; set; }
        CardOrAccountEnum CardOrAccount { get; set; }
        string AccountNo { get; set; }
        ReconSelectDateTypeEnum DateType { get; set; }
        System.DateTime FromDate { get; set; }
        System.DateTime ToDate { get; set; }
        InternalReconciliationBPs InternalReconciliationBPs { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationOpenTransRow
    {
        BoYesNoEnum Selected { get; set; }
        string ShortName { get; }
        int TransId { get; set; }
        int TransRowId { get; set; }
        string SrcObjTyp { get; }
        int SrcObjAbs { get; }
        CreditOrDebitEnum CreditOrDebit { get; }
        double ReconcileAmount { get; set; }
        double CashDiscount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationOpenTransRows
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InternalReconciliationOpenTransRow Item(object vtIndex);
        InternalReconciliationOpenTransRow Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InternalReconciliationParams
    {
        int ReconNum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationRow
    {
        int LineSeq { get; }
        string ShortName { get; }
        int TransId { get; }
        int TransRowId { get; }
        string SrcObjTyp { get; }
        int SrcObjAbs { get; }
        CreditOrDebitEnum CreditOrDebit { get; }
        double ReconcileAmount { get; }
        double CashDiscount { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InternalReconciliationRows
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InternalReconciliationRow Item(object vtIndex);
        InternalReconciliationRow Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface InternalReconciliationsService
    {
        dynamic GetDataInterface(InternalReconciliationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        InternalReconciliation Get(InternalReconciliationParams pIInternalReconciliationParams);
        InternalReconciliationParams Add(InternalReconciliationOpenTrans pIInternalReconciliationOpenTrans);
        void Cancel(InternalReconciliationParams pIInternalReconciliationParams);
        InternalReconciliationOpenTrans GetOpenTransactions(InternalReconciliationOpenTransParams pInternalReconciliationOpenTransParams);
        void Update(InternalReconciliation pIInternalReconciliation);
        void RequestApproveCancellation(InternalReconciliationParams pIInternalReconciliationParams);
    }

    public partial interface IntrastatConfiguration
    {
        int AbsEntry { get; }
        IntrastatConfigurationEnum ConfType { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        double PercentageValue { get; set; }
        int SupplementaryUnit { get; set; }
        BoYesNoEnum ValidExport { get; set; }
        BoYesNoEnum ValidImport { get; set; }
        string StatisticalCode { get; set; }
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        string Country { get; set; }
        string ConfID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IntrastatConfigurationCollectionParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        IntrastatConfigurationParams Item(object vtIndex);
        IntrastatConfigurationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface IntrastatConfigurationParams
    {
        int AbsEntry { get; set; }
        IntrastatConfigurationEnum ConfType { get; set; }
        string Code { get; set; }
        string StatisticalCode { get; set; }
        System.DateTime ValidFrom { get; set; }
        string Country { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface IntrastatConfigurationService
    {
        dynamic GetDataInterface(IntrastatConfigurationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        IntrastatConfiguration Get(IntrastatConfigurationParams pIIntrastatConfigurationParams);
        IntrastatConfigurationParams Add(IntrastatConfiguration pIIntrastatConfiguration);
        void Update(IntrastatConfiguration pIIntrastatConfiguration);
        void Delete(IntrastatConfigurationParams pIIntrastatConfigurationParams);
        IntrastatConfigurationCollectionParams GetList();
    }

    public partial interface InventoryCounting
    {
        int DocumentEntry { get; }
        int DocumentNumber { get; }
        int Series { get; set; }
        System.DateTime CountDate { get; set; }
        System.DateTime CountTime { get; set; }
        CounterTypeEnum SingleCounterType { get; set; }
        int SingleCounterID { get; set; }
        CountingDocumentStatusEnum DocumentStatus { get; }
        string Remarks { get; set; }
        string Reference2 { get; set; }
        int BranchID { get; set; }
        string DocObjectCodeEx { get; }
        InventoryCountingLines InventoryCountingLines { get; }
        Fields UserFields { get; }
        int FinancialPeriod { get; }
        string PeriodIndicator { get; }
        CountingTypeEnum CountingType { get; set; }
        TeamCounters TeamCounters { get; }
        IndividualCounters IndividualCounters { get; }
        int AttachmentEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryCountingBatchNumber
    {
        string BatchNumber { get; set; }
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufactureDate { get; set; }
        System.DateTime AddmisionDate { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        double Quantity { get; set; }
        int BaseLineNumber { get; set; }
        int DocumentEntry { get; }
        CounterTypeEnum CounterType { get; set; }
        int CounterID { get; set; }
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryCountingBatchNumbers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryCountingBatchNumber Item(object vtIndex);
        InventoryCountingBatchNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface InventoryCountingLine
    {
        int DocumentEntry { get; }
        int LineNumber { get; set; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        BoYesNoEnum Freeze { get; set; }
        string WarehouseCode { get; set; }
        int BinEntry { get; set; }
        double InWarehouseQuantity { get; }
        BoYesNoEnum Counted { get; set; }
        string UoMCode { get; set; }
        string BarCode { get; set; }
        double UoMCountedQuantity { get; set; }
        double ItemsPerUnit { get; }
        double CountedQuantity { get; set; }
        double Variance { get; }
        double VariancePercentage { get; }
        int VisualOrder { get; }
        int TargetEntry { get; }
        int TargetLine { get; }
        int TargetType { get; }
        string TargetReference { get; }
        string ProjectCode { get; set; }
        int Manufacturer { get; set; }
        string SupplierCatalogNo { get; set; }
        string PreferredVendor { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        string Remarks { get; set; }
        CountingLineStatusEnum LineStatus { get; set; }
        InventoryCountingLineUoMs InventoryCountingLineUoMs { get; }
        InventoryCountingSerialNumbers InventoryCountingSerialNumbers { get; }
        InventoryCountingBatchNumbers InventoryCountingBatchNumbers { get; }
        Fields UserFields { get; }
        CounterTypeEnum CounterType { get; set; }
        int CounterID { get; set; }
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryCountingLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryCountingLine Item(object vtIndex);
        InventoryCountingLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface InventoryCountingLineUoM
    {
        int DocumentEntry { get; }
        int LineNumber { get; set; }
        int ChildNumber { get; }
        double UoMCountedQuantity { get; set; }
        double ItemsPerUnit { get; }
        double CountedQuantity { get; set; }
        string UoMCode { get; set; }
        string BarCode { get; set; }
        Fields UserFields { get; }
        CounterTypeEnum CounterType { get; set; }
        int CounterID { get; set; }
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryCountingLineUoMs
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryCountingLineUoM Item(object vtIndex);
        InventoryCountingLineUoM Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface InventoryCountingParams
    {
        int DocumentEntry { get; set; }
        int DocumentNumber { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryCountingParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryCountingParams Item(object vtIndex);
        InventoryCountingParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryCountingSerialNumber
    {
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufactureDate { get; set; }
        System.DateTime ReceptionDate { get; set; }
        System.DateTime WarrantyStart { get; set; }
        System.DateTime WarrantyEnd { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        string BatchID { get; set; }
        int SystemSerialNumber { get; set; }
        int BaseLineNumber { get; set; }
        double Quantity { get; set; }
        int DocumentEntry { get; }
        CounterTypeEnum CounterType { get; set; }
        int CounterID { get; set; }
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryCountingSerialNumbers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryCountingSerialNumber Item(object vtIndex);
        InventoryCountingSerialNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface InventoryCountingsService
    {
        dynamic GetDataInterface(InventoryCountingsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        InventoryCounting Get(InventoryCountingParams pIInventoryCountingParams);
        InventoryCountingParams Add(InventoryCounting pIInventoryCounting);
        void Update(InventoryCounting pIInventoryCounting);
        void Close(InventoryCountingParams pIInventoryCountingParams);
        InventoryCountingParamsCollection GetList();
    }

    public partial interface InventoryCycles
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int CycleCode { get; }
        string CycleName { get; set; }
        BoFrequency Frequency { get; set; }
        int Day { get; set; }
        System.DateTime Hour { get; set; }
        System.DateTime NextCountingDate { get; set; }
        int Interval { get; set; }
        BoYesNoEnum Sunday { get; set; }
        BoYesNoEnum Monday { get; set; }
        BoYesNoEnum Tuesday { get; set; }
        BoYesNoEnum Wednesday { get; set; }
        BoYesNoEnum Thursday { get; set; }
        BoYesNoEnum Friday { get; set; }
        BoYesNoEnum Saturday { get; set; }
        RepeatOptionEnum RepeatOption { get; set; }
        RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier { get; set; }
        int RecurrenceDayInMonth { get; set; }
        int RecurrenceMonth { get; set; }
        RecurrenceDayOfWeekEnum RecurrenceDayOfWeek { get; set; }
        EndTypeEnum endType { get; set; }
        int MaxOccurrence { get; set; }
        System.DateTime SeriesEndDate { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface InventoryOpeningBalance
    {
        int DocumentEntry { get; }
        System.DateTime PostingDate { get; set; }
        System.DateTime DocumentDate { get; set; }
        int DocumentNumber { get; }
        int Series { get; set; }
        string Reference2 { get; set; }
        string Remarks { get; set; }
        int BranchID { get; set; }
        InventoryOpeningBalancePriceSourceEnum PriceSource { get; set; }
        int PriceList { get; set; }
        string JournalRemark { get; set; }
        string DocObjectCodeEx { get; }
        string PeriodIndicator { get; }
        int FinancialPeriod { get; }
        InventoryOpeningBalanceLines InventoryOpeningBalanceLines { get; }
        Fields UserFields { get; }
        int AttachmentEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryOpeningBalanceBatchNumber
    {
        int DocumentEntry { get; }
        string BatchNumber { get; set; }
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufactureDate { get; set; }
        System.DateTime AddmisionDate { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        double Quantity { get; set; }
        int BaseLineNumber { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryOpeningBalanceBatchNumbers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryOpeningBalanceBatchNumber Item(object vtIndex);
        InventoryOpeningBalanceBatchNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryOpeningBalanceCCDNumber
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

    public partial interface InventoryOpeningBalanceCCDNumbers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryOpeningBalanceCCDNumber Item(object vtIndex);
        InventoryOpeningBalanceCCDNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryOpeningBalanceLine
    {
        int DocumentEntry { get; }
        int LineNumber { get; set; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        string WarehouseCode { get; set; }
        int BinEntry { get; set; }
        double InWarehouseQuantity { get; }
        double OpeningBalance { get; set; }
        string Remarks { get; set; }
        string BarCode { get; set; }
        int VisualOrder { get; }
        double Price { get; set; }
        double Total { get; }
        string OpenInventoryAccount { get; set; }
        string ProjectCode { get; set; }
        int Manufacturer { get; set; }
        string SupplierCatalogNo { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        string PreferredVendor { get; set; }
        string Currency { get; set; }
        BoYesNoEnum AllowBinNegativeQuantity { get; set; }
        InventoryOpeningBalanceSerialNumbers InventoryOpeningBalanceSerialNumbers { get; }
        InventoryOpeningBalanceBatchNumbers InventoryOpeningBalanceBatchNumbers { get; }
        Fields UserFields { get; }
        double ActualPrice { get; }
        double PostedValueLC { get; }
        double PostedValueSC { get; }
        InventoryOpeningBalanceCCDNumbers InventoryOpeningBalanceCCDNumbers { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryOpeningBalanceLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryOpeningBalanceLine Item(object vtIndex);
        InventoryOpeningBalanceLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryOpeningBalanceParams
    {
        int DocumentEntry { get; set; }
        int DocumentNumber { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryOpeningBalanceParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryOpeningBalanceParams Item(object vtIndex);
        InventoryOpeningBalanceParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryOpeningBalanceSerialNumber
    {
        int DocumentEntry { get; }
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufactureDate { get; set; }
        System.DateTime ReceptionDate { get; set; }
        System.DateTime WarrantyStart { get; set; }
        System.DateTime WarrantyEnd { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        string BatchID { get; set; }
        int SystemSerialNumber { get; set; }
        int BaseLineNumber { get; set; }
        double Quantity { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryOpeningBalanceSerialNumbers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryOpeningBalanceSerialNumber Item(object vtIndex);
        InventoryOpeningBalanceSerialNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryOpeningBalancesService
    {
        dynamic GetDataInterface(InventoryOpeningBalancesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        InventoryOpeningBalance Get(InventoryOpeningBalanceParams pIInventoryOpeningBalanceParams);
        InventoryOpeningBalanceParams Add(InventoryOpeningBalance pIInventoryOpeningBalance);
        void Update(InventoryOpeningBalance pIInventoryOpeningBalance);
        InventoryOpeningBalanceParamsCollection GetList();
    }

    public partial interface InventoryPosting
    {
        int DocumentEntry { get; }
        int DocumentNumber { get; }
        int Series { get; set; }
        System.DateTime PostingDate { get; set; }
        System.DateTime CountDate { get; set; }
        System.DateTime CountTime { get; set; }
        string Remarks { get; set; }
        string Reference2 { get; set; }
        int BranchID { get; set; }
        InventoryPostingPriceSourceEnum PriceSource { get; set; }
        int PriceList { get; set; }
        string JournalRemark { get; set; }
        string DocObjectCodeEx { get; }
        InventoryPostingLines InventoryPostingLines { get; }
        Fields UserFields { get; }
        int FinancialPeriod { get; }
        string PeriodIndicator { get; }
        int AttachmentEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingBatchNumber
    {
        int DocumentEntry { get; }
        string BatchNumber { get; set; }
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufactureDate { get; set; }
        System.DateTime AddmisionDate { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        double Quantity { get; set; }
        int BaseLineNumber { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingBatchNumbers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        InventoryPostingBatchNumber Item(object vtIndex);
        InventoryPostingBatchNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryPostingCCDNumber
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

    public partial interface InventoryPostingCCDNumbers
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InventoryPostingCCDNumber Item(object vtIndex);
        InventoryPostingCCDNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryPostingCopyOption
    {
        int BaseEntry { get; set; }
        InventoryPostingCopyOptionEnum CopyOption { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingLine
    {
        int DocumentEntry { get; }
        int LineNumber { get; set; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        string WarehouseCode { get; set; }
        int BinEntry { get; set; }
        double InWarehouseQuantity { get; }
        string BarCode { get; set; }
        double Variance { get; set; }
        double VariancePercentage { get; }
        double CountedQuantity { get; set; }
        double Price { get; set; }
        string Currency { get; set; }
        double Total { get; }
        int VisualOrder { get; }
        DateTime CountDate { get; set; }
        DateTime CountTime { get; set; }
        int BaseEntry { get; set; }
        int BaseLine { get; set; }
        int BaseType { get; set; }
        string BaseReference { get; set; }
        string Remarks { get; set; }
        string InventoryOffsetIncreaseAccount { get; set; }
        string InventoryOffsetDecreaseAccount { get; set; }
        string ProjectCode { get; set; }
        int Manufacturer { get; set; }
        string SupplierCatalogNo { get; set; }
        string PreferredVendor { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        InventoryPostingLineUoMs InventoryPostingLineUoMs { get; }
        InventoryPostingSerialNumbers InventoryPostingSerialNumbers { get; }
        InventoryPostingBatchNumbers InventoryPostingBatchNumbers { get; }
        Fields UserFields { get; }
        string UoMCode { get; set; }
        double UoMCountedQuantity { get; set; }
        double ItemsPerUnit { get; }
        BoYesNoEnum AllowBinNegativeQuantity { get; set; }
        double ActualPrice { get; }
        double PostedValueLC { get; }
        double PostedValueSC { get; }
        InventoryPostingCCDNumbers InventoryPostingCCDNumbers { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InventoryPostingLine Item(object vtIndex);
        InventoryPostingLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryPostingLineUoM
    {
        int DocumentEntry { get; }
        int LineNumber { get; }
        int ChildNumber { get; }
        double UoMCountedQuantity { get; set; }
        double ItemsPerUnit { get; }
        double CountedQuantity { get; set; }
        string UoMCode { get; set; }
        string BarCode { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingLineUoMs
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InventoryPostingLineUoM Item(object vtIndex);
        InventoryPostingLineUoM Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryPostingParams
    {
        int DocumentEntry { get; set; }
        int DocumentNumber { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InventoryPostingParams Item(object vtIndex);
        InventoryPostingParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryPostingSerialNumber
    {
        int DocumentEntry { get; }
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        System.DateTime ExpiryDate { get; set; }
        System.DateTime ManufactureDate { get; set; }
        System.DateTime ReceptionDate { get; set; }
        System.DateTime WarrantyStart { get; set; }
        System.DateTime WarrantyEnd { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        string BatchID { get; set; }
        int SystemSerialNumber { get; set; }
        int BaseLineNumber { get; set; }
        double Quantity { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface InventoryPostingSerialNumbers
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        InventoryPostingSerialNumber Item(object vtIndex);
        InventoryPostingSerialNumber Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface InventoryPostingsService
    {
        dynamic GetDataInterface(InventoryPostingsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        InventoryPosting Get(InventoryPostingParams pIInventoryPostingParams);
        InventoryPostingParams Add(InventoryPosting pIInventoryPosting);
        void Update(InventoryPosting pIInventoryPosting);
        InventoryPostingParamsCollection GetList();
        void SetCopyOption(InventoryPostingCopyOption pIInventoryPostingCopyOption);
    }

    public partial interface InvokeParams
    {
        string Value { get; set; }
    }

    public partial interface ItemBarCodes
    {
        int Count { get; }
        int AbsEntry { get; set; }
        int UoMEntry { get; set; }
        string BarCode { get; set; }
        string FreeText { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ItemCycleCount
    {
        int Count { get; }
        UserFields UserFields { get; }
        int CycleCode { get; set; }
        BoYesNoEnum Alert { get; set; }
        DateTime NextCountingDate { get; set; }
        DateTime AlertTime { get; set; }
        int DestinationUser { get; set; }
        string WarehouseCode { get; set; }
    }

    public partial interface ItemGroups
    {
        string PriceDifferencesAccount { get; set; }
        string StockInflationAdjustAccount { get; set; }
        double MinimumOrderQuantity { get; set; }
        int OrderInterval { get; set; }
        string ExchangeRateDifferencesAccount { get; set; }
        string IncreasingAccount { get; set; }
        string StockInflationOffsetAccount { get; set; }
        BoProcurementMethod ProcurementMethod { get; set; }
        string PurchaseOffsetAccount { get; set; }
        BoInventorySystem InventorySystem { get; set; }
        string WIPMaterialVarianceAccount { get; set; }
        BoPlanningSystem PlanningSystem { get; set; }
        string PurchaseAccount { get; set; }
        string ReturningAccount { get; set; }
        string CostInflationAccount { get; set; }
        string ExpensesAccount { get; set; }
        string RevenuesAccount { get; set; }
        string TransfersAccount { get; set; }
        int LeadTime { get; set; }
        double OrderMultiple { get; set; }
        string CostInflationOffsetAccount { get; set; }
        string InventoryAccount { get; set; }
        string DecreaseGLAccount { get; set; }
        int Number { get; }
        string GoodsClearingAccount { get; set; }
        string IncreaseGLAccount { get; set; }
        string ForeignRevenuesAccount { get; set; }
        BoYesNoEnum Alert { get; set; }
        string WIPMaterialAccount { get; set; }
        string ShippedGoodsAccount { get; set; }
        string ExemptRevenuesAccount { get; set; }
        string DecreasingAccount { get; set; }
        string VATInRevenueAccount { get; set; }
        string VarianceAccount { get; set; }
        string EUExpensesAccount { get; set; }
        string ForeignExpensesAccount { get; set; }
        int CycleCode { get; set; }
        string CostAccount { get; set; }
        string EURevenuesAccount { get; set; }
        string PAReturnAccount { get; set; }
        string GroupName { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string ExpenseClearingAct { get; set; }
        string PurchaseCreditAcc { get; set; }
        string EUPurchaseCreditAcc { get; set; }
        string ForeignPurchaseCreditAcc { get; set; }
        string SalesCreditAcc { get; set; }
        string SalesCreditEUAcc { get; set; }
        string ExemptedCredits { get; set; }
        string SalesCreditForeignAcc { get; set; }
        string ExpenseOffsetAccount { get; set; }
        string NegativeInventoryAdjustmentAccount { get; set; }
        string WHIncomingCenvatAccount { get; set; }
        string WHOutgoingCenvatAccount { get; set; }
        string StockInTransitAccount { get; set; }
        string WipOffsetProfitAndLossAccount { get; set; }
        string InventoryOffsetProfitAndLossAccount { get; set; }
        int ToleranceDays { get; set; }
        ItemGroups_WarehouseInfo WarehouseInfo { get; }
        int DefaultUoMGroup { get; set; }
        int DefaultInventoryUoM { get; set; }
        string PurchaseBalanceAccount { get; set; }
        BoMRPComponentWarehouse ComponentWarehouse { get; set; }
        ItemClassEnum ItemClass { get; set; }
        BoYesNoEnum RawMaterial { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int GroupCode);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface ItemGroups_WarehouseInfo
    {
        int Count { get; }
        int ItemGroupCode { get; }
        string WarehouseCode { get; set; }
        int DefaultBin { get; set; }
        BoYesNoEnum DefaultBinEnforced { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface ItemIntrastatExtension
    {
        string ItemCode { get; }
        int CommodityCode { get; set; }
        int SupplementaryUnit { get; set; }
        double FactorOfSupplementaryUnit { get; set; }
        int ImportRegionState { get; set; }
        int ExportRegionState { get; set; }
        int ImportNatureOfTransaction { get; set; }
        int ExportNatureOfTransaction { get; set; }
        int ImportStatisticalProcedure { get; set; }
        int ExportStatisticalProcedure { get; set; }
        string CountryOfOrigin { get; set; }
        int ServiceCode { get; set; }
        BoDocumentTypes Type { get; set; }
        BoServiceSupplyMethods ServiceSupplyMethod { get; set; }
        BoServicePaymentMethods ServicePaymentMethod { get; set; }
        string ImportRegionCountry { get; set; }
        string ExportRegionCountry { get; set; }
        BoYesNoEnum UseWeightInCalculation { get; set; }
        BoYesNoEnum IntrastatRelevant { get; set; }
        string StatisticalCode { get; }
    }

    public partial interface ItemLocalizationInfos
    {
        int Count { get; }
        string ItemCode { get; }
        string IncomeNature { get; set; }
        void Add();
        void SetCurrentLine(int LineNumber);
        void Delete();
    }

    public partial interface ItemPriceParams
    {
        string CardCode { get; set; }
        string ItemCode { get; set; }
        int UoMEntry { get; set; }
        int BlanketAgreementNumber { get; set; }
        int BlanketAgreementLine { get; set; }
        double UoMQuantity { get; set; }
        double InventoryQuantity { get; set; }
        System.DateTime Date { get; set; }
        string Currency { get; set; }
        int PriceList { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ItemPriceReturnParams
    {
        double Price { get; }
        double Discount { get; }
        string Currency { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ItemProperties
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Number { get; }
        string PropertyName { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupCode);
        int Update();
    }

    public partial interface Items
    {
        UserFields UserFields { get; }
        string ItemCode { get; set; }
        string ItemName { get; set; }
        string ForeignName { get; set; }
        int ItemsGroupCode { get; set; }
        int CustomsGroupCode { get; set; }
        string SalesVATGroup { get; set; }
        string BarCode { get; set; }
        BoYesNoEnum VatLiable { get; set; }
        BoYesNoEnum PurchaseItem { get; set; }
        BoYesNoEnum SalesItem { get; set; }
        BoYesNoEnum InventoryItem { get; set; }
        string IncomeAccount { get; set; }
        string ExemptIncomeAccount { get; set; }
        string ExpanseAccount { get; set; }
        string Mainsupplier { get; set; }
        string SupplierCatalogNo { get; set; }
        string PurchaseUnit { get; set; }
        double PurchaseItemsPerUnit { get; set; }
        double DesiredInventory { get; set; }
        double MinInventory { get; set; }
        string SalesUnit { get; set; }
        double SalesItemsPerUnit { get; set; }
        string Picture { get; set; }
        string User_Text { get; set; }
        string SerialNum { get; set; }
        double CommissionPercent { get; set; }
        double CommissionSum { get; set; }
        int CommissionGroup { get; set; }
        BoItemTreeTypes TreeType { get; }
        BoYesNoEnum AssetItem { get; set; }
        double SalesUnitHeight { get; set; }
        double SalesUnitVolume { get; set; }
        string DataExportCode { get; set; }
        /// <summary>
        /// The item property flags are a plain indexer on Items in this stub, so they are read as
        /// item[i]. In SAP's DI API they are the indexed Properties member, which C# reaches
        /// through get_Properties and set_Properties.
        /// </summary>
        BoYesNoEnum this[int Index] { get; set; }
        Items_Prices PriceList { get; }
        int Manufacturer { get; set; }
        double QuantityOnStock { get; }
        double QuantityOrderedFromVendors { get; }
        double QuantityOrderedByCustomers { get; }
        BoYesNoEnum ManageSerialNumbers { get; set; }
        BoYesNoEnum ManageBatchNumbers { get; set; }
        BoYesNoEnum Valid { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        string ValidRemarks { get; set; }
        BoYesNoEnum Frozen { get; set; }
        DateTime FrozenFrom { get; set; }
        DateTime FrozenTo { get; set; }
        string FrozenRemarks { get; set; }
        DataBrowser Browser { get; }
        string SalesPackagingUnit { get; set; }
        double SalesQtyPerPackUnit { get; set; }
        double SalesUnitLength { get; set; }
        double SalesUnitWidth { get; set; }
        int SalesVolumeUnit { get; set; }
        double SalesUnitWeight { get; set; }
        string PurchasePackagingUnit { get; set; }
        double PurchaseQtyPerPackUnit { get; set; }
        double PurchaseUnitLength { get; set; }
        double PurchaseUnitWidth { get; set; }
        double PurchaseUnitHeight { get; set; }
        double PurchaseUnitVolume { get; set; }
        int PurchaseVolumeUnit { get; set; }
        double PurchaseUnitWeight { get; set; }
        string PurchaseVATGroup { get; set; }
        double SalesFactor1 { get; set; }
        double SalesFactor2 { get; set; }
        double SalesFactor3 { get; set; }
        double SalesFactor4 { get; set; }
        double PurchaseFactor1 { get; set; }
        double PurchaseFactor2 { get; set; }
        double PurchaseFactor3 { get; set; }
        double PurchaseFactor4 { get; set; }
        double MovingAveragePrice { get; }
        int SalesLengthUnit { get; set; }
        int SalesWidthUnit { get; set; }
        int SalesHeightUnit { get; set; }
        int SalesWeightUnit { get; set; }
        int PurchaseWidthUnit { get; set; }
        int PurchaseLengthUnit { get; set; }
        int PurchaseHeightUnit { get; set; }
        int PurchaseWeightUnit { get; set; }
        string ForeignRevenuesAccount { get; set; }
        string ECRevenuesAccount { get; set; }
        string ForeignExpensesAccount { get; set; }
        string ECExpensesAccount { get; set; }
        double AvgStdPrice { get; set; }
        string DefaultWarehouse { get; set; }
        int ShipType { get; set; }
        BoGLMethods GLMethod { get; set; }
        BoTaxTypes TaxType { get; set; }
        ItemWarehouseInfo WhsInfo { get; }
        double MaxInventory { get; set; }
        BoYesNoEnum ManageStockByWarehouse { get; set; }
        int PurchaseHeightUnit1 { get; set; }
        double PurchaseUnitHeight1 { get; set; }
        int PurchaseLengthUnit1 { get; set; }
        double PurchaseUnitLength1 { get; set; }
        int PurchaseWeightUnit1 { get; set; }
        double PurchaseUnitWeight1 { get; set; }
        int PurchaseWidthUnit1 { get; set; }
        double PurchaseUnitWidth1 { get; set; }
        int SalesHeightUnit1 { get; set; }
        double SalesUnitHeight1 { get; set; }
        int SalesLengthUnit1 { get; set; }
        double SalesUnitLength1 { get; set; }
        int SalesWeightUnit1 { get; set; }
        double SalesUnitWeight1 { get; set; }
        int SalesWidthUnit1 { get; set; }
        double SalesUnitWidth1 { get; set; }
        BoYesNoEnum ForceSelectionOfSerialNumber { get; set; }
        BoYesNoEnum ManageSerialNumbersOnReleaseOnly { get; set; }
        BoYesNoEnum WTLiable { get; set; }
        string BaseUnitName { get; set; }
        string ItemCountryOrg { get; set; }
        string SWW { get; set; }
        string ApTaxCode { get; set; }
        string ArTaxCode { get; set; }
        BoInventorySystem CostAccountingMethod { get; set; }
        string WarrantyTemplate { get; set; }
        BoYesNoEnum IndirectTax { get; set; }
        BoIssueMethod IssueMethod { get; set; }
        BoManageMethod SRIAndBatchManageMethod { get; set; }
        BoYesNoEnum IsPhantom { get; set; }
        string InventoryUOM { get; set; }
        BoPlanningSystem PlanningSystem { get; set; }
        BoProcurementMethod ProcurementMethod { get; set; }
        string OrderIntervals { get; set; }
        double OrderMultiple { get; set; }
        int LeadTime { get; set; }
        double MinOrderQuantity { get; set; }
        ItemTypeEnum ItemType { get; set; }
        ItemClassEnum ItemClass { get; set; }
        int OutgoingServiceCode { get; set; }
        int IncomingServiceCode { get; set; }
        int ServiceGroup { get; set; }
        int NCMCode { get; set; }
        BoMaterialTypes MaterialType { get; set; }
        int MaterialGroup { get; set; }
        int ProductSource { get; set; }
        BoYesNoEnum AutoCreateSerialNumbersOnRelease { get; set; }
        int DNFEntry { get; set; }
        string GTSItemSpec { get; set; }
        string GTSItemTaxCategory { get; set; }
        Items_PreferredVendors PreferredVendors { get; }
        int FuelID { get; set; }
        string BeverageTableCode { get; set; }
        string BeverageGroupCode { get; set; }
        int BeverageCommercialBrandCode { get; set; }
        int Series { get; set; }
        int ToleranceDays { get; set; }
        ItemLocalizationInfos LocalizationInfos { get; }
        TypeOfAdvancedRulesEnum TypeOfAdvancedRules { get; set; }
        BoYesNoEnum NoDiscounts { get; set; }
        string AssetClass { get; set; }
        string AssetGroup { get; set; }
        string InventoryNumber { get; set; }
        int Technician { get; set; }
        int Employee { get; set; }
        int Location { get; set; }
        BoYesNoEnum StatisticalAsset { get; set; }
        BoYesNoEnum Cession { get; set; }
        BoYesNoEnum DeactivateAfterUsefulLife { get; set; }
        AssetStatusEnum AssetStatus { get; }
        DateTime CapitalizationDate { get; set; }
        BoYesNoEnum ManageByQuantity { get; }
        ItemsProjects Projects { get; }
        ItemsDistributionRules DistributionRules { get; }
        ItemsDepreciationParameters DepreciationParameters { get; }
        ItemsPeriodControls PeriodControls { get; }
        int UoMGroupEntry { get; set; }
        int InventoryUoMEntry { get; set; }
        int DefaultSalesUoMEntry { get; set; }
        int DefaultPurchasingUoMEntry { get; set; }
        ItemUnitOfMeasurements UnitOfMeasurements { get; }
        string DepreciationGroup { get; set; }
        string AssetSerialNumber { get; set; }
        IssuePrimarilyByEnum IssuePrimarilyBy { get; set; }
        ItemsAttributeGroups AttributeGroups { get; }
        ItemIntrastatExtension IntrastatExtension { get; }
        ItemBarCodes BarCodes { get; }
        string DefaultCountingUnit { get; }
        double CountingItemsPerUnit { get; }
        int DefaultCountingUoMEntry { get; set; }
        BoYesNoEnum Excisable { get; set; }
        int ChapterID { get; set; }
        string ScsCode { get; set; }
        SpecialProductTypeEnum SpProdType { get; set; }
        double InventoryWeight { get; set; }
        int InventoryWeightUnit { get; set; }
        double InventoryWeight1 { get; set; }
        int InventoryWeightUnit1 { get; set; }
        BoMRPComponentWarehouse ComponentWarehouse { get; set; }
        double ProdStdCost { get; set; }
        BoYesNoEnum InCostRollup { get; set; }
        BoYesNoEnum VirtualAssetItem { get; set; }
        BoYesNoEnum EnforceAssetSerialNumbers { get; set; }
        int AttachmentEntry { get; set; }
        string LinkedResource { get; }
        BoYesNoEnum GSTRelevnt { get; set; }
        int SACEntry { get; set; }
        GSTTaxCategoryEnum GSTTaxCategory { get; set; }
        DateTime UpdateDate { get; }
        DateTime UpdateTime { get; }
        double CapitalGoodsOnHoldPercent { get; set; }
        double CapitalGoodsOnHoldLimit { get; set; }
        double AssessableValue { get; set; }
        int ServiceCategoryEntry { get; set; }
        double AssVal4WTR { get; set; }
        int PricingUnit { get; set; }
        SOIExcisableTypeEnum SOIExcisable { get; set; }
        string TNVED { get; set; }
        DateTime CreateDate { get; }
        DateTime CreateTime { get; }
        BoYesNoEnum ImportedItem { get; set; }
        int UpdateFromXML(string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        int Add();
        bool GetByKey(string ItemCode);
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        int Cancel();
        int Close();
    }

    public partial interface Items_PreferredVendors
    {
        string BPCode { get; set; }
        int Count { get; }
        UserFields UserFields { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface Items_Prices
    {
        int Count { get; }
        int PriceList { get; }
        string PriceListName { get; }
        double Price { get; set; }
        string Currency { get; set; }
        UserFields UserFields { get; }
        double AdditionalPrice1 { get; set; }
        string AdditionalCurrency1 { get; set; }
        double AdditionalPrice2 { get; set; }
        string AdditionalCurrency2 { get; set; }
        UoMPrices UoMPrices { get; }
        int BasePriceList { get; set; }
        double Factor { get; set; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface ItemsAttributeGroups
    {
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
        string Attribute11 { get; set; }
        string Attribute12 { get; set; }
        string Attribute13 { get; set; }
        string Attribute14 { get; set; }
        string Attribute15 { get; set; }
        string Attribute16 { get; set; }
        string Attribute17 { get; set; }
        string Attribute18 { get; set; }
        string Attribute19 { get; set; }
        string Attribute20 { get; set; }
        string Attribute21 { get; set; }
        string Attribute22 { get; set; }
        string Attribute23 { get; set; }
        string Attribute24 { get; set; }
        string Attribute25 { get; set; }
        string Attribute26 { get; set; }
        string Attribute27 { get; set; }
        string Attribute28 { get; set; }
        string Attribute29 { get; set; }
        string Attribute30 { get; set; }
        string Attribute31 { get; set; }
        string Attribute32 { get; set; }
        int Attribute33 { get; set; }
        int Attribute34 { get; set; }
        int Attribute35 { get; set; }
        int Attribute36 { get; set; }
        int Attribute37 { get; set; }
        int Attribute38 { get; set; }
        int Attribute39 { get; set; }
        int Attribute40 { get; set; }
        int Attribute41 { get; set; }
        int Attribute42 { get; set; }
        DateTime Attribute43 { get; set; }
        DateTime Attribute44 { get; set; }
        DateTime Attribute45 { get; set; }
        DateTime Attribute46 { get; set; }
        DateTime Attribute47 { get; set; }
        double Attribute48 { get; set; }
        double Attribute49 { get; set; }
        double Attribute50 { get; set; }
        double Attribute51 { get; set; }
        double Attribute52 { get; set; }
        double Attribute53 { get; set; }
        double Attribute54 { get; set; }
        double Attribute55 { get; set; }
        double Attribute56 { get; set; }
        double Attribute57 { get; set; }
        double Attribute58 { get; set; }
        double Attribute59 { get; set; }
        double Attribute60 { get; set; }
        double Attribute61 { get; set; }
        double Attribute62 { get; set; }
        double Attribute63 { get; set; }
        double Attribute64 { get; set; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ItemsDepreciationParameters
    {
        string FiscalYear { get; set; }
        string DepreciationArea { get; set; }
        DateTime DepreciationStartDate { get; set; }
        DateTime DepreciationEndDate { get; }
        int UsefulLife { get; set; }
        double RemainingLife { get; }
        string DepreciationType { get; set; }
        int Count { get; }
        int TotalUnitsInUsefulLife { get; set; }
        int RemainingUnits { get; }
        int StandardUnits { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface ItemsDistributionRules
    {
        int LineNumber { get; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ItemsPeriodControls
    {
        string FiscalYear { get; set; }
        string DepreciationArea { get; set; }
        int SubPeriod { get; set; }
        BoYesNoEnum DepreciationStatus { get; set; }
        double Factor { get; set; }
        int Count { get; }
        int ActualUnits { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface ItemsProjects
    {
        int LineNumber { get; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        string Project { get; set; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ItemUnitOfMeasurements
    {
        int Count { get; }
        ItemUoMTypeEnum UoMType { get; set; }
        int UoMEntry { get; set; }
        int DefaultBarcode { get; set; }
        int DefaultPackage { get; set; }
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
        ItemUoMPackages Packages { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ItemUoMPackages
    {
        int Count { get; }
        ItemUoMTypeEnum UoMType { get; set; }
        int UoMEntry { get; set; }
        int PackageTypeEntry { get; set; }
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
        double QuantityPerPackage { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ItemWarehouseInfo
    {
        int Count { get; }
        double MaximalStock { get; set; }
        double MinimalOrder { get; set; }
        double StandardAveragePrice { get; set; }
        BoYesNoEnum Locked { get; set; }
        string InventoryAccount { get; set; }
        string CostAccount { get; set; }
        string TransferAccount { get; set; }
        string RevenuesAccount { get; set; }
        string VarienceAccount { get; set; }
        string DecreasingAccount { get; set; }
        string IncreasingAccount { get; set; }
        string ReturningAccount { get; set; }
        string ExpensesAccount { get; set; }
        string EURevenuesAccount { get; set; }
        string EUExpensesAccount { get; set; }
        string ForeignRevenueAcc { get; set; }
        string ForeignExpensAcc { get; set; }
        string ExemptIncomeAcc { get; set; }
        string PriceDifferenceAcc { get; set; }
        double MinimalStock { get; set; }
        string WarehouseCode { get; set; }
        double InStock { get; }
        double Committed { get; }
        double Ordered { get; }
        double CountedQuantity { get; }
        BoYesNoEnum WasCounted { get; }
        double Counted { get; }
        UserFields UserFields { get; }
        string WipVarianceAccount { get; set; }
        string ExpenseClearingAct { get; set; }
        string PurchaseCreditAcc { get; set; }
        string EUPurchaseCreditAcc { get; set; }
        string ForeignPurchaseCreditAcc { get; set; }
        string SalesCreditAcc { get; set; }
        string SalesCreditEUAcc { get; set; }
        string ExemptedCredits { get; set; }
        string SalesCreditForeignAcc { get; set; }
        string ExpenseOffsettingAccount { get; set; }
        string WipAccount { get; set; }
        string GoodsClearingAcct { get; set; }
        string ExchangeRateDifferencesAcct { get; set; }
        ItemCycleCount ItemCycleCount { get; }
        string NegativeInventoryAdjustmentAccount { get; set; }
        string CostInflationAccount { get; set; }
        string CostInflationOffsetAccount { get; set; }
        string GLDecreaseAcct { get; set; }
        string GLIncreaseAcct { get; set; }
        string PAReturnAcct { get; set; }
        string PurchaseAcct { get; set; }
        string PurchaseOffsetAcct { get; set; }
        string ShippedGoodsAccount { get; set; }
        string StockInflationOffsetAccount { get; set; }
        string StockInflationAdjustAccount { get; set; }
        string VATInRevenueAccount { get; set; }
        string WHIncomingCenvatAccount { get; set; }
        string WHOutgoingCenvatAccount { get; set; }
        string StockInTransitAccount { get; set; }
        string WipOffsetProfitAndLossAccount { get; set; }
        string InventoryOffsetProfitAndLossAccount { get; set; }
        int DefaultBin { get; set; }
        BoYesNoEnum DefaultBinEnforced { get; set; }
        string PurchaseBalanceAccount { get; set; }
        string ItemCode { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public enum ImportOrExportTypeEnum
    {
        et_IpmortsOrExports,
        et_SEZ_Developer,
        et_SEZ_Unit,
        et_Deemed_ImportsOrExports,
    }

    public enum IndiaSacCodeServiceDataInterfaces
    {
        iscIndiaSacCode,
        iscIndiaSacCodeParamsCollection,
        iscIndiaSacCodeParams,
    }

    public enum InstallmentPaymentsPossiblityEnum
    {
        ippYes,
        ippNo,
        ippCr,
        ippRd,
    }

    public enum IntegrationPackagesConfigureServiceDataInterfaces
    {
        ipcsIntegrationPackageConfigure,
        ipcsIntegrationPackagesParams,
        ipcsIntegrationPackageParams,
    }

    public enum InternalReconciliationsServiceDataInterfaces
    {
        irsInternalReconciliation = 0,
        irsInternalReconciliationParams = 1,
        irsInternalReconciliationOpenTransParams = 2,
        irsInternalReconciliationOpenTrans = 3,
    }

    public enum IntrastatConfigurationEnum
    {
        enAdditionalMeasureUnit = 0,
        enCommodityCodes = 1,
        enCustomProcedures = 2,
        enIncoterms = 3,
        enNatureOfTransactions = 4,
        enPortsOfEntryAndExit = 5,
        enServiceCodes = 6,
        enStatisticalProcedures = 7,
        enTransportModes = 8,
        enRegions = 9,
    }

    public enum IntrastatConfigurationServiceDataInterfaces
    {
        icsIntrastatConfiguration = 0,
        icsIntrastatConfigurationCollectionParams = 1,
        icsIntrastatConfigurationParams = 2,
    }

    public enum InvBaseDocTypeEnum
    {
        Default = 0,
        Empty = 1,
        PurchaseDeliveryNotes = 2,
        InventoryGeneralEntry = 3,
        WarehouseTransfers = 4,
        InventoryTransferRequest = 5,
    }

    public enum InventoryAccountTypeEnum
    {
        iatExpenses = 0,
        iatRevenues = 1,
        iatExemptIncome = 2,
        iatInventory = 3,
        iatCost = 4,
        iatTransfer = 5,
        iatVarience = 6,
        iatPriceDifference = 7,
        iatNegativeInventoryAdjustment = 8,
        iatDecreasing = 9,
        iatIncreasing = 10,
        iatReturning = 11,
        iatEURevenues = 12,
        iatEUExpenses = 13,
        iatForeignRevenue = 14,
        iatForeignExpens = 15,
        iatPurchase = 16,
        iatPAReturn = 17,
        iatPurchaseOffset = 18,
        iatExchangeRateDifferences = 19,
        iatGoodsClearing = 20,
        iatGLDecrease = 21,
        iatGLIncrease = 22,
        iatWip = 23,
        iatWipVariance = 24,
        iatWipOffsetProfitAndLoss = 25,
        iatInventoryOffsetProfitAndLoss = 26,
        iatStockInflationAdjust = 27,
        iatStockInflationOffset = 28,
        iatCostInflation = 29,
        iatCostInflationOffset = 30,
        iatExpenseClearing = 31,
        iatExpenseOffsetting = 32,
        iatStockInTransit = 33,
        iatShippedGoods = 34,
        iatVATInRevenue = 35,
        iatSalesCredit = 36,
        iatPurchaseCredit = 37,
        iatExemptedCredits = 38,
        iatSalesCreditForeign = 39,
        iatForeignPurchaseCredit = 40,
        iatSalesCreditEU = 41,
        iatEUPurchaseCredit = 42,
        iatPurchaseBalance = 43,
        iatWHIncomingCenvat = 44,
        iatWHOutgoingCenvat = 45,
        iatFreeOfChargeSales = 46,
        iatFreeOfChargePurchase = 47,
    }

    public enum InventoryCountingsServiceDataInterfaces
    {
        icsInventoryCounting = 0,
        icsInventoryCountingParamsCollection = 1,
        icsInventoryCountingParams = 2,
    }

    public enum InventoryOpeningBalancePriceSourceEnum
    {
        iobpsByPriceList = 0,
        iobpsLastEvaluatedPrice = 1,
        iobpsItemCost = 2,
    }

    public enum InventoryOpeningBalancesServiceDataInterfaces
    {
        iobsInventoryOpeningBalance = 0,
        iobsInventoryOpeningBalanceParamsCollection = 1,
        iobsInventoryOpeningBalanceParams = 2,
    }

    public enum InventoryPostingCopyOptionEnum
    {
        ipcoNoCountersDiff = 0,
        ipcoIndividual1CountedQuantity = 1,
        ipcoIndividual2CountedQuantity = 2,
        ipcoIndividual3CountedQuantity = 3,
        ipcoIndividual4CountedQuantity = 4,
        ipcoIndividual5CountedQuantity = 5,
        ipcoTeamCountedQuantity = 6,
    }

    public enum InventoryPostingPriceSourceEnum
    {
        ippsByPriceList = 0,
        ippsLastEvaluatedPrice = 1,
        ippsItemCost = 2,
    }

    public enum InventoryPostingsServiceDataInterfaces
    {
        ipsInventoryPosting = 0,
        ipsInventoryPostingParamsCollection = 1,
        ipsInventoryPostingParams = 2,
        ipsInventoryPostingCopyOption = 3,
    }

    public enum IssuePrimarilyByEnum
    {
        ipbSerialAndBatchNumbers = 0,
        ipbBinLocations = 1,
    }

    public enum ItemClassEnum
    {
        itcService = 1,
        itcMaterial = 2,
    }

    public enum ItemTypeEnum
    {
        itItems = 0,
        itLabor = 1,
        itTravel = 2,
        itFixedAssets = 3,
    }

    public enum ItemUoMTypeEnum
    {
        iutPurchasing = 0,
        iutSales = 1,
        iutInventory = 2,
    }
}
