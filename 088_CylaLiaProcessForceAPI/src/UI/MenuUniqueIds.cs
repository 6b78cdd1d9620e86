/*
 * Holds string identifier constants grouped by functional area with #region blocks. Apart from
 * these constants there are no methods and no state, except one static field that has no
 * initializer. Because the members are const, C# copies each value into every compiled caller, so
 * a changed value reaches a caller only after that caller is rebuilt. Most values start with
 * CT_PF_ and a few do not. Several values are leading substrings of others, and one value appears
 * three times, so any code that matches these ids must compare whole strings.
 */
namespace CylaLia.ProcessForce.API.UI
{
    /// <summary>
    /// Class is responsible for storing all menu unique ids. Every menu, form and menu item will have own unique id.
    /// </summary>
    public class MenuUniqueIds
    {
        /// <summary>
        /// Semi Creation Report Form
        /// </summary>
        public const string SemiCreationReportForm = "CT_PF_SEMI_CREA_RPT";
        /// <summary>
        /// This is a nested public class, so its member is reached as
        /// MenuUniqueIds.GlobalContextMenu.WhatsThis. It holds that single constant and no instance
        /// state.
        /// </summary>
        public class GlobalContextMenu
        {
            /// <summary>
            /// Unlike most values here, this one has no CT_PF_ prefix and uses mixed case. C#
            /// string equality is ordinal and case-sensitive, so a copy typed with different casing
            /// would not match.
            /// </summary>
            public const string WhatsThis = "whtThsCtx";
        }
        #region Planning

        /// <summary>
        /// Regions such as Planning have no effect on compilation; they only fold the editor view.
        /// The Planning region opened above encloses every later region and closes at the last
        /// #endregion of the class.
        /// </summary>
        public const string ResourcePlanningInfoForm= "CT_PF_RscPlanInfFrm";

        public const string Substitutes = "CT_PF_Substitute";

        /// <summary>
        /// "CT_PF_1" is a leading substring of all ten values from "CT_PF_10" (Configuration) to
        /// "CT_PF_19" (Squads). A StartsWith test on this id would also accept those ten, so only
        /// whole-string equality singles it out.
        /// </summary>
        public const string ItemDetails = "CT_PF_1";

        /// <summary>
        /// Constant names and values are independent of each other. Renaming ItemProperty keeps
        /// "CT_PF_33", and editing the value changes the id that every rebuilt caller uses without
        /// any change of name.
        /// </summary>
        public const string ItemProperty = "CT_PF_33";
        public const string ItemPropertyGroups = "CT_PF_30";

        public const string Wordbook = "CT_PF_34";

        public const string ItemClassification = "CT_PF_32";
        public const string ItemClassificationGroup = "CT_PF_31";

        public const string ItemPhrases = "CT_PF_35";
        public const string ItemPhrasesGroup = "CT_PF_36";

        public const string ItemGroup = "CT_PF_37";
        public const string ItemGroupGroup = "CT_PF_38";

        public const string ItemText = "CT_PF_39";
        public const string ItemTextGroup = "CT_PF_40";

        public const string Labels = "CT_PF_61";

        #region Nutritional Information

        /// <summary>
        /// The Nutritional Information ids all share the CT_PF_IDT lead-in, so only their last
        /// three characters tell them apart, for example "CT_PF_IDTIID" for ItemIngredientData
        /// against "CT_PF_IDTIDV" for IngredientDailyValue.
        /// </summary>
        public const string Ingredients = "CT_PF_IDTIGD";

        public const string IngredientsCategory = "CT_PF_IDTIGC";

        public const string Allergen = "CT_PF_IDTALG";

        public const string IngredientMasterData = "CT_PF_IDTIMD";

        public const string IngredientDailyValue = "CT_PF_IDTIDV";

        public const string IngredientTemplate = "CT_PF_IDTIGT";

        public const string IngredientClassificationType = "CT_PF_IDTCTE";

