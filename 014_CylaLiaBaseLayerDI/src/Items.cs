/*
 * Declares the contract for an item master record. It combines a long flat set of scalar fields
 * with child objects that are reached through get-only properties: prices, warehouse info,
 * preferred vendors, projects, distribution rules, depreciation parameters, period controls,
 * attribute groups, barcodes and units of measure. A caller works on one record at a time. It
 * either loads that record with GetByKey by item code, or fills the fields on the object, and then
 * calls Add, Update, Remove, Cancel or Close. GetAsXML, SaveToFile and SaveXML export the record,
 * and UpdateFromXML takes a file name.
 */
namespace CylaLia.BaseLayer.DI
{
	using System;
	using PostSharp.Patterns.Diagnostics;


    /// <summary>
    /// The interface carries the SAP attribute, extends IBaseSap and is IDisposable, so whoever
    /// obtains an Items object is responsible for disposing it.
    /// </summary>
    [SAP()]
	public interface Items: System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Get-only, so user fields are changed through the returned UserFields object rather than
		/// by assigning a new one.
		/// </summary>
		UserFields UserFields {get;}
		string ItemCode
		{
			get;
			set;
		}
		string ItemName
		{
			get;
			set;
		}
		string ForeignName
		{
			get;
			set;
		}
		int ItemsGroupCode
		{
			get;
			set;
		}
		int CustomsGroupCode
		{
			get;
			set;
		}
		string SalesVATGroup
		{
			get;
			set;
		}
		string BarCode
		{
			get;
			set;
		}
		BoYesNoEnum VatLiable
		{
			get;
			set;
		}
		BoYesNoEnum PurchaseItem
		{
			get;
			set;
		}
		BoYesNoEnum SalesItem
		{
			get;
			set;
		}
		BoYesNoEnum InventoryItem
		{
			get;
			set;
		}
		string IncomeAccount
		{
			get;
			set;
		}
		string ExemptIncomeAccount
		{
			get;
			set;
		}
		string ExpanseAccount
		{
			get;
			set;
		}
		string Mainsupplier
		{
			get;
			set;
		}
		string SupplierCatalogNo
		{
			get;
			set;
		}
		string PurchaseUnit
		{
			get;
			set;
		}
		double PurchaseItemsPerUnit
		{
			get;
			set;
		}
		double DesiredInventory
		{
			get;
			set;
		}
		double MinInventory
		{
			get;
			set;
		}
		string SalesUnit
		{
			get;
			set;
		}
		double SalesItemsPerUnit
		{
			get;
			set;
		}
		string Picture
		{
			get;
			set;
		}
		string User_Text
		{
			get;
			set;
		}
		string SerialNum
		{
			get;
			set;
		}
		double CommissionPercent
		{
			get;
			set;
		}
		double CommissionSum
		{
			get;
			set;
		}
		int CommissionGroup
		{
			get;
			set;
		}
		/// <summary>
		/// TreeType has no setter on this contract, so callers can read it but cannot change it
		/// here.
		/// </summary>
		BoItemTreeTypes TreeType
		{
			get;
		}
		BoYesNoEnum AssetItem
		{
			get;
			set;
		}
		double SalesUnitHeight
		{
			get;
			set;
		}
		double SalesUnitVolume
		{
			get;
			set;
		}
		string DataExportCode
		{
			get;
			set;
		}
		/// <summary>
		/// The flags are exposed through one IArrayMapper of yes/no values rather than as separate
		/// properties, so each flag is reached through the mapper.
		/// </summary>
		IArrayMapper<BoYesNoEnum> Properties {get;}
		/// <summary>
		/// This PriceList returns the Items_Prices line cursor, whereas Items_Prices.PriceList is
		/// an int. The same name means different things at the two levels.
		/// </summary>
		Items_Prices PriceList {get;}
		int Manufacturer
		{
			get;
			set;
		}
		/// <summary>
		/// The three quantity properties are get-only, so stock figures can be read here but not
		/// written.
		/// </summary>
		double QuantityOnStock
		{
			get;
		}
		double QuantityOrderedFromVendors
		{
			get;
		}
		double QuantityOrderedByCustomers
		{
			get;
		}
		BoYesNoEnum ManageSerialNumbers
		{
			get;
			set;
		}
		BoYesNoEnum ManageBatchNumbers
		{
			get;
			set;
		}
		/// <summary>
		/// Valid pairs with ValidFrom, ValidTo and ValidRemarks, and Frozen below has the same
		/// four-part shape. The contract does not link the flag to its dates.
		/// </summary>
		BoYesNoEnum Valid
		{
			get;
			set;
		}
		DateTime ValidFrom
		{
			get;
			set;
		}
		DateTime ValidTo
		{
			get;
			set;
		}
		string ValidRemarks
		{
			get;
			set;
		}
		BoYesNoEnum Frozen
		{
			get;
			set;
		}
		DateTime FrozenFrom
		{
			get;
			set;
		}
		DateTime FrozenTo
		{
			get;
			set;
		}
		string FrozenRemarks
		{
			get;
			set;
		}
		DataBrowser Browser {get;}
		string SalesPackagingUnit
		{
			get;
			set;
		}
		double SalesQtyPerPackUnit
		{
			get;
			set;
		}
		double SalesUnitLength
		{
			get;
			set;
		}
		double SalesUnitWidth
		{
			get;
			set;
		}
		int SalesVolumeUnit
		{
			get;
			set;
		}
		double SalesUnitWeight
		{
			get;
			set;
		}
		string PurchasePackagingUnit
		{
			get;
			set;
		}
		double PurchaseQtyPerPackUnit
		{
			get;
			set;
		}
		double PurchaseUnitLength
		{
			get;
			set;
		}
		double PurchaseUnitWidth
		{
			get;
			set;
		}
		double PurchaseUnitHeight
		{
			get;
			set;
		}
		double PurchaseUnitVolume
		{
			get;
			set;
		}
		int PurchaseVolumeUnit
		{
			get;
			set;
		}
		double PurchaseUnitWeight
		{
			get;
			set;
		}
		string PurchaseVATGroup
		{
			get;
			set;
		}
		/// <summary>
		/// These four sales factors and the four purchase factors that follow are independent
		/// doubles, and nothing here ties them to the unit fields.
		/// </summary>
		double SalesFactor1
		{
			get;
			set;
		}
		double SalesFactor2
		{
			get;
			set;
		}
		double SalesFactor3
		{
			get;
			set;
		}
		double SalesFactor4
		{
			get;
			set;
		}
		double PurchaseFactor1
		{
			get;
			set;
		}
		double PurchaseFactor2
		{
			get;
			set;
		}
		double PurchaseFactor3
		{
			get;
			set;
		}
		double PurchaseFactor4
		{
			get;
			set;
		}
		/// <summary>
		/// MovingAveragePrice is get-only, whereas AvgStdPrice further down is settable.
		/// </summary>
		double MovingAveragePrice
		{
			get;
		}
		int SalesLengthUnit
		{
			get;
			set;
		}
		int SalesWidthUnit
		{
			get;
			set;
		}
		int SalesHeightUnit
		{
			get;
			set;
		}
		int SalesWeightUnit
		{
			get;
			set;
		}
		int PurchaseWidthUnit
		{
			get;
			set;
		}
		int PurchaseLengthUnit
		{
			get;
			set;
		}
		int PurchaseHeightUnit
		{
			get;
			set;
		}
		int PurchaseWeightUnit
		{
			get;
			set;
		}
		string ForeignRevenuesAccount
		{
			get;
			set;
		}
		string ECRevenuesAccount
		{
			get;
			set;
		}
		string ForeignExpensesAccount
		{
			get;
			set;
		}
		string ECExpensesAccount
		{
			get;
			set;
		}
		double AvgStdPrice
		{
			get;
			set;
		}
		string DefaultWarehouse
		{
			get;
			set;
		}
		int ShipType
		{
			get;
			set;
		}
		BoGLMethods GLMethod
		{
			get;
			set;
		}
		BoTaxTypes TaxType
		{
			get;
			set;
		}
		ItemWarehouseInfo WhsInfo {get;}
		double MaxInventory
		{
			get;
			set;
		}
		BoYesNoEnum ManageStockByWarehouse
		{
			get;
			set;
		}
		/// <summary>
		/// The members ending in 1 repeat the purchase and sales unit/dimension pairs declared
		/// earlier as separate properties. This contract does not link a pair to its earlier
		/// counterpart.
		/// </summary>
		int PurchaseHeightUnit1
		{
			get;
			set;
		}
		double PurchaseUnitHeight1
		{
			get;
			set;
		}
		int PurchaseLengthUnit1
		{
			get;
			set;
		}
		double PurchaseUnitLength1
		{
			get;
			set;
		}
		int PurchaseWeightUnit1
		{
			get;
			set;
		}
		double PurchaseUnitWeight1
		{
			get;
			set;
		}
		int PurchaseWidthUnit1
		{
			get;
			set;
		}
		double PurchaseUnitWidth1
		{
			get;
			set;
		}
		int SalesHeightUnit1
		{
			get;
			set;
		}
		double SalesUnitHeight1
		{
			get;
			set;
		}
		int SalesLengthUnit1
		{
			get;
			set;
		}
		double SalesUnitLength1
		{
			get;
			set;
		}
		int SalesWeightUnit1
		{
			get;
			set;
		}
		double SalesUnitWeight1
		{
			get;
			set;
		}
		int SalesWidthUnit1
		{
			get;
			set;
		}
		double SalesUnitWidth1
		{
			get;
			set;
		}
		BoYesNoEnum ForceSelectionOfSerialNumber
		{
			get;
			set;
		}
		BoYesNoEnum ManageSerialNumbersOnReleaseOnly
		{
			get;
			set;
		}
		BoYesNoEnum WTLiable
		{
			get;
			set;
		}
		string BaseUnitName
		{
			get;
			set;
		}
		string ItemCountryOrg
		{
			get;
			set;
		}
		string SWW
		{
			get;
			set;
		}
		string ApTaxCode
		{
			get;
			set;
		}
		string ArTaxCode
		{
			get;
			set;
		}
		BoInventorySystem CostAccountingMethod
		{
			get;
			set;
		}
		string WarrantyTemplate
		{
			get;
			set;
		}
		BoYesNoEnum IndirectTax
		{
			get;
			set;
		}
		BoIssueMethod IssueMethod
		{
			get;
			set;
		}
		BoManageMethod SRIAndBatchManageMethod
		{
			get;
			set;
		}
		BoYesNoEnum IsPhantom
		{
			get;
			set;
		}
		string InventoryUOM
		{
			get;
			set;
		}
		BoPlanningSystem PlanningSystem
		{
			get;
			set;
		}
		BoProcurementMethod ProcurementMethod
		{
			get;
			set;
		}
		string OrderIntervals
		{
			get;
			set;
		}
		double OrderMultiple
		{
			get;
			set;
		}
		int LeadTime
		{
			get;
			set;
		}
		double MinOrderQuantity
		{
			get;
			set;
		}
		ItemTypeEnum ItemType
		{
			get;
			set;
		}
		ItemClassEnum ItemClass
		{
			get;
			set;
		}
		int OutgoingServiceCode
		{
			get;
			set;
		}
		int IncomingServiceCode
		{
			get;
			set;
		}
		int ServiceGroup
		{
			get;
			set;
		}
		int NCMCode
		{
			get;
			set;
		}
		BoMaterialTypes MaterialType
		{
			get;
			set;
		}
		int MaterialGroup
		{
			get;
			set;
		}
		int ProductSource
		{
			get;
			set;
		}
		BoYesNoEnum AutoCreateSerialNumbersOnRelease
		{
			get;
			set;
		}
		int DNFEntry
		{
			get;
			set;
		}

