// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface FAAccountDetermination
    {
        string Code { get; set; }
        string Description { get; set; }
        string AssetBalanceSheetAccount { get; set; }
        string ClearingAccountAcquisition { get; set; }
        string RevaluationReserveAccount { get; set; }
        string RevaluationReserveClearing { get; set; }
        string OrdinaryDepreciation { get; set; }
        string AccumulatedOrdinaryDepr { get; set; }
        string UnplannedDepreciation { get; set; }
        string AccumulatedUnplannedDepr { get; set; }
        string SpecialDepreciation { get; set; }
        string AccumulatedSpecialDepr { get; set; }
        string RevenuefromAssetSalesNet { get; set; }
        string RetirementwithExpenseNet { get; set; }
        string RetirementwithRevenueNet { get; set; }
        string LeavewithExpenseNBVGross { get; set; }
        string LeavewithRevenueNBVGross { get; set; }
        string RevenueAccountforRetirement { get; set; }
        string RevenueClearingAccount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FAAccountDeterminationParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FAAccountDeterminationParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        FAAccountDeterminationParams Item(object vtIndex);
        FAAccountDeterminationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface FAAccountDeterminationsService
    {
        dynamic GetDataInterface(FAAccountDeterminationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        FAAccountDetermination Get(FAAccountDeterminationParams pIFAAccountDeterminationParams);
        FAAccountDeterminationParams Add(FAAccountDetermination pIFAAccountDetermination);
        void Delete(FAAccountDeterminationParams pIFAAccountDeterminationParams);
        void Update(FAAccountDetermination pIFAAccountDetermination);
        FAAccountDeterminationParamsCollection GetList();
    }

    public partial interface FactoringIndicators
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string IndicatorCode { get; set; }
        string IndicatorName { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        int Add();
        int Update();
    }

    public partial interface FeatureStatus
    {
        string FeatureID { get; }
        BoYesNoEnum Blocked { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FeatureStatusCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        FeatureStatus Item(object vtIndex);
        FeatureStatus Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface IField
    {
        string Name { get; }
        BoFieldTypes Type { get; }
        int Size { get; }
        dynamic Value { get; set; }
        string Description { get; }
        string ValidValue { get; set; }
        ValidValues ValidValues { get; }
        BoFldSubTypes SubType { get; }
        string LinkedTable { get; }
        string DefaultValue { get; }
        BoYesNoEnum Mandatory { get; }
        int FieldID { get; }
        string Table { get; }
        BoYesNoEnum IsNull();
        int SetNullValue();
    }

    public partial interface IFields
    {
        int Count { get; }
        Field Item(object Index);
        System.Collections.IEnumerator GetEnumerator();
    }

    public partial interface FIFOLayers
    {
        int TransactionSequenceNum { get; set; }
        int LayerID { get; set; }
        double Quantity { get; set; }
        double Price { get; set; }
        double LineTotal { get; set; }
        int Count { get; }
        int BaseLine { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface FinancePeriod
    {
        int AbsoluteEntry { get; }
        string PeriodCode { get; set; }
        string PeriodName { get; set; }
        System.DateTime PostingDateFrom { get; set; }
        System.DateTime PostingDateTo { get; set; }
        System.DateTime ValueDateFrom { get; set; }
        System.DateTime ValueDateTo { get; set; }
        System.DateTime TaxDateFrom { get; set; }
        System.DateTime TaxDateTo { get; set; }
        BoYesNoEnum ActiveforFeed { get; set; }
        BoYesNoEnum Locked { get; set; }
        BoYesNoEnum AdditionalSubPeriods { get; }
        string PeriodIndicator { get; set; }
        int SubNum { get; }
        PeriodStatusEnum PeriodStatus { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FinancePeriodParams
    {
        int AbsoluteEntry { get; set; }
        string PeriodIndicator { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FinancePeriods
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        FinancePeriod Item(object vtIndex);
        FinancePeriod Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface FinancialYear
    {
        int AbsEntry { get; }
        string Code { get; set; }
        string Description { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime EndDate { get; }
        string AssessYear { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FinancialYearParams
    {
        int AbsEntry { get; set; }
        string Code { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FinancialYearsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        FinancialYearParams Item(object vtIndex);
        FinancialYearParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface FinancialYearsService
    {
        dynamic GetDataInterface(FinancialYearsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        FinancialYearParams AddFinancialYear(FinancialYear pIFinancialYear);
        void UpdateFinancialYear(FinancialYear pIFinancialYear);
        void DeleteFinancialYear(FinancialYearParams pIFinancialYearParams);
        FinancialYear GetFinancialYear(FinancialYearParams pIFinancialYearParams);
        FinancialYearsParams GetFinancialYearList();
    }

    public partial interface FiscalPrinter
    {
        string EquipmentNo { get; set; }
        string Model { get; set; }
        string ManufacturerSerialN { get; set; }
        int RegisterNo { get; set; }
        string FiscalDocumentModel { get; set; }
        FiscalPrintersParams FiscalPrintersParams { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FiscalPrinterParams
    {
        string EquipmentNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FiscalPrinterService
    {
        dynamic GetDataInterface(FiscalPrinterServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        FiscalPrinter GetFiscalPrinter(FiscalPrinterParams pIFiscalPrinterParams);
        FiscalPrinterParams AddFiscalPrinter(FiscalPrinter pIFiscalPrinter);
        void UpdateFiscalPrinter(FiscalPrinter pIFiscalPrinter);
        void DeleteFiscalPrinter(FiscalPrinterParams pIFiscalPrinterParams);
        FiscalPrintersParams GetFiscalPrinterList();
    }

    public partial interface FiscalPrintersParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        FiscalPrinterParams Item(object vtIndex);
        FiscalPrinterParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface FixedAssetEndBalance
    {
        double HistoricalAPC { get; set; }
        double AcquisitionCost { get; }
        double NetBookValue { get; }
        double HistoricalNBV { get; }
        double OrdinaryDepreciationValue { get; }
        double UnplanedDepreciationValue { get; }
        double SpecialDepreciationValue { get; }
        double WriteUp { get; }
        double SalvageValue { get; set; }
        double Quantity { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FixedAssetItemsService
    {
        dynamic GetDataInterface(FixedAssetItemsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        FixedAssetValuesParamsCollection GetAssetValuesList(FixedAssetValuesParams pIFixedAssetValuesParams);
        FixedAssetEndBalance GetAssetEndBalance(FixedAssetValuesParams pIFixedAssetValuesParams);
        void UpdateAssetEndBalance(FixedAssetValuesParams pIFixedAssetValuesParams, FixedAssetEndBalance pIFixedAssetEndBalance);
    }

    public partial interface FixedAssetValues
    {
        AssetTransactionTypeEnum TransactionType { get; }
        double AcquisitionCost { get; }
        double Quantity { get; }
        double DepreciationValue { get; }
        double NetBookValue { get; }
        double OrdinaryDepreciationValue { get; }
        double UnplanedDepreciationValue { get; }
        double SpecialDepreciationValue { get; }
        double WriteUp { get; }
        double Appreciation { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FixedAssetValuesParams
    {
        string ItemCode { get; set; }
        string FiscalYear { get; set; }
        string DepreciationArea { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface FixedAssetValuesParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        FixedAssetValues Item(object vtIndex);
        FixedAssetValues Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface FormattedSearches
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string FormID { get; set; }
        string ItemID { get; set; }
        string ColumnID { get; set; }
        BoFormattedSearchActionEnum Action { get; set; }
        int QueryID { get; set; }
        int Index { get; }
        BoYesNoEnum Refresh { get; set; }
        string FieldID { get; set; }
        BoYesNoEnum ForceRefresh { get; set; }
        BoYesNoEnum ByField { get; set; }
        UserValidValues UserValidValues { get; }
        FormattedSearchFields FieldIDs { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lIndex);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface FormattedSearchFields
    {
        int Count { get; }
        string FieldID { get; set; }
        void Add();
        void Remove();
        void SetCurrentLine(int LineNum);
    }

    public partial interface IFormPreferencesService
    {
        dynamic GetDataInterface(FormPreferencesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ColumnsPreferences GetColumnsPreferences(ColumnsPreferencesParams pIColumnsPreferencesParams);
        void UpdateColumnsPreferences(ColumnsPreferencesParams pIColumnsPreferencesParams, ColumnsPreferences pIColumnsPreferences);
    }

    public partial interface Forms1099
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int FormCode { get; }
        string Form1099 { get; set; }
        Boxes1099 Boxes1099 { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lFormCode);
        int Add();
        int Update();
        int Remove();
    }

    public enum FAAccountDeterminationsServiceDataInterfaces
    {
        faadsFAAccountDetermination,
        faadsFAAccountDeterminationParamsCollection,
        faadsFAAccountDeterminationParams,
    }

    public enum FinancialYearsServiceDataInterfaces
    {
        fysFinancialYear,
        fysFinancialYearsParams,
        fysFinancialYearParams,
    }

    public enum FiscalPrinterServiceDataInterfaces
    {
        fpsFiscalPrinter,
        fpsFiscalPrintersParams,
        fpsFiscalPrinterParams,
    }

    public enum FixedAssetItemsServiceDataInterfaces
    {
        faisFixedAssetValues,
        faisFixedAssetValuesCollection,
        faisFixedAssetValuesParams,
        faisFixedAssetEndBalance,
    }

    public enum FolioLetterEnum
    {
        fLetterA,
        fLetterB,
        fLetterC,
        fLetterE,
        fLetterM,
        fLetterR,
    }

    public enum ForecastViewTypeEnum
    {
        fvtDaily = 0,
        fvtWeekly = 1,
        fvtMonthly = 2,
    }

    public enum FormattedSearchByFieldEnum
    {
        fsbfWhenExitingAlteredColumn = 0,
        fsbfWhenFieldChanges = (fsbfWhenExitingAlteredColumn + 1),
        fsbfWhenColumnValueChanges = (fsbfWhenFieldChanges + 1),
    }

    public enum FormPreferencesServiceDataInterfaces
    {
        fpsdiColumnsPreferences,
        fpsdiColumnsPreferencesParams,
    }

    public enum FreightTypeEnum
    {
        ftShipping,
        ftInsurance,
        ftOther,
    }

    public enum FreightTypeForBolloEnum
    {
        ftStandard,
        ftBollo,
    }
}