        public const string IngredientClassification = "CT_PF_IDTCSS";

        public const string NutrientMasterData = "CT_PF_IDTNUT";

        public const string ItemIngredientData = "CT_PF_IDTIID";

        #endregion

        #region BOM

        /// <summary>
        /// "CT_PF_2" is likewise the leading part of the CT_PF_20 to CT_PF_29 values defined
        /// elsewhere, such as LicensePlateGroups, Shifts and PickOrders. Prefix matching cannot
        /// separate BillOfMaterials from them.
        /// </summary>
        public const string BillOfMaterials = "CT_PF_2";
        public const string BillOfMaterialsTechnology = "CT_PF_81";
        /// <summary>
        /// ItemMassReplace sits in the BOM region, yet its value "CT_PF_3" is also the leading part
        /// of every CT_PF_30 to CT_PF_39 id in the Planning group above.
        /// </summary>
        public const string ItemMassReplace = "CT_PF_3";

        public const string Resources = "CT_PF_12";

        public const string ResourceGroups = "CT_PF_11";

        public const string ResourceProperties = "CT_PF_17";

        public const string Operations = "CT_PF_14";
        public const string OperationProperties = "CT_PF_16";
        /// <summary>
        /// Values mix upper and lower case, for example "CT_PF_OpRlPrt" here and "CT_PF_MORM"
        /// further down. Comparing C# strings with == is ordinal, so each copy elsewhere must keep
        /// the exact casing.
        /// </summary>
        public const string OperationRelationPert = "CT_PF_OpRlPrt";
        public const string OperationInputOutputProperties = "CT_PF_18";
        public const string Routings = "CT_PF_13";

        /// <summary>
        /// The document id "CT_PF_OlProd" on the next line is a leading substring of this template
        /// id "CT_PF_OlProdTepl". A StartsWith test on the document id would therefore also match
        /// the template.
        /// </summary>
        public const string OrderlessProductionTemplate = "CT_PF_OlProdTepl";
        public const string OrderlessProductionDocument = "CT_PF_OlProd";
        public const string ActivitiReport = "CT_PF_ActivRpt";

        public const string Squads = "CT_PF_19";
        public const string Shifts = "CT_PF_21";
        #endregion

        #region Manufacturing Order
        /// <summary>
        /// "CT_PF_6" prefixes the CT_PF_6x ids used by TestProtocolTemplates, Labels,
        /// PrinterMasterDataUniqueId and others, so it too must be compared as a whole string.
        /// </summary>
        public const string ManufacturingOrders = "CT_PF_6";
        /// <summary>
        /// This id and the report ids below share the CT_PF_MOR lead-in. So do "CT_PF_MORSched",
        /// "CT_PF_MORSEMRESH" and "CT_PF_MOR_OPR_REL" in Scheduling, so grouping by that lead-in
        /// would mix the two regions.
        /// </summary>
        public const string ManufacturingOrderManager = "CT_PF_MORM";
        public const string ManufacturingOrderTimeRecordingReport = "CT_PF_MORTimeRep";
        public const string ManufacturingOrderActualTaskReportReport = "CT_PF_MORATRpt";
        public const string ManufacturingOrderResourceRecorderValuesReport = "CT_PF_MORRsRecRep";
        public const string ManufacturingOrderOperationRecordedValuesReport = "CT_PF_MOROpRecRep";
        public const string ManufacturingOrderOperationBindigsRecordedValuesReport = "CT_PF_MOROpBindRecRep";
        public const string ManufacturingOrderItemPropertiesRecordedValuesReport = "CT_PF_MORItPrpRecRep";
        #endregion

        #region Material Flow

        public const string PickOrders = "CT_PF_24";
        public const string PickReceipt = "CT_PF_53";

        #endregion

        #region Scheduling
        public const string SimpleProductionPlanning = "CT_PF_23";

        public const string CapacityCalendar = "CT_PF_22";