		string GTSItemSpec
		{
			get;
			set;
		}
		string GTSItemTaxCategory
		{
			get;
			set;
		}
		Items_PreferredVendors PreferredVendors {get;}
		int FuelID
		{
			get;
			set;
		}
		string BeverageTableCode
		{
			get;
			set;
		}
		string BeverageGroupCode
		{
			get;
			set;
		}
		int BeverageCommercialBrandCode
		{
			get;
			set;
		}
		int Series
		{
			get;
			set;
		}
		int ToleranceDays
		{
			get;
			set;
		}
		ItemLocalizationInfos LocalizationInfos {get;}
		TypeOfAdvancedRulesEnum TypeOfAdvancedRules
		{
			get;
			set;
		}
		BoYesNoEnum NoDiscounts
		{
			get;
			set;
		}
		string AssetClass
		{
			get;
			set;
		}
		string AssetGroup
		{
			get;
			set;
		}
		string InventoryNumber
		{
			get;
			set;
		}
		int Technician
		{
			get;
			set;
		}
		int Employee
		{
			get;
			set;
		}
		int Location
		{
			get;
			set;
		}
		BoYesNoEnum StatisticalAsset
		{
			get;
			set;
		}
		BoYesNoEnum Cession
		{
			get;
			set;
		}
		BoYesNoEnum DeactivateAfterUsefulLife
		{
			get;
			set;
		}
		/// <summary>
		/// AssetStatus, like ManageByQuantity below, is get-only.
		/// </summary>
		AssetStatusEnum AssetStatus {get;}
		DateTime CapitalizationDate
		{
			get;
			set;
		}
		BoYesNoEnum ManageByQuantity {get;}
		/// <summary>
		/// These child objects are get-only. Their rows are handled through each object's own
		/// Count, SetCurrentLine and, where declared, Add and Delete.
		/// </summary>
		ItemsProjects Projects {get;}
		ItemsDistributionRules DistributionRules {get;}
		ItemsDepreciationParameters DepreciationParameters {get;}
		ItemsPeriodControls PeriodControls {get;}
		/// <summary>
		/// Units of measure are referenced by int entries here, while SalesUnit, PurchaseUnit and
		/// InventoryUOM above are strings.
		/// </summary>
		int UoMGroupEntry
		{
			get;
			set;
		}
		int InventoryUoMEntry
		{
			get;
			set;
		}
		int DefaultSalesUoMEntry
		{
			get;
			set;
		}
		int DefaultPurchasingUoMEntry
		{
			get;
			set;
		}
		ItemUnitOfMeasurements UnitOfMeasurements {get;}
		string DepreciationGroup
		{
			get;
			set;
		}
		string AssetSerialNumber
		{
			get;
			set;
		}
		IssuePrimarilyByEnum IssuePrimarilyBy
		{
			get;
			set;
		}
		ItemsAttributeGroups AttributeGroups {get;}
		ItemIntrastatExtension IntrastatExtension {get;}
		ItemBarCodes BarCodes {get;}
		/// <summary>
		/// DefaultCountingUnit and CountingItemsPerUnit are get-only, whereas
		/// DefaultCountingUoMEntry can be set.
		/// </summary>
		string DefaultCountingUnit
		{
			get;
		}
		double CountingItemsPerUnit
		{
			get;
		}
		int DefaultCountingUoMEntry
		{
			get;
			set;
		}
		BoYesNoEnum Excisable
		{
			get;
			set;
		}
		int ChapterID
		{
			get;
			set;
		}
		string ScsCode
		{
			get;
			set;
		}
		SpecialProductTypeEnum SpProdType
		{
			get;
			set;
		}
		double InventoryWeight
		{
			get;
			set;
		}
		int InventoryWeightUnit
		{
			get;
			set;
		}
		double InventoryWeight1
		{
			get;
			set;
		}
		int InventoryWeightUnit1
		{
			get;
			set;
		}
		BoMRPComponentWarehouse ComponentWarehouse
		{
			get;
			set;
		}
		double ProdStdCost
		{
			get;
			set;
		}
		BoYesNoEnum InCostRollup
		{
			get;
			set;
		}
		BoYesNoEnum VirtualAssetItem
		{
			get;
			set;
		}
		BoYesNoEnum EnforceAssetSerialNumbers
		{
			get;
			set;
		}

