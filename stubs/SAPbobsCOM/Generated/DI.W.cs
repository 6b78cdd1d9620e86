// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface WarehouseLocations
    {
        string County { get; set; }
        string Country { get; set; }
        string State { get; set; }
        string PANNumber { get; set; }
        string CERegisterNumber { get; set; }
        string BuildingFloorRoom { get; set; }
        string ManufacturerCode { get; set; }
        string Jurisdiction { get; set; }
        string Street { get; set; }
        string Block { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string CSTNumber { get; set; }
        string ExemptionNumber { get; set; }
        string TANNumber { get; set; }
        string ServiceTaxNumber { get; set; }
        string AssesseeType { get; set; }
        string CompanyType { get; set; }
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        string GSTIN { get; set; }
        BoGSTRegnTypeEnum GstType { get; set; }
        string GSTTDS { get; set; }
        string GSTISD { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string NatureOfBusiness { get; set; }
        string TINNumber { get; set; }
        string RegistrationType { get; }
        string EccNumber { get; set; }
        string CERange { get; set; }
        string CEDivision { get; set; }
        string CECommissionerate { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Code { get; }
        string Name { get; set; }
        string LSTVATNumber { get; set; }
    }

    public partial interface IWarehouses
    {
        string Street { get; set; }
        string StockInflationOffsetAccount { get; set; }
        string ZipCode { get; set; }
        string DecreasingAccount { get; set; }
        string PurchaseAccount { get; set; }
        string EURevenuesAccount { get; set; }
        string ReturningAccount { get; set; }
        string ShippedGoodsAccount { get; set; }
        string StockInflationAdjustAccount { get; set; }
        BoYesNoEnum AllowUseTax { get; set; }
        string CostInflationAccount { get; set; }
        string ForeignExpensesAccount { get; set; }
        string EUExpensesAccount { get; set; }
        string CostInflationOffsetAccount { get; set; }
        string ExpensesClearingAccount { get; set; }
        string PurchaseReturningAccount { get; set; }
        string VATInRevenueAccount { get; set; }
        string FederalTaxID { get; set; }
        int Location { get; set; }
        string Block { get; set; }
        string ExpenseAccount { get; set; }
        string DecreaseGLAccount { get; set; }
        string RevenuesAccount { get; set; }
        string TaxGroup { get; set; }
        string ExemptRevenuesAccount { get; set; }
        string PurchaseOffsetAccount { get; set; }
        string CostOfGoodsSold { get; set; }
        string WarehouseCode { get; set; }
        string State { get; set; }
        string City { get; set; }
        string PriceDifferencesAccount { get; set; }
        string VarianceAccount { get; set; }
        string Country { get; set; }
        string IncreaseGLAccount { get; set; }
        string ExchangeRateDifferencesAccount { get; set; }
        string WIPMaterialAccount { get; set; }
        string WarehouseName { get; set; }
        BoYesNoEnum DropShip { get; set; }
        string WIPMaterialVarianceAccount { get; set; }
        string TransfersAcc { get; set; }
        int InternalKey { get; }
        string ForeignRevenuesAcc { get; set; }
        string BuildingFloorRoom { get; set; }
        string County { get; set; }
        BoYesNoEnum Nettable { get; set; }
        string IncreasingAcc { get; set; }
        string ExpenseOffsetingAct { get; set; }
        string GoodsClearingAcc { get; set; }
        string StockAccount { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int BusinessPlaceID { get; set; }
        string PurchaseCreditAcc { get; set; }
        string EUPurchaseCreditAcc { get; set; }
        string ForeignPurchaseCreditAcc { get; set; }
        string SalesCreditAcc { get; set; }
        string SalesCreditEUAcc { get; set; }
        string ExemptedCredits { get; set; }
        string SalesCreditForeignAcc { get; set; }
        string NegativeInventoryAdjustmentAccount { get; set; }
        string WHShipToName { get; set; }
        BoYesNoEnum Excisable { get; set; }
        string WHIncomingCenvatAccount { get; set; }
        string WHOutgoingCenvatAccount { get; set; }
        string StockInTransitAccount { get; set; }
        string WipOffsetProfitAndLossAccount { get; set; }
        string InventoryOffsetProfitAndLossAccount { get; set; }
        string AddressType { get; set; }
        string StreetNo { get; set; }
        int Storekeeper { get; set; }
        string Shipper { get; set; }
        BoYesNoEnum ManageSerialAndBatchNumbers { get; set; }
        string GlobalLocationNumber { get; set; }
        BoYesNoEnum EnableBinLocations { get; set; }
        string BinLocCodeSeparator { get; set; }
        int DefaultBin { get; set; }
        BoYesNoEnum DefaultBinEnforced { get; set; }
        BoDocWhsAutoIssueMethod AutoAllocOnIssue { get; set; }
        BoYesNoEnum EnableReceivingBinLocations { get; set; }
        ReceivingBinLocationsMethodEnum ReceivingBinLocationsBy { get; set; }
        string PurchaseBalanceAccount { get; set; }
        BoYesNoEnum Inactive { get; set; }
        BoYesNoEnum RestrictReceiptToEmptyBinLocation { get; set; }
        BoYesNoEnum ReceiveUpToMaxQuantity { get; set; }
        AutoAllocOnReceiptMethodEnum AutoAllocOnReceipt { get; set; }
        BoYesNoEnum ReceiveUpToMaxWeight { get; set; }
        ReceivingUpToMethodEnum ReceiveUpToMethod { get; set; }
        string TaxOffice { get; set; }
        string AddressName2 { get; set; }
        string AddressName3 { get; set; }
        BoYesNoEnum External { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string WhsCode);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface WarehouseSublevelCode
    {
        int WarehouseSublevel { get; set; }
        string Code { get; set; }
        string Description { get; set; }
        int AbsEntry { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WarehouseSublevelCodeCollectionParams
    {
        int Count { get; }
        WarehouseSublevelCodeParams Item(object vtIndex);
        WarehouseSublevelCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WarehouseSublevelCodeParams
    {
        System.Int32 WarehouseSublevel { get; set; }
        System.String Code { get; set; }
        System.Int32 AbsEntry { get; set; }
        void ToXMLFile(System.String bstrFileName);
        System.String ToXMLString();
        System.String GetXMLSchema();
        void FromXMLFile(System.String bstrFileName);
        void FromXMLString(System.String bstrXML);
    }

    public partial interface WarehouseSublevelCodesService
    {
        dynamic GetDataInterface(WarehouseSublevelCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WarehouseSublevelCode Get(WarehouseSublevelCodeParams pIWarehouseSublevelCodeParams);
        WarehouseSublevelCodeParams Add(WarehouseSublevelCode pIWarehouseSublevelCode);
        void Update(WarehouseSublevelCode pIWarehouseSublevelCode);
        void Delete(WarehouseSublevelCodeParams pIWarehouseSublevelCodeParams);
        WarehouseSublevelCodeCollectionParams GetList();
    }

    public partial interface WebClientBookmarkTile
    {
        string Guid { get; set; }
        string Title { get; set; }
        string SubTitle { get; set; }
        string Info { get; set; }
        string BindType { get; set; }
        string UrlTarget { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientBookmarkTileParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientBookmarkTileParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientBookmarkTileParams Item(object vtIndex);
        WebClientBookmarkTileParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientBookmarkTileService
    {
        dynamic GetDataInterface(WebClientBookmarkTileServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientBookmarkTile Get(WebClientBookmarkTileParams pIWebClientBookmarkTileParams);
        WebClientBookmarkTileParams Add(WebClientBookmarkTile pIWebClientBookmarkTile);
        void Update(WebClientBookmarkTile pIWebClientBookmarkTile);
        void Delete(WebClientBookmarkTileParams pIWebClientBookmarkTileParams);
        WebClientBookmarkTileParamsCollection GetList();
    }

    public partial interface WebClientDashboard
    {
        string Guid { get; set; }
        int UserID { get; set; }
        string Content { get; set; }
        BoYesNoEnum Sys { get; set; }
        WebClientDashboardCards WebClientDashboardCards { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientDashboardCard
    {
        string Guid { get; set; }
        int UserID { get; set; }
        string Content { get; set; }
        BoYesNoEnum Sys { get; set; }
        string Version { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientDashboardCards
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientDashboardCard Item(object vtIndex);
        WebClientDashboardCard Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientDashboardParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientDashboardParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientDashboardParams Item(object vtIndex);
        WebClientDashboardParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientDashboardService
    {
        dynamic GetDataInterface(WebClientDashboardServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientDashboard Get(WebClientDashboardParams pIWebClientDashboardParams);
        WebClientDashboardParams Add(WebClientDashboard pIWebClientDashboard);
        void Update(WebClientDashboard pIWebClientDashboard);
        void Delete(WebClientDashboardParams pIWebClientDashboardParams);
        WebClientDashboardParamsCollection GetList();
    }

    public partial interface WebClientFormSetting
    {
        string Guid { get; set; }
        string FormID { get; set; }
        int UserID { get; set; }
        WebClientFormSettingItems WebClientFormSettingItems { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientFormSettingItem
    {
        string Guid { get; set; }
        string ItemID { get; set; }
        int Order { get; set; }
        string Visible { get; set; }
        string Editable { get; set; }
        string VisibleInGrid { get; set; }
        string EditableInGrid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientFormSettingItems
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientFormSettingItem Item(object vtIndex);
        WebClientFormSettingItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientFormSettingParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientFormSettingParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientFormSettingParams Item(object vtIndex);
        WebClientFormSettingParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientFormSettingService
    {
        dynamic GetDataInterface(WebClientFormSettingServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientFormSetting Get(WebClientFormSettingParams pIWebClientFormSettingParams);
        WebClientFormSettingParams Add(WebClientFormSetting pIWebClientFormSetting);
        void Update(WebClientFormSetting pIWebClientFormSetting);
        void Delete(WebClientFormSettingParams pIWebClientFormSettingParams);
        WebClientFormSettingParamsCollection GetList();
    }

    public partial interface WebClientLaunchpad
    {
        string Guid { get; set; }
        int UserID { get; set; }
        string ThemeId { get; set; }
        BoYesNoEnum DisplayQuickView { get; set; }
        int NotificationShowDays { get; set; }
        WebClientLaunchpadGroups WebClientLaunchpadGroups { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientLaunchpadGroup
    {
        string Guid { get; set; }
        int Order { get; set; }
        string GroupId { get; set; }
        string GroupName { get; set; }
        BoYesNoEnum Visible { get; set; }
        WebClientLaunchpadTiles WebClientLaunchpadTiles { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientLaunchpadGroups
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientLaunchpadGroup Item(object vtIndex);
        WebClientLaunchpadGroup Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientLaunchpadParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientLaunchpadParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientLaunchpadParams Item(object vtIndex);
        WebClientLaunchpadParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientLaunchpadService
    {
        dynamic GetDataInterface(WebClientLaunchpadServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientLaunchpad Get(WebClientLaunchpadParams pIWebClientLaunchpadParams);
        WebClientLaunchpadParams Add(WebClientLaunchpad pIWebClientLaunchpad);
        void Update(WebClientLaunchpad pIWebClientLaunchpad);
        void Delete(WebClientLaunchpadParams pIWebClientLaunchpadParams);
        WebClientLaunchpadParamsCollection GetList();
    }

    public partial interface WebClientLaunchpadTile
    {
        string Guid { get; set; }
        int Order { get; set; }
        string TileId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientLaunchpadTiles
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientLaunchpadTile Item(object vtIndex);
        WebClientLaunchpadTile Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientListviewFilter
    {
        string Guid { get; set; }
        int UserID { get; set; }
        string TableName { get; set; }
        string FilterName { get; set; }
        WebClientListviewFilterConditions WebClientListviewFilterConditions { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientListviewFilterCondition
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        string CompareExpression { get; set; }
        string Value { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientListviewFilterConditions
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientListviewFilterCondition Item(object vtIndex);
        WebClientListviewFilterCondition Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientListviewFilterParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientListviewFilterParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientListviewFilterParams Item(object vtIndex);
        WebClientListviewFilterParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientListviewFilterService
    {
        dynamic GetDataInterface(WebClientListviewFilterServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientListviewFilter Get(WebClientListviewFilterParams pIWebClientListviewFilterParams);
        WebClientListviewFilterParams Add(WebClientListviewFilter pIWebClientListviewFilter);
        void Update(WebClientListviewFilter pIWebClientListviewFilter);
        void Delete(WebClientListviewFilterParams pIWebClientListviewFilterParams);
        WebClientListviewFilterParamsCollection GetList();
    }

    public partial interface WebClientNotification
    {
        string Guid { get; set; }
        int UserID { get; set; }
        System.DateTime ActivityDate { get; set; }
        string ReadStatus { get; set; }
        string IsDismissed { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientNotificationParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientNotificationParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientNotificationParams Item(object vtIndex);
        WebClientNotificationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientNotificationService
    {
        dynamic GetDataInterface(WebClientNotificationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientNotification Get(WebClientNotificationParams pIWebClientNotificationParams);
        WebClientNotificationParams Add(WebClientNotification pIWebClientNotification);
        void Update(WebClientNotification pIWebClientNotification);
        void Delete(WebClientNotificationParams pIWebClientNotificationParams);
        WebClientNotificationParamsCollection GetList();
    }

    public partial interface WebClientPreference
    {
        string Guid { get; set; }
        int UserID { get; set; }
        string TableName { get; set; }
        string ColumnName { get; set; }
        string DefaultValue { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientPreferenceParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientPreferenceParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientPreferenceParams Item(object vtIndex);
        WebClientPreferenceParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientPreferenceService
    {
        dynamic GetDataInterface(WebClientPreferenceServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientPreference Get(WebClientPreferenceParams pIWebClientPreferenceParams);
        WebClientPreferenceParams Add(WebClientPreference pIWebClientPreference);
        void Update(WebClientPreference pIWebClientPreference);
        void Delete(WebClientPreferenceParams pIWebClientPreferenceParams);
        WebClientPreferenceParamsCollection GetList();
    }

    public partial interface WebClientRecentActivity
    {
        string Guid { get; set; }
        string AppId { get; set; }
        string AppType { get; set; }
        int Count { get; set; }
        string Timestamp { get; set; }
        string Title { get; set; }
        string Url { get; set; }
        string UsageArray { get; set; }
        int UserID { get; set; }
        string RecentDay { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientRecentActivityParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientRecentActivityParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientRecentActivityParams Item(object vtIndex);
        WebClientRecentActivityParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientRecentActivityService
    {
        dynamic GetDataInterface(WebClientRecentActivityServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientRecentActivity Get(WebClientRecentActivityParams pIWebClientRecentActivityParams);
        WebClientRecentActivityParams Add(WebClientRecentActivity pIWebClientRecentActivity);
        void Update(WebClientRecentActivity pIWebClientRecentActivity);
        void Delete(WebClientRecentActivityParams pIWebClientRecentActivityParams);
        WebClientRecentActivityParamsCollection GetList();
    }

    public partial interface WebClientVariant
    {
        string Guid { get; set; }
        int Order { get; set; }
        int UserID { get; set; }
        string ViewType { get; set; }
        string SubViewType { get; set; }
        string ViewId { get; set; }
        string ObjectName { get; set; }
        string FilterBarLayout { get; set; }
        string SystemFilter { get; set; }
        string UserFilter { get; set; }
        string ConditionFilter { get; set; }
        BoYesNoEnum IsPublic { get; set; }
        BoYesNoEnum IsSystem { get; }
        string Name { get; set; }
        int Version { get; set; }
        WebClientVariantSelectedColumnCollection WebClientVariantSelectedColumnCollection { get; }
        WebClientVariantGroupByCollection WebClientVariantGroupByCollection { get; }
        WebClientVariantSortByCollection WebClientVariantSortByCollection { get; }
        WebClientVariantEmbeddedChartCollection WebClientVariantEmbeddedChartCollection { get; }
        WebClientVariantMChartCollection WebClientVariantMChartCollection { get; }
        string OverviewCustomization { get; set; }
        string ChartCustomization { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantEmbeddedChart
    {
        string Guid { get; set; }
        string ChartType { get; set; }
        BoYesNoEnum IsShowLegend { get; set; }
        string CategoryAxis1 { get; set; }
        string CategoryAxis2 { get; set; }
        string TimeAxis { get; set; }
        string Color { get; set; }
        string Shape { get; set; }
        string BubbleWidth { get; set; }
        WebClientVariantEmbeddedChartValue1Collection WebClientVariantEmbeddedChartValue1Collection { get; }
        WebClientVariantEmbeddedChartValue2Collection WebClientVariantEmbeddedChartValue2Collection { get; }
        WebClientVariantEmbeddedChartSizeCollection WebClientVariantEmbeddedChartSizeCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantEmbeddedChartCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        WebClientVariantEmbeddedChart Item(object vtIndex);
        WebClientVariantEmbeddedChart Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantEmbeddedChartSize
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantEmbeddedChartSizeCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantEmbeddedChartSize Item(object vtIndex);
        WebClientVariantEmbeddedChartSize Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantEmbeddedChartValue1
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantEmbeddedChartValue1Collection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantEmbeddedChartValue1 Item(object vtIndex);
        WebClientVariantEmbeddedChartValue1 Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantEmbeddedChartValue2
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantEmbeddedChartValue2Collection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantEmbeddedChartValue2 Item(object vtIndex);
        WebClientVariantEmbeddedChartValue2 Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantGroup
    {
        string Guid { get; set; }
        int UserID { get; set; }
        string ViewType { get; set; }
        string ViewId { get; set; }
        string ObjectName { get; set; }
        string DefaultVariant { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantGroupBy
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantGroupByCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantGroupBy Item(object vtIndex);
        WebClientVariantGroupBy Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantGroupParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantGroupParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantGroupParams Item(object vtIndex);
        WebClientVariantGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientVariantGroupService
    {
        dynamic GetDataInterface(WebClientVariantGroupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientVariantGroup Get(WebClientVariantGroupParams pIWebClientVariantGroupParams);
        WebClientVariantGroupParams Add(WebClientVariantGroup pIWebClientVariantGroup);
        void Update(WebClientVariantGroup pIWebClientVariantGroup);
        void Delete(WebClientVariantGroupParams pIWebClientVariantGroupParams);
        WebClientVariantGroupParamsCollection GetList();
    }

    public partial interface WebClientVariantMChart
    {
        string Guid { get; set; }
        string ChartType { get; set; }
        BoYesNoEnum IsShowLegend { get; set; }
        string CategoryAxis1 { get; set; }
        string CategoryAxis2 { get; set; }
        string TimeAxis { get; set; }
        string Color { get; set; }
        string Shape { get; set; }
        string BubbleWidth { get; set; }
        WebClientVariantMChartValue1Collection WebClientVariantMChartValue1Collection { get; }
        WebClientVariantMChartValue2Collection WebClientVariantMChartValue2Collection { get; }
        WebClientVariantMChartSizeCollection WebClientVariantMChartSizeCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantMChartCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantMChart Item(object vtIndex);
        WebClientVariantMChart Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantMChartSize
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantMChartSizeCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantMChartSize Item(object vtIndex);
        WebClientVariantMChartSize Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantMChartValue1
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantMChartValue1Collection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantMChartValue1 Item(object vtIndex);
        WebClientVariantMChartValue1 Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantMChartValue2
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantMChartValue2Collection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantMChartValue2 Item(object vtIndex);
        WebClientVariantMChartValue2 Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantParams
    {
        string Guid { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantParams Item(object vtIndex);
        WebClientVariantParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WebClientVariantSelectedColumn
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantSelectedColumnCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantSelectedColumn Item(object vtIndex);
        WebClientVariantSelectedColumn Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WebClientVariantService
    {
        dynamic GetDataInterface(WebClientVariantServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WebClientVariant Get(WebClientVariantParams pIWebClientVariantParams);
        WebClientVariantParams Add(WebClientVariant pIWebClientVariant);
        void Update(WebClientVariant pIWebClientVariant);
        void Delete(WebClientVariantParams pIWebClientVariantParams);
        WebClientVariantParamsCollection GetList();
    }

    public partial interface WebClientVariantSortBy
    {
        string Guid { get; set; }
        int Order { get; set; }
        string ColumnName { get; set; }
        string Direction { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WebClientVariantSortByCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WebClientVariantSortBy Item(object vtIndex);
        WebClientVariantSortBy Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WeightMeasures
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int UnitCode { get; }
        string UnitDisplay { get; set; }
        string UnitName { get; set; }
        double UnitWeightinmg { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lUnitCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface WIPMapping
    {
        int AbsoluteEntry { get; }
        int LineNumber { get; }
        string AccountFrom { get; set; }
        string AccountTo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WIPMappingCollection
    {
        int Count { get; }
        WIPMapping Item(object vtIndex);
        WIPMapping Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface WithholdingTaxCertificates
    {
        int Count { get; }
        WTGroups WTGroups { get; }
        string Certificate { get; set; }
        string POICode { get; set; }
        string POICodeRef { get; set; }
        int WhtAbsId { get; set; }
        int Series { get; set; }
        int Number { get; set; }
        System.DateTime IssueDate { get; set; }
        double SumVATAmount { get; }
        double SumDocTotal { get; }
        double SumBaseAmount { get; }
        double SumAccumulatedAmount { get; }
        double SumPerceptAmount { get; }
        string WTaxType { get; }
        string PeriodIndicator { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface WithholdingTaxCodes
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string WTCode { get; set; }
        string WTName { get; set; }
        WithholdingTaxCodeCategoryEnum Category { get; set; }
        WithholdingTaxCodeBaseTypeEnum BaseType { get; set; }
        double BaseAmount { get; set; }
        string OfficialCode { get; set; }
        string Account { get; set; }
        WithholdingTypeEnum WithholdingType { get; set; }
        RoundingTypeEnum RoundingType { get; set; }
        WithholdingTaxCodes_Lines Lines { get; }
        int Section { get; set; }
        double Threshold { get; set; }
        double Surcharge { get; set; }
        BoYesNoEnum Concessional { get; set; }
        int Assessee { get; set; }
        string APTDSAccount { get; set; }
        string APSurchargeAccount { get; set; }
        string APCessAccount { get; set; }
        string APHSCAccount { get; set; }
        string ARTDSAccount { get; set; }
        string ARSurchargeAccount { get; set; }
        string ARCessAccount { get; set; }
        string ARHSCAccount { get; set; }
        int Location { get; set; }
        ReturnTypeEnum ReturnType { get; set; }
        BoYesNoEnum Inactive { get; set; }
        int CSTCodeIncomingID { get; set; }
        int CSTCodeOutgoingID { get; set; }
        string NatureOfCalculationBaseCode { get; set; }
        int TypeID { get; set; }
        double Rate { get; }
        System.DateTime Effectivefrom { get; }
        double MinimumTaxableAmount { get; set; }
        BoYesNoEnum IsProgressiveTax { get; set; }
        string Currency { get; set; }
        TdsTypeEnum TdsType { get; set; }
        string APIGSTAccount { get; set; }
        string APCGSTAccount { get; set; }
        string APSGSTAccount { get; set; }
        string ARIGSTAccount { get; set; }
        string ARCGSTAccount { get; set; }
        string ARSGSTAccount { get; set; }
        string APUTGSTAccount { get; set; }
        string APCessGSTAccount { get; set; }
        string ARUTGSTAccount { get; set; }
        string ARCessGSTAccount { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrWtCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface WithholdingTaxCodes_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        double TDSRate { get; set; }
        double SurchargeRate { get; set; }
        double CessRate { get; set; }
        double HSCRate { get; set; }
        int LineNum { get; }
        WithholdingTaxCodes_ProgressiveTax_Lines ProgressiveTaxLines { get; }
        WithholdingTaxCodes_ValueRange_Lines ValueRangeLines { get; }
        double IGSTRate { get; set; }
        double CGSTRate { get; set; }
        double SGSTRate { get; set; }
        double UTGSTRate { get; set; }
        double CessGSTRate { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface WithholdingTaxCodes_ProgressiveTax_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        double TaxRate { get; set; }
        double MinAmount { get; set; }
        double MaxAmount { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface WithholdingTaxCodes_ValueRange_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        double ValueFrom { get; set; }
        double WTaxToBeDeductible { get; set; }
        double Rate { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface WithholdingTaxData
    {
        string WTCode { get; set; }
        double WTAmountSys { get; set; }
        double WTAmountFC { get; set; }
        double WTAmount { get; set; }
        string WithholdingType { get; }
        double TaxableAmountinSys { get; set; }
        double TaxableAmountFC { get; set; }
        double TaxableAmount { get; set; }
        string RoundingType { get; }
        double Rate { get; }
        string Criteria { get; }
        string Category { get; }
        string BaseType { get; }
        string GLAccount { get; }
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int BaseDocEntry { get; set; }
        int BaseDocLine { get; set; }
        int BaseDocType { get; set; }
        int BaseDocumentReference { get; }
        BoStatus Status { get; }
        int TargetAbsEntry { get; }
        int TargetDocumentType { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface WithholdingTaxDataWTX
    {
        string WTCode { get; }
        double WTAmountSys { get; set; }
        double WTAmountFC { get; set; }
        double WTAmount { get; set; }
        string WithholdingType { get; }
        double TaxableAmountinSys { get; set; }
        double TaxableAmountFC { get; set; }
        double TaxableAmount { get; set; }
        string RoundingType { get; }
        double Rate { get; set; }
        string Criteria { get; }
        string Category { get; }
        string BaseType { get; }
        string GLAccount { get; }
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int BaseDocEntry { get; }
        int BaseDocLine { get; }
        int BaseDocType { get; }
        int BaseDocumentReference { get; }
        BoStatus Status { get; }
        int TargetAbsEntry { get; }
        int TargetDocumentType { get; }
        string WTAbsId { get; set; }
        double ExemptRate { get; set; }
        double BaseNetAmountSys { get; }
        double BaseNetAmountFC { get; }
        double BaseNetAmount { get; }
        double BaseVatAmountSys { get; }
        double BaseVatAmountFC { get; }
        double BaseVatAmount { get; }
        double AccumBaseAmountSys { get; }
        double AccumBaseAmountFC { get; }
        double AccumBaseAmount { get; }
        double AccumWTaxAmountSys { get; }
        double AccumWTaxAmountFC { get; }
        double AccumWTaxAmount { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface WithholdingTaxLines
    {
        string WTCode { get; set; }
        double WTAmountSys { get; set; }
        double WTAmountFC { get; set; }
        double WTAmount { get; set; }
        string WithholdingType { get; }
        double TaxableAmountinSys { get; set; }
        double TaxableAmountFC { get; set; }
        double TaxableAmount { get; set; }
        string RoundingType { get; }
        double Rate { get; }
        string Criteria { get; }
        string Category { get; }
        string BaseType { get; }
        string GLAccount { get; }
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int BaseDocEntry { get; set; }
        int BaseDocLine { get; set; }
        int BaseDocType { get; set; }
        string CSTCodeIncoming { get; set; }
        string CSTCodeOutgoing { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface WitholdingTaxDefinitionService
    {
        dynamic GetDataInterface(WitholdingTaxDefinitionServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        WTDCodeParamsCollection AddWTDCode(WTDCode pIWTDCode);
        void UpdateWTDCode(WTDCode pIWTDCode);
        void Delete(WTDCodeParamsCollection pIWTDCodeParamsCollection);
        WTDCode Get(WTDCodeParams pIWTDCodeParams);
    }

    public partial interface WizardPaymentMethods
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string PaymentMethodCode { get; set; }
        string Description { get; set; }
        BoPaymentTypeEnum Type { get; set; }
        BoPaymentMeansEnum PaymentMeans { get; set; }
        BoYesNoEnum CheckAddress { get; set; }
        BoYesNoEnum CheckBankDetails { get; set; }
        BoYesNoEnum CollectionAuthorizationCheck { get; set; }
        BoYesNoEnum BlockForeignPayment { get; set; }
        BoYesNoEnum BlockForeignBank { get; set; }
        BoYesNoEnum CurrencyRestriction { get; set; }
        BoYesNoEnum PostOfficeBank { get; set; }
        double MinimumAmount { get; set; }
        double MaximumAmount { get; set; }
        string DefaultBank { get; set; }
        int UserSignature { get; }
        System.DateTime CreationDate { get; }
        string BankCountry { get; set; }
        string DefaultAccount { get; set; }
        string GLAccount { get; }
        string Branch { get; }
        string KeyCode { get; set; }
        string TransactionType { get; set; }
        string Format { get; set; }
        BoYesNoEnum AgentCollection { get; set; }
        BoYesNoEnum SendforAcceptance { get; set; }
        BoYesNoEnum GroupByDate { get; set; }
        string DepositNorm { get; set; }
        BoYesNoEnum DebitMemo { get; set; }
        BoYesNoEnum GroupByPaymentReference { get; set; }
        BoYesNoEnum GroupInvoicesbyPay { get; set; }
        BoDueDateEnum DueDateSelection { get; set; }
        int PaymentTermsCode { get; set; }
        BoYesNoEnum PosttoGLInterimAccount { get; set; }
        int BankAccountKey { get; }
        CurrencyRestrictions CurrencyRestrictions { get; }
        string DocType { get; set; }
        string Accepted { get; set; }
        string PortfolioID { get; set; }
        string CurCode { get; set; }
        string Instruction1 { get; set; }
        string Instruction2 { get; set; }
        string PaymentPlace { get; set; }
        string BarcodeDll { get; set; }
        BoYesNoEnum Active { get; set; }
        BoYesNoEnum GroupInvoicesByPayToBank { get; set; }
        BoYesNoEnum GroupInvoicesByCurrency { get; set; }
        double BankChargeRate { get; set; }
        string ReportCode { get; set; }
        string CancelInstruction { get; set; }
        string OccurenceCode { get; set; }
        string MovementCode { get; set; }
        DirectDebitTypeEnum DirectDebit { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface WorkflowApprovalTaskListParams
    {
        string Status { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WorkflowTask
    {
        int InstanceID { get; }
        int TaskID { get; }
        string TemplateID { get; }
        string TemplateName { get; }
        string Description { get; }
        string Operation { get; }
        string Type { get; }
        string Owner { get; }
        int Priority { get; }
        string Status { get; }
        string Name { get; }
        WorkflowTaskInputObjectCollection WorkflowTaskInputObjectCollection { get; }
        WorkflowTaskNoteCollection WorkflowTaskNoteCollection { get; }
        WorkflowTaskOutputObjectCollection WorkflowTaskOutputObjectCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WorkflowTaskCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WorkflowTask Item(object vtIndex);
        WorkflowTask Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WorkflowTaskCompleteParams
    {
        int TaskID { get; set; }
        string Note { get; set; }
        string TriggerParams { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WorkflowTaskInputObject
    {
        int TaskID { get; }
        int LineId { get; }
        string Type { get; }
        string Key { get; }
        string SubType { get; }
        string Detail { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WorkflowTaskInputObjectCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WorkflowTaskInputObject Item(object vtIndex);
        WorkflowTaskInputObject Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WorkflowTaskNote
    {
        int TaskID { get; }
        int LineId { get; }
        string Note { get; }
        string Creator { get; }
        DateTime NoteDate { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WorkflowTaskNoteCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WorkflowTaskNote Item(object vtIndex);
        WorkflowTaskNote Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WorkflowTaskOutputObject
    {
        int TaskID { get; }
        string LineId { get; }
        string Type { get; }
        string Key { get; }
        string SubType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WorkflowTaskOutputObjectCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        WorkflowTaskOutputObject Item(object vtIndex);
        WorkflowTaskOutputObject Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WorkflowTaskService
    {
        dynamic GetDataInterface(WorkflowTaskServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void Complete(WorkflowTaskCompleteParams pIWorkflowTaskCompleteParams);
        WorkflowTaskCollection GetApprovalTaskList(WorkflowApprovalTaskListParams pIWorkflowApprovalTaskListParams);
    }

    public partial interface WorkOrder_Lines
    {
        int Count { get; }
        int RowNumber { get; }
        string ItemCode { get; set; }
        string ItemDescription { get; }
        double ItemQuantity { get; set; }
        double ItemPrice { get; set; }
        string PriceCurrency { get; set; }
        string ItemWarehouse { get; set; }
        string ActiveAccountCode { get; set; }
        double WorkSum { get; set; }
        UserFields UserFields { get; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface WorkOrders
    {
        DataBrowser Browser { get; }
        WorkOrder_Lines Lines { get; }
        BoWorkOrderStat Status { get; set; }
        BoYesNoEnum Canceled { get; }
        DateTime OrderDate { get; set; }
        DateTime WorkStartDate { get; set; }
        DateTime ExpectedCompletionDate { get; set; }
        DateTime WorkFinishDate { get; set; }
        string ReceiverName { get; set; }
        string OrdererCode { get; set; }
        string OrdererName { get; set; }
        string CustomerRefNo { get; set; }
        double OrderTotal { get; }
        string TotalCurrency { get; }
        DateTime GenerationTime { get; set; }
        string Comment { get; set; }
        int InstructionNumber { get; }
        int ContactPerson { get; set; }
        int Series { get; set; }
        string ActiveAccountCode { get; set; }
        double WorkSum { get; set; }
        string JournalRemarks { get; set; }
        int PriceListNum { get; set; }
        int FinancialPeriod { get; }
        UserFields UserFields { get; }
        int OrderNum { get; }
        int Add();
        bool GetByKey(int WkoKey);
        int Update();
        void SaveXML(ref string FileName);
        int Cancel();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface WTDBP
    {
        string BPKeyPart1 { get; set; }
        string BPKeyPart2 { get; set; }
        string WTaxCode { get; set; }
        DateTime EffectiveDateFrom { get; set; }
        DateTime EffectiveDateTo { get; set; }
        double Rate { get; set; }
        WTDDetailType DetailType { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDBPCollection
    {
        int Count { get; }
        WTDBP Item(object vtIndex);
        WTDBP Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WTDCode
    {
        int AbsEntry { get; }
        string WTaxCode { get; set; }
        string WTaxName { get; set; }
        int FormulaId { get; set; }
        BoYesNoEnum Inactive { get; set; }
        string OfficialCode { get; set; }
        WithholdingTaxCodeCategoryEnum Category { get; set; }
        WithholdingTaxCodeBaseTypeEnum BaseType { get; set; }
        int Type { get; set; }
        double MinAmount { get; set; }
        double BaseAmountPrct { get; set; }
        BoYesNoEnum SlidingScaleProgressiveTax { get; set; }
        WTDEffectiveDateCollection WTDEffectiveDateCollection { get; }
        WTDBPCollection WTDBPCollection { get; }
        WTDItemCollection WTDItemCollection { get; }
        WTDFreightCollection WTDFreightCollection { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDCodeParams
    {
        int AbsEntry { get; set; }
        string WTaxCode { get; set; }
        string WTaxName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDCodeParamsCollection
    {
        int Count { get; }
        WTDCodeParams Item(object vtIndex);
        WTDCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WTDEffectiveDate
    {
        int LineNumber { get; }
        System.DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        WTDValueRangeCollection WTDValueRangeCollection { get; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDEffectiveDateCollection
    {
        int Count { get; }
        WTDEffectiveDate Item(object vtIndex);
        WTDEffectiveDate Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WTDFreight
    {
        int FreightCode { get; set; }
        string WTaxCode { get; set; }
        DateTime EffectiveDateFrom { get; set; }
        DateTime EffectiveDateTo { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDFreightCollection
    {
        int Count { get; }
        WTDFreight Item(object vtIndex);
        WTDFreight Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WTDItem
    {
        string ItemCode { get; set; }
        string WTaxCode { get; set; }
        DateTime EffectiveDateFrom { get; set; }
        DateTime EffectiveDateTo { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDItemCollection
    {
        int Count { get; }
        WTDItem Item(object vtIndex);
        WTDItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WTDValueRange
    {
        int LineNumber { get; }
        int SeqNum { get; }
        System.DateTime Effectivefrom { get; set; }
        double ValueFrom { get; set; }
        double Rate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface WTDValueRangeCollection
    {
        int Count { get; }
        WTDValueRange Item(object vtIndex);
        WTDValueRange Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface WTGroups
    {
        int Count { get; }
        DocsInWTGroups DocsInWTGroups { get; }
        int WhtAbsId { get; }
        double Percent { get; }
        void SetCurrentLine(int LineNum);
        double SumVATAmount { get; }
        double SumDocTotal { get; }
        double SumBaseAmount { get; }
        double SumAccumulatedAmount { get; }
        double SumPerceptAmount { get; }
    }

    public enum WarehouseSublevelCodesServiceDataInterfaces
    {
        wscsWarehouseSublevelCode = 0,
        wscsWarehouseSublevelCodeCollectionParams = 1,
        wscsWarehouseSublevelCodeParams = 2,
    }

    public enum WebClientBookmarkTileServiceDataInterfaces
    {
        wcbtsWebClientBookmarkTile = 0,
        wcbtsWebClientBookmarkTileParamsCollection = 1,
        wcbtsWebClientBookmarkTileParams = 2,
    }

    public enum WebClientDashboardServiceDataInterfaces
    {
        wcdsWebClientDashboard = 0,
        wcdsWebClientDashboardParamsCollection = 1,
        wcdsWebClientDashboardParams = 2,
    }

    public enum WebClientFormSettingServiceDataInterfaces
    {
        wcfssWebClientFormSetting = 0,
        wcfssWebClientFormSettingParamsCollection = 1,
        wcfssWebClientFormSettingParams = 2,
    }

    public enum WebClientLaunchpadServiceDataInterfaces
    {
        wclsWebClientLaunchpad = 0,
        wclsWebClientLaunchpadParamsCollection = 1,
        wclsWebClientLaunchpadParams = 2,
    }

    public enum WebClientListviewFilterServiceDataInterfaces
    {
        wclfsWebClientListviewFilter = 0,
        wclfsWebClientListviewFilterParamsCollection = 1,
        wclfsWebClientListviewFilterParams = 2,
    }

    public enum WebClientNotificationServiceDataInterfaces
    {
        wcnsWebClientNotification = 0,
        wcnsWebClientNotificationParamsCollection = 1,
        wcnsWebClientNotificationParams = 2,
    }

    public enum WebClientPreferenceServiceDataInterfaces
    {
        wcpsWebClientPreference = 0,
        wcpsWebClientPreferenceParamsCollection = 1,
        wcpsWebClientPreferenceParams = 2,
    }

    public enum WebClientRecentActivityServiceDataInterfaces
    {
        wcrasWebClientRecentActivity = 0,
        wcrasWebClientRecentActivityParamsCollection = 1,
        wcrasWebClientRecentActivityParams = 2,
    }

    public enum WebClientVariantGroupServiceDataInterfaces
    {
        wcvgsWebClientVariantGroup = 0,
        wcvgsWebClientVariantGroupParamsCollection = 1,
        wcvgsWebClientVariantGroupParams = 2,
    }

    public enum WebClientVariantServiceDataInterfaces
    {
        wcvsWebClientVariant = 0,
        wcvsWebClientVariantParamsCollection = 1,
        wcvsWebClientVariantParams = 2,
    }

    public enum WithholdingTaxCodeBaseTypeEnum
    {
        wtcbt_Gross = 0,
        wtcbt_Net = 1,
        wtcbt_VAT = 2,
        wtcbt_Gross_VAT = 3,
    }

    public enum WithholdingTaxCodeCategoryEnum
    {
        wtcc_Invoice = 0,
        wtcc_Payment = 1,
    }

    public enum WithholdingTypeEnum
    {
        wt_VatWithholding = 0,
        wt_IncomeTaxWithholding = 1,
    }

    public enum WitholdingTaxDefinitionServiceDataInterfaces
    {
        wtdsWTDCode = 0,
        wtdsWTDEffectiveDateCollection = 1,
        wtdsWTDEffectiveDate = 2,
        wtdsWTDValueRangeCollection = 3,
        wtdsWTDValueRange = 4,
        wtdsWTDBPCollection = 5,
        wtdsWTDBP = 6,
        wtdsWTDItemCollection = 7,
        wtdsWTDItem = 8,
        wtdsWTDFreightCollection = 9,
        wtdsWTDFreight = 10,
        wtdsWTDCodeParamsCollection = 11,
        wtdsWTDCodeParams = 12,
    }

    public enum WorkflowTaskServiceDataInterfaces
    {
        wtsWorkflowTaskCompleteParams,
        wtsWorkflowApprovalTaskListParams,
    }

    public enum WTDDetailType
    {
        wtddt_Default = 0,
    }
}