        public const string WorkRegistration = "CT_PF_54";

        public const string OperationTimeRecording = "CT_PF_86";

        public const string OperationTimeRecordingAdjustment = "CT_PF_87";

        public const string CalendarTemplate = "CT_PF_CLTMP";
        public const string ResourceCalendar = "CT_PF_RSCAL";
        public const string EmployeeCalendar = "CT_PF_EMCAL";
        public const string ResourceCalendarTool = "CT_PF_RSCLT";
        public const string EmployeeCalendarTool = "CT_PF_EMCLT";

        public const string Scheduling = "CT_PF_MORSched";
        public const string MORScheduleResultsForm = "CT_PF_MORSEMRESH";
        public const string ManufacturingRelations = "CT_PF_OMAR";
        public const string AddMorRowsToScheduling = "CT_PF_ADDMORROWS";
        public const string OperationBindingAllOperationForComponent = "CT_PF_MOOBREP";
        public const string ResourceBalancingBlockage = "CT_PF_RscBlcBlock";
        public const string PickOrderBatchSeletorOnPorReport = "CT_PF_OnPorReport";

        public const string SchedulingBoardStatusChanger = "CT_PF_SchBoaStaCha";

        public const string RoutingOperationRelations = "CT_PF_MOR_OPR_REL";

        public const string DocumentStatusChangeWizzard = "CT_PF_DocStaChaWiz";

        public const string TimeQuantityRegistration = "CT_PF_TQR";

        public const string VisualiztionMorsRelations = "CT_PF_VisMorRel";
        public const string VisualiztionSchedulingBoard = "CT_PF_VisSchBrd";

        public const string ManufacturingOrderSplit = "CT_PF_CT_PF_MORSPLIT";
        #endregion

        #region Costing

        /// <summary>
        /// This Costing region is separate from the second Costing region inside Administration.
        /// Region names may repeat, and the two groups hold different values, such as "CT_PF_70"
        /// here against "CT_PF_CCCT" for CostingCostCategory.
        /// </summary>
        public const string CostCategory = "CT_PF_70";

        public const string CostingConfiguration = "CT_PF_71";

        public const string LabourGroup = "CT_PF_74";
        public const string LabourRates = "CT_PF_75";
        public const string ResourceRates = "CT_PF_76";

        public const string CostedResource = "CT_PF_77";

        #region Bill of Materials
        /// <summary>
        /// Like the other two ids in this nested region, this value has no CT_PF_ prefix.
        /// "CostedBom" is also the leading part of the "CostedBomC" value used for the selection
        /// criteria.
        /// </summary>
        public const string CostedBillOfMaterials = "CostedBom";
        public const string CostedBillOfMaterialsSelectionCriteria = "CostedBomC";
        public const string CostedBillOfMaterialsStaticInfo = "CBOMStatic";
        #endregion

        #endregion
        #region Inventory Control
        public const string Locations = "CT_PF_26";
        public const string LocationAttribute = "CT_PF_27";
        public const string ItemMasterDataLocations = "CT_PF_29";

        #region Recording
        /// <summary>
        /// "CT_PF_8" is the leading part of "CT_PF_81", "CT_PF_85", "CT_PF_86" and "CT_PF_87"
        /// (BillOfMaterialsTechnology, AdditionalBatchDetails and the two operation time recording
        /// ids).
        /// </summary>
        public const string LicensePlates = "CT_PF_8";
        public const string LicensePlateGroups = "CT_PF_20";
        #endregion

        #region Transfer

        public const string InventoryRegistry = "CT_PF_OIRG";

        #endregion
        #endregion

        #region NCMR (Non Conforming Material Report)

        public const string Defects = "CT_PF_42";
        public const string DefectGroup = "CT_PF_43";