		int AttachmentEntry
		{
			get;
			set;
		}

		string LinkedResource
		{
			get;
		}

		BoYesNoEnum GSTRelevnt
		{
			get;
			set;
		}

		int SACEntry
		{
			get;
			set;
		}

		GSTTaxCategoryEnum GSTTaxCategory
		{
			get;
			set;
		}

		/// <summary>
		/// UpdateDate and UpdateTime, and CreateDate and CreateTime below, are separate get-only
		/// DateTime values for the date part and the time part.
		/// </summary>
		DateTime UpdateDate
		{
			get;
		}
		DateTime UpdateTime
		{
			get;
		}

		double CapitalGoodsOnHoldPercent
		{
			get;
			set;
		}
		double CapitalGoodsOnHoldLimit
		{
			get;
			set;
		}
		double AssessableValue
		{
			get;
			set;
		}
		int ServiceCategoryEntry
		{
			get;
			set;
		}
		double AssVal4WTR
		{
			get;
			set;
		}
		int PricingUnit
		{
			get;
			set;
		}
		SOIExcisableTypeEnum SOIExcisable
		{
			get;
			set;
		}
		string TNVED
		{
			get;
			set;
		}
		DateTime CreateDate
		{
			get;
		}
		DateTime CreateTime
		{
			get;
		}
		BoYesNoEnum ImportedItem
		{
			get;
			set;
		}

        /// <summary>
        /// Takes a file name and returns an int. The meaning of that int is left to the
        /// implementation.
        /// </summary>
        int UpdateFromXML(string FileName);
		string GetAsXML();
		void SaveToFile(string FileName);
        int Add();
        /// <summary>
        /// The lookup key is the item code string, unlike JournalEntries.GetByKey, which takes an
        /// int.
        /// </summary>
        bool GetByKey(string ItemCode);
        /// <summary>
        /// FileName is passed by ref, so the caller must pass a variable, and an implementation may
        /// write a different value back into it.
        /// </summary>
        void SaveXML(ref string FileName);
        /// <summary>
        /// Update, Remove, Cancel and Close each take no arguments and return an int, so they act
        /// on the record currently held by this object.
        /// </summary>
        int Update();
        int Remove();
        int Cancel();
        int Close();
    }

}
