// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface LandedCost
    {
        int DocEntry { get; }
        int LandedCostNumber { get; }
        System.DateTime PostingDate { get; set; }
        System.DateTime DueDate { get; set; }
        string VendorCode { get; set; }
        string VendorName { get; set; }
        string Broker { get; set; }
        string BrokerName { get; set; }
        LandedCostDocStatusEnum ClosedDocument { get; set; }
        string FileNumber { get; set; }
        string Remarks { get; set; }
        string Reference { get; set; }
        string DocumentCurrency { get; set; }
        double DocumentRate { get; set; }
        double ProjectedCustoms { get; }
        double ActualCustoms { get; set; }
        double Tax1 { get; set; }
        double Tax2 { get; set; }
        double BeforeTax { get; }
        double Total { get; }
        double TotalFreightCharges { get; }
        double ProjectedCustomsFC { get; }
        double Tax1FC { get; set; }
        double Tax2FC { get; set; }
        double BeforeTaxFC { get; }
        double TotalFC { get; }
        double TotalFreightChargesFC { get; }
        int Series { get; set; }
        BoYesNoEnum CustomsAffectsInventory { get; set; }
        double AmountToBalance { get; }
        double AmountToBalanceFC { get; }
        string BillofLadingNumber { get; set; }
        int TransportType { get; set; }
        int TransactionNumber { get; }
        string JournalRemarks { get; set; }
        LandedCost_ItemLines LandedCost_ItemLines { get; }
        LandedCost_CostLines LandedCost_CostLines { get; }
        double ActualCustomsFC { get; set; }
        int AttachmentEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LandedCost_CostLine
    {
        int DocEntry { get; }
        string LandedCostCode { get; set; }
        LandedCostAllocationByEnum AllocationBy { get; set; }
        double amount { get; set; }
        double AmountFC { get; set; }
        double Factor { get; }
        LCCostTypeEnum CostType { get; set; }
        BoYesNoEnum IncludeForCustoms { get; set; }
        double OpenAmount { get; }
        double OpenAmountFC { get; }
        string Broker { get; set; }
        string BrokerName { get; set; }
        LandedCostCostCategoryEnum CostCategory { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LandedCost_CostLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        LandedCost_CostLine Item(object vtIndex);
        LandedCost_CostLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface LandedCost_ItemLine
    {
        int DocEntry { get; }
        int LineNumber { get; }
        LandedCostBaseDocumentTypeEnum BaseDocumentType { get; set; }
        int BaseEntry { get; set; }
        string Number { get; }
        string ItemDescription { get; }
        double Quantity { get; set; }
        double BaseDocumentPrice { get; set; }
        double Rate { get; }
        double ProjectedCustoms { get; set; }
        double ProjectedCustomsFC { get; set; }
        double Expenditure { get; set; }
        double ExpenditureFC { get; set; }
        double WarehousePrice { get; }
        double WarehousePriceFC { get; }
        double LineTotal { get; }
        double LineTotalFC { get; }
        double Volume { get; set; }
        int VolumeUoM { get; set; }
        double Weight1 { get; set; }
        int Weight1UnitCode { get; set; }
        double Weight2 { get; set; }
        int Weight2UnitCode { get; set; }
        string VendorCode { get; }
        string Reference { get; }
        double FactorWithoutCustoms { get; }
        double FactorWithCustoms { get; }
        string InventoryUOM { get; }
        string BlockNumber { get; set; }
        string ImportLog { get; set; }
        string OriginalWarehouse { get; }
        string Warehouse { get; set; }
        int ReleaseNumber { get; }
        double VariantCosts { get; }
        double FixCosts { get; }
        double VariantCostsFC { get; }
        double FixCostsFC { get; }
        double Customs { get; }
        double CustomsFC { get; }
        double BaseDocumentValueLineTotal { get; }
        double BaseDocumentValueLineTotalFC { get; }
        double AllocatedUnitCostsLineTotal { get; set; }
        double AllocatedUnitCostsLineTotalFC { get; set; }
        double CustomsValue { get; set; }
        double CustomsValueFC { get; set; }
        double TotalCosts { get; }
        double TotalCostsFC { get; }
        double TotalVolume { get; set; }
        int BaseLine { get; set; }
        double TotalLineProjectedCustoms { get; }
        double AllocatedCostsLineTotal { get; }
        double FOBandIncludedCosts { get; }
        double FOBandIncludedCostsFC { get; }
        string Project { get; set; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        int PriceList { get; set; }
        BoYesNoEnum AutomaticExpenditure { get; set; }
        BoYesNoEnum InventoryValuation { get; set; }
        int OriginLine { get; set; }
        string Currency { get; set; }
        double CustomsGroupRate { get; }
        string VatGroup { get; set; }
        double VatPercent { get; }
        double ExciseSum { get; set; }
        double ExciseSumFC { get; set; }
        BoYesNoEnum ExciseAffectStock { get; set; }
        double CustomsCost { get; set; }
        double CustomsCostFC { get; set; }
        BoYesNoEnum CustomsAffectStock { get; set; }
        double CustomsVat { get; set; }
        double CustomsVatFC { get; set; }
        BoYesNoEnum CustomsVatAffectStock { get; set; }
        string CCDNumber { get; set; }
        double CorrectedBaseDocumentValue { get; set; }
        double CorrectedBaseDocumentValueFC { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LandedCost_ItemLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        LandedCost_ItemLine Item(object vtIndex);
        LandedCost_ItemLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface LandedCostParams
    {
        int LandedCostNumber { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LandedCostsCodes
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string Code { get; set; }
        string Name { get; set; }
        BoAllocationByEnum AllocationBy { get; set; }
        string LandedCostsAllocationAccount { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        int Add();
        int Update();
    }

    public partial interface LandedCostsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        LandedCostParams Item(object vtIndex);
        LandedCostParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface LandedCostsService
    {
        dynamic GetDataInterface(LandedCostsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        LandedCostParams AddLandedCost(LandedCost pILandedCost);
        void UpdateLandedCost(LandedCost pILandedCost);
        LandedCost GetLandedCost(LandedCostParams pILandedCostParams);
        LandedCostsParams GetLandedCostList();
        void CloseLandedCost(LandedCostParams pILandedCostParams);
        void CancelLandedCost(LandedCostParams pILandedCostParams);
    }

    public partial interface Layer
    {
        int TransactionSequenceNum { get; set; }
        int LayerID { get; set; }
        string DocNumber { get; }
        TransTypesEnum DocType { get; }
        DateTime EntryDate { get; }
        double CurrentCost { get; }
        double OpenQty { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface Layers
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        Layer Item(object vtIndex);
        Layer Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface LegalData
    {
        int DocEntry { get; }
        BoAPARDocumentTypes SourceObjectType { get; set; }
        int SourceObjectEntry { get; set; }
        DateTime DateOfPrinting { get; set; }
        DateTime TimeOfPrinting { get; set; }
        string PrinterBrand { get; set; }
        string PrinterType { get; set; }
        string PrinterModel { get; set; }
        string PrinterFirmwareVersion { get; set; }
        string PrinterDllVersion { get; set; }
        string FiscalSeries { get; set; }
        string FiscalNumber { get; set; }
        string DocumentNumber { get; set; }
        int FiscalUserID { get; set; }
        LegalDataDetailCollection LegalDataDetailCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LegalDataDetail
    {
        int DocEntry { get; }
        int LineSequence { get; }
        LegalDataLineTypeEnum LineType { get; set; }
        string TaxCode { get; set; }
        double TaxRate { get; set; }
        double amount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LegalDataDetailCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        LegalDataDetail Item(object vtIndex);
        LegalDataDetail Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface LegalDataParams
    {
        int DocEntry { get; set; }
        string SourceObjectType { get; }
        int SourceObjectEntry { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface LegalDataParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        LegalDataParams Item(object vtIndex);
        LegalDataParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface LegalDataService
    {
        dynamic GetDataInterface(LegalDataServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        LegalDataParams Add(LegalData pILegalData);
        void Update(LegalData pILegalData);
        LegalData Get(LegalDataParams pILegalDataParams);
    }

    public partial interface LengthMeasures
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int UnitCode { get; }
        string UnitDisplay { get; set; }
        string UnitName { get; set; }
        string UnitCodeforQuantityDisplay { get; set; }
        double UnitLengthinmm { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lUnitCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface LocalEra
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string EraName { get; }
        DateTime StartDate { get; }
        string Code { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
    }

    public enum LandedCostAllocationByEnum
    {
        asCashValueBeforeCustoms = 0,
        asCashValueAfterCustoms = 1,
        asQuantity = 2,
        asWeight = 3,
        asVolume = 4,
        asEqual = 5,
        asLegalCost = 6,
    }

    public enum LandedCostBaseDocumentTypeEnum
    {
        asDefault = 0,
        asEmpty = 1,
        asGoodsReceiptPO = 2,
        asLandedCosts = 3,
        asPurchaseInvoice = 4,
    }

    public enum LandedCostCostCategoryEnum
    {
        lccc_CustomsVAT = 0,
        lccc_ExciseCost = 1,
        lccc_CustomsDuty = 2,
    }

    public enum LandedCostDocStatusEnum
    {
        lcOpen = 0,
        lcClosed = 1,
    }

    public enum LandedCostsServiceDataInterfaces
    {
        lcsLandedCost = 0,
        lcsLandedCostsParams = 1,
        lcsLandedCostParams = 2,
    }

    public enum LCCostTypeEnum
    {
        asFixedCosts = 0,
        asVariableCosts = 1,
        asLegalCosts = 2,
    }

    public enum LegalDataLineTypeEnum
    {
        ldlt_DocumentTotal = 0,
        ldlt_TaxPerLine = 1,
        ldlt_TotalTax = 2,
    }

    public enum LegalDataServiceDataInterfaces
    {
        ldsLegalData = 0,
        ldsLegalDataParamsCollection = 1,
        ldsLegalDataParams = 2,
    }

    public enum LicenseTypeEnum
    {
        ltSOAIndirect = 20,
        ltSOA = 21,
        ltB1iIndirect = 22,
        ltB1i = 23,
        ltIdirect = 25,
    }

    public enum LicenseUpdateTypeEnum
    {
        ultAssign = 0,
        ultRemove = 1,
    }

    public enum LineStatusTypeEnum
    {
        lst_Open = 0,
        lst_Closed = 1,
    }

    public enum LineTypeEnum
    {
        ltDocument = 0,
        ltRounding = 1,
        ltVat = 2,
    }

    public enum LinkedDocTypeEnum
    {
        ldtEmptyLink = 0,
        ldtSalesOpportunitiesLink = 1,
        ldtSalesQuotationsLink = 2,
        ldtSalesOrdersLink = 3,
        ldtDeliveriesLink = 4,
        ldtARInvoicesLink = 5,
    }

    public enum LinkReferenceTypeEnum
    {
        lrt_00 = 0,
        lrt_01 = 1,
        lrt_02 = 2,
        lrt_03 = 3,
        lrt_04 = 4,
        lrt_05 = 5,
        lrt_06 = 6,
        lrt_07 = 7,
        lrt_08 = 8,
        lrt_MX_08 = 9,
        lrt_MX_09 = 10,
    }

    public enum LogonMethodEnum
    {
        lmBOneIntegrationFramework = 0,
        lmStandardLogon = 1,
        lmNoControl = 2,
    }
}