        public const string Reasons = "CT_PF_44";
        /// <summary>
        /// NcmrReasons ("CT_PF_5") and Reasons ("CT_PF_44") are separate ids, as are NcmrInspectors
        /// and Inspectors below. Picking the wrong one of a pair still compiles but yields the
        /// other id.
        /// </summary>
        public const string NcmrReasons = "CT_PF_5";

        public const string ReasonGroup = "CT_PF_45";

        public const string Inspectors = "CT_PF_46";
        public const string NcmrInspectors = "CT_PF_4";

        /// <summary>
        /// QualityControlTestReport and QualityControlReports hold this same "CT_PF_QCTREP" value.
        /// An equality test cannot tell which of the three names a caller used, and two of them
        /// used as separate case labels in one switch would not compile.
        /// </summary>
        public const string QCTReport = "CT_PF_QCTREP";
        public const string InspectorGroup = "CT_PF_47";

        #endregion

        #region Quality  Control

        public const string QualityControlTest = "CT_PF_OQCT";
        public const string QualityControlTestReport = "CT_PF_QCTREP";

        public const string NcmrTransaction = "CT_PF_ONTR";
        public const string QualityControlTestsCreationWizard = "CT_PF_QCTestWiz";
        public const string ItemsTestProtocols = "CT_PF_ItmsTestPrtls";

        #region Quality  Control Test Pool
        public const string QualityControlTestPool = "CT_PF_QCPool";

        public const string TestProperty = "CT_PF_49";

        public const string TestPropertyGroup = "CT_PF_50";

        public const string TestProtocol = "CT_PF_51";

        public const string TestProtocolGroup = "CT_PF_52";

        public const string TestProtocolTemplates = "CT_PF_60";

        public const string Complaint = "CT_PF_CPL";
        public const string ComplaintGroup = "CT_PF_CGR";
        public const string ComplaintReason = "CT_PF_CRS";



        #endregion

        #region Vehicle Inspection
        /// <summary>
        /// This is not the same id as BusinessPartnerRelations in the BPR region
        /// ("CT_PF_BusinessPartnerRel"). The two names differ only in spelling and number, while
        /// their values differ entirely.
        /// </summary>
        public const string BussinesPartnerRelation = "CT_PF_QCBPRel";
        public const string VehicleInspectionCheck = "CT_PF_VIC";
        /// <summary>
        /// This value extends VehicleInspectionCheck's value with "_Sales", so
        /// "CT_PF_VIC_Sales".StartsWith("CT_PF_VIC") is true and only full equality separates the
        /// two.
        /// </summary>
        public const string VehicleInspectionCheckSales = "CT_PF_VIC_Sales";
        public const string VehicleInspectionGroup = "CT_PF_VIG";
        public const string VehicleInspectionReasons = "CT_PF_VIR";
        #endregion
        #region QC Pool Batch Report
        public const string QCPoolBatchReportForm = "CT_PF_QCPoolBatchRpt";
        #endregion
        #endregion

        #region Advanced Batch and Serial Management



        public const string AdditionalBatchDetails = "CT_PF_85";

        public const string BatchTraceHistory = "CT_PF_BTH";

        #region Production Receipts
        public const string ProductionReceipts = "CT_PF_7";
        #endregion

        #endregion

        #region Administration
        public const string Configuration = "CT_PF_10";

        // Report Menu
        public const string TestReport = "CT_PF_Test_Rep";

        public const string PrintParams = "CT_PF_66";

        public const string LicenceAssignment = "CT_PF_67";

        /// <summary>
        /// The calendar views use "CT_PF_RCVW" and "CT_PF_ECVW". These are distinct from
        /// ResourceCalendar ("CT_PF_RSCAL"), ResourceCalendarTool ("CT_PF_RSCLT") and
        /// RestoreResourceCalendars ("CT_PF_RestRCL"), and each name maps to exactly one of these
        /// values.
        /// </summary>
        public const string ResourceCalendarView = "CT_PF_RCVW";
        public const string EmployeeCalendarView = "CT_PF_ECVW";

        #region Item Properties Selector

        /// <summary>
        /// "CT_PF_IPSF" differs by a single letter from TestPropertiesSelector's "CT_PF_TPSF" and
        /// from ItemsPropertiesSelector's "CT_PF_ITSF", so a mistyped copy elsewhere can silently
        /// refer to a neighbouring selector.
        /// </summary>
        public const string ItemPropertiesSelector = "CT_PF_IPSF";

        #endregion

        #region Test Properties Selector

        public const string TestPropertiesSelector = "CT_PF_TPSF";

        #endregion

        #region Items Properties Selector

        public const string ItemsPropertiesSelector = "CT_PF_ITSF";

        #endregion

        #region BPR

        /// <summary>
        /// "CT_PF_QCTR" is the leading part of the shared "CT_PF_QCTREP" value, so a StartsWith
        /// test on QCTResult would also accept QCTReport and its two duplicates.
        /// </summary>
        public const string QCTResult = "CT_PF_QCTR";

        public const string BusinessPartnerRelations = "CT_PF_BusinessPartnerRel";

        #endregion

        #region Supplier Score Card
        public const string SupplierScoreCard = "CT_PF_SSC";
        #endregion

        #region Details
        // PF ReportMenu Details
        public const string Details = "CT_PF_Details";
        // PF ReportMenu OpeningAndClosingRemarks
        public const string OpeningAndClosingRemarks = "CT_PF_OpnAndClsRemarks";
        public const string InitialDataCreator = "CT_PF_15";

        public const string MenuConfigurator = "CT_PF_25";

        public const string HelpConfig="CT_PF_65";
        #endregion

        #region Print Parameters
        public const string PrinterMasterDataUniqueId = "CT_PF_62";
        public const string PrinterLabelDefintion = "CT_PF_63";
        #endregion

        public const string BatchTemplate = "CT_PF_68";

        public const string SerialTemplate = "CT_PF_69";

        #region Costing
        public const string CostingCostCategory = "CT_PF_CCCT";
        public const string ItemCosting = "CT_PF_CITC";
        public const string ResourceCosting = "CT_PF_CRCT";

        public const string CostRollUp = "CT_PF_CRUP";
        public const string CostRollOver = "CT_PF_CROV";
        #endregion

        public const string ResourcesAccounting = "CT_PF_ORAC";
        public const string PDCSettings = "CT_PF_PDCSettings";

        #region Bill Of Material Reports

        /// <summary>
        /// "CT_PF_BOMREP" is the leading part of both criteria ids, and "CT_PF_BOMREPCR" is the
        /// leading part of "CT_PF_BOMREPCR2". These three must be compared whole, because checking
        /// only the start would treat them alike.
        /// </summary>
        public const string BillOfMaterialReportCriteria = "CT_PF_BOMREPCR";

        public const string BillOfMaterialReportCriteria2 = "CT_PF_BOMREPCR2";

        public const string BillOfMaterialReport = "CT_PF_BOMREP";

        #endregion

        public const string HealthCheck = "CT_PF_HltChck";

        #region Restore Menu Forms

        /// <summary>
        /// Most restore ids start with "CT_PF_Rest", including
        /// RunItemRevaluationForLastFailedRollOver's "CT_PF_RestROR".
        /// SynchronizeManufacturingOrders and RestoreActualCostsForAllMORs do not, so selecting
        /// this group by that lead-in would miss those two.
        /// </summary>
        public const string RestoreItemDetails = "CT_PF_RestIDT";

        public const string RestoreItemCosting = "CT_PF_RestITC";

        public const string RestoreResourceCosting = "CT_PF_RestRCT";

        public const string RestoreResourceCalendars = "CT_PF_RestRCL";

        public const string RestoreEmployeeCalendars = "CT_PF_RestECL";

        public const string RestoreAditionalBatchDetails = "CT_PF_RestADB";

        public const string RestoreBillOfMaterials = "CT_PF_RestBOMD";

        public const string SynchronizeManufacturingOrders = "CT_PF_SyncMor";

        public const string RestoreActualCostsForAllMORs = "CT_PF_RacaMORs";

        public const string RunItemRevaluationForLastFailedRollOver = "CT_PF_RestROR";

        public const string RestorePreferredVendors = "CT_PF_RestPVR";

        public const string RestoreChangeLog = "CT_PF_RestCHL";


        #endregion
        /// <summary>
        /// This is the third constant holding "CT_PF_QCTREP", equal to QCTReport and
        /// QualityControlTestReport.
        /// </summary>
        public const string QualityControlReports = "CT_PF_QCTREP";

        #region Batch Traceabilty UI

        public const string BatchTraceabilitySelectionCriteria = "CT_PF_BTCr";

        public const string BatchTraceabilityPert = "CT_PF_BTPt";

        public const string BatchTraceabilityDetails = "CT_PF_BTDt";

        #endregion
        public const string UpdateYield = "CT_PF_UpdateYield";
        #region Expiry Dates

        public const string ExpityDateTemplate = "CT_PF_ExpExtTempl";
        public const string ExpityDateValidation = "CT_PF_ExpValidation";

        #endregion

        #region Sub-Contracting Report
        public const string SubcontractingProcurmentReportForm = "CT_PF_SUBCRpt";
        #endregion
        #region Matrial Report
        /// <summary>
        /// The ids "CT_PF_SUBCRpt", "CT_PF_SUBCMRpt" and "CT_PF_QCCMRpt" differ by only one or two
        /// letters, so a copy that mixes them up elsewhere still looks plausible.
        /// </summary>
        public const string SubcontractingMaterialReportForm = "CT_PF_SUBCMRpt";
        #endregion

        #region Material Report
        public const string QCMaterialReportForm = "CT_PF_QCCMRpt";
        #endregion

        #region AboutScreen
        /// <summary>
        /// About Screen
        /// </summary>
        public const string AboutScreen = "CT_PF_AboutScreen";
        /// <summary>
        /// Installation History
        /// </summary>
        public const string InstallationHistory = "CT_PF_InstallationHistory";
        #endregion
        #region EDC
        #region Batch/ Serial Generator
        /// <summary>
        /// BatchGenerator
        /// </summary>
        public const string BatchGenerator = "CT_PF_BatchGenSP";
        /// <summary>
        /// SerialGenerator
        /// </summary>
        public const string SerialGenerator = "CT_PF_SerGenSP";
        #endregion
        #region Down Time
        /// <summary>
        /// DT Reason Codes
        /// </summary>
        public const string DownTimeReasonCodes = "CT_PF_DTReason";
        /// <summary>
        /// Sc Reason Codes
        /// </summary>
        public const string ScrapReasonCodes = "CT_PF_SCReason";
        /// <summary>
        /// Rw Reason Codes
        /// </summary>
        public const string ReworkReasonCodes = "CT_PF_RWReason";

        /// <summary>
        /// DownTime ("CT_PF_DownTime") is a separate id from DownTimeReasonCodes ("CT_PF_DTReason")
        /// above. Neither value is a leading substring of the other.
        /// </summary>
        public const string DownTime = "CT_PF_DownTime";
        /// <summary>
        /// operation Time Recording Reason
        /// </summary>
        public const string OperationTimeRecordingReasons = "CT_PF_OTRReason";
        /// <summary>
        /// operation Time Recording Adjustment Reason
        /// </summary>
        public const string OperationTimeRecordingAdjReasons = "CT_PF_OTRReasonAdj";
        #endregion
        #region Preferred Vendors
        /// <summary>
        /// Preferred Vendors form
        /// </summary>
        public const string PreferredVendors = "PreferredVendors";
        #endregion
        #region Maintenance
        #region Inspection
        /// <summary>
        /// InspectionPointType
        /// </summary>
        public const string InspectionPointType = "CT_PF_InsPntType";
        /// <summary>
        /// InspectionAspect
        /// </summary>
        public const string InspectionAspect = "CT_PF_InsAspect";
        /// <summary>
        /// InspectionCondition
        /// </summary>
        public const string InspectionCondition = "CT_PF_InsCond";
        /// <summary>
        /// InspectionMethod
        /// </summary>
        public const string InspectionMethod = "CT_PF_InsMethod";
        /// <summary>
        /// InspectionFinding
        /// </summary>
        public const string InspectionFinding = "CT_PF_InsFind";
        /// <summary>
        /// InspectionMESInspectionPoint
        /// </summary>
        public const string InspectionMESInspectionPoint = "MESInspectionPoint";
        #endregion
        #region editable sequence Maintenance Forms
        /// <summary>
        /// effective meter type
        /// </summary>
        public const string EffectiveMeterType = "CT_PF_EMType";
        /// <summary>
        /// maintainable item
        /// </summary>
        public const string MaintainableItem = "CT_PF_MainItem";
        /// <summary>
        /// Meter Reading Point
        /// </summary>
        public const string MeterReading = "CT_PF_MeterRead";
        /// <summary>
        /// Inspection Reading Point
        /// </summary>
        public const string InspectionReading = "CT_PF_InspectionRead";
        /// <summary>
        /// Closing Code
        /// </summary>
        public const string ClosingCode = "CT_PF_ClCode";

        public const string Qualification = "CT_PF_Qual";

        /// <summary>
        /// material list
        /// </summary>
        public const string MaterialList = "CT_PF_MatList";


        /// <summary>
        /// template checkpoint
        /// </summary>
        public const string TemplateCheckpoint = "CT_PF_TempCheck";
        /// <summary>
        /// trade
        /// </summary>
        public const string Trade = "CT_PF_Trade";

        /// <summary>
        /// Task
        /// </summary>
        public const string Task = "CT_PF_Task";
        /// <summary>
        /// MaintenanceOrderTemplate
        /// </summary>
        public const string MaintenanceOrderTemplate = "CT_PF_MainOrdTemp";
        /// <summary>
        /// MaintenanceOrder
        /// </summary>
        public const string MaintenanceOrder = "CT_PF_MainOrd";

        /// <summary>
        /// Class
        /// </summary>
        public const string Class = "CT_PF_Class";

        /// <summary>
        /// category
        /// </summary>
        public const string Category = "CT_PF_Category";

        /// <summary>
        /// EffectiveMeterReadings
        /// </summary>
        public const string EffectiveMeterReadings = "CT_PF_EfMetReads";

        /// <summary>
        /// PhMetReads
        /// </summary>
        public const string PhysicalMeterReadings = "CT_PF_PhMetReads";

        /// <summary>
        /// Inspection Result
        /// </summary>
        public const string InspectionResults = "CT_PF_InspectionResults";

        /// <summary>
        /// Release Mantenance Order
        /// </summary>
        public const string ReleaseMaintenanceOrders = "CT_PF_RelMainOrders";
        #endregion
        #region Reports
        /// <summary>
        /// Maintainable Items Structure Report
        /// </summary>
        public const string MaintainableItemsStructureReport = "CT_PF_MIStructReport";
        /// <summary>
        /// Maintenance Orders Report
        /// </summary>
        public const string MaintenanceOrdersReport = "CT_PF_MOReport";
        /// <summary>
        /// schedules
        /// </summary>
        public const string PMSchedulesReport = "CT_PF_PMSchedReport";
        #endregion
        #endregion
        #region Costing overheadCost
        /// <summary>
        /// ItemCosting
        /// </summary>
        public const string ItemCostingOverheadCosts = "ITCOvrCst";
        /// <summary>
        /// ResourceCosting
        /// </summary>
        public const string ResourceCostingOverheadCosts = "RCTOvrCst";
        #endregion
        #region SeriesConfiguration
        /// <summary>
        /// SeriesConfiguration
        /// </summary>
        public const string SeriesConfiguration = "CT_PF_SrsConf";
        #endregion
        #region Multiple Test Results
        /// <summary>
        /// Multiple Test Results
        /// </summary>
        public const string MultipleTestResults = "CT_PF_MulTsRes";
        #endregion
        /// <summary>
        /// Batch selector for Inventory transfer Selector
        /// </summary>
        public const string BatchInventoryTransferSelector = "CT_PF_QCTBatchInvTsr";
        #endregion

        /// <summary>
        /// Being internal, this constant can be used by name only inside this assembly. Being
        /// const, its value is still copied into the compiled code of each caller there.
        /// </summary>
        internal const string ActualYieldFormulaForm = "CT_PF_ACTYFrm";
        #region CostRollUp
        /// <summary>
        /// Cost Comparison
        /// </summary>
        public const string CostsComparison = "CT_PF_OCMP";
        /// <summary>
        /// CostedManufacturingOrder
        /// </summary>
        public const string CostedManufacturingOrder = "CT_PF_CostedMor";
        /// <summary>
        /// CostRollUpSummary
        /// </summary>
        public const string CostRollUpSummary = "CT_PF_CostRollUpSummary";
        #endregion
        #region Order Recomendation
        /// <summary>
        /// Order Recomendation Errors
        /// </summary>
        public const string OrderRecommendationErrors = "CT_PF_OrdRecErrors";
        /// <summary>
        /// Created Recomendation
        /// </summary>
        public const string CreatedRecommendations = "CT_PF_CrRecomms";
        /// <summary>
        /// Resource Calendar Shared Standard Hours.
        /// </summary>
        public const string ResourceCalendarStandardHours = "CT_PF_RscCalStdHrs";
        #endregion
        public const string Forecast = "CT_PF_Forecast";
        /// <summary>
        /// Unlike the constants, this is a mutable static field with no initializer, so it holds
        /// null until some code assigns it. It cannot be a switch case label or an attribute
        /// argument, and id == RestoreManufaturingOrder is false for any non-null id while it is
        /// null.
        /// </summary>
        internal static string RestoreManufaturingOrder;

        public const string GenerateForecast = "CT_PF_GenForcst";

        public const string MrpSelectionCriteria = "CT_PF_MrpSelCrit";

        public const string MrpRecommendations = "CT_PF_MrpRec";

        public const string CostedBomSavedReport = "CT_PF_CBMSR";

        /// <summary>
        /// "CT_PF_OQCQ" is a different id from Qualification's "CT_PF_Qual" in the maintenance
        /// forms.
        /// </summary>
        public const string QCQualification = "CT_PF_OQCQ";

        public const string CounterScheme = "CT_PF_OCTR";

        /// <summary>
        /// "BranchComp" has no CT_PF_ prefix and is unrelated to Branches ("CT_PF_Branches") below.
        /// </summary>
        public const string BranchComponents = "BranchComp";

        public const string SamplingTable = "CT_PF_OSTB";

        public const string InspectionLevel = "CT_PF_OILV";

        public const string AcceptanceQualityLimit = "CT_PF_OAQL";

        public const string QualityPlan = "CT_PF_OQPL";

        public const string SubstituteReport = "CT_PF_SubRep";

        public const string Priority = "CT_PF_Priority";

        public const string PMSchedule = "CT_PF_OPMS";

        public const string Departments = "CT_PF_Departments";
        public const string Branches = "CT_PF_Branches";

        #region Fault Isolation
        /// <summary>
        /// The Fault Isolation ids use a shorter "CT_" lead-in without PF, so a filter on "CT_PF_"
        /// would skip DebugSession and DiagnosticSession.
        /// </summary>
        public const string DebugSession = "CT_Debug";
        public const string DiagnosticSession = "CT_Diag";
        #endregion
        #endregion
        #endregion
    }
}
