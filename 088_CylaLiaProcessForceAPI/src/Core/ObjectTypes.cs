/*
 * Numbers the object types of the application. Up to LocationAttribute the values are implicit,
 * counting up by one from 0; from LocationQueue on, each value is written out. A member inserted
 * among the implicit ones shifts every later implicit value by one, so code or data holding the
 * old integers would then name a different type. New members therefore belong at the end, with an
 * explicit unused number.
 */
namespace CylaLia.ProcessForce.API.Core
{
    public enum ObjectTypes
    {
        CrystalManager,         //0
        ResourceGroup,          //1
        ResourceProperty,       //2
        Resource,               //3
        Routing,                //4
        Operation,              //5
        OperationProperty,      //6
        ManufacturingOrder,     //7
        BillOfMaterial,         //8
        ItemDetails,            //9
        LicensePlate,           //10
        InOutProperty,          //11
        Team,                   //12
        LicensePlateGroup,      //13
        Shift,                  //14
        CapacityCalendar,       //15
        SimpleProductionPlanning,//16
        DraftDocumentAuthorization,//17
        /// <summary>
        /// Numbering carries on implicitly from DraftDocumentAuthorization at 17, so PickOrder is
        /// 18 and PickReceipt is 19.
        /// </summary>
        PickOrder,
        PickReceipt,
        LocationInventoryData,
        ItemMasterDataAvailableLocation,
        ItemPropertyGroup,
        ItemClassificationGroup,
        ItemClassification,
        ItemProperty,
        Wordbook,
        ItemPhrases,
        ItemPhrasesGroup,
        ItemGroup,
        ItemGroupGroup,
        ItemText,
        ItemTextGroup,
        Defect,
        DefectGroup,
        Reason,
        ReasonGroup,
        Inspector,
        InspectorGroup,
        TestProperty,
        TestPropertyGroup,
        TestProtocol,
        TestProtocolGroup,
        TestProtocolTemplate,
        PlateReferences,
        LocationAvailability,
        Label,
        LocationMasterData,
        PrinterMasterData,
        PrintLabelDefinition,
        HelpConfig,
        WorkRegistration,   //51
        BatchTemplate,//52
        SerialTemplate,
        AdditionalJournalEntries,
        CostCategory,
        CostingConfiguration,
        LabourGroup,
        /// <summary>
        /// LocationAttribute ends the implicit run at 58. Counting on from WorkRegistration at 51
        /// gives BatchTemplate 52, SerialTemplate 53, AdditionalJournalEntries 54, CostCategory 55,
        /// CostingConfiguration 56 and LabourGroup 57.
        /// </summary>
        LocationAttribute,

        /// <summary>
        /// No member takes 59 or 60. From here every value is explicit, so these members keep their
        /// numbers when implicit members are added above.
        /// </summary>
        LocationQueue = 61,
        OrderRecommendation = 62,
        AdditionalBatchDetails = 63,

        /// <summary>
        /// From 61 to 143 every number is used, and 132 is used twice.
        /// </summary>
        IngredientCategory = 64,
        Allergen = 65,
        IngredientMasterData = 66,
        IngredientDailyValue = 67,
        IngredientTemplate = 68,
        InspectorNcmr = 69,
        ReasonNcmr = 70,
        ComplaintGroup = 71,
        ComplaintReason = 72,
        Complaint = 73,
        QualityControlTest = 74,
        NcmrTransaction = 75,

        OperationTimeRecording = 76,
        OperationTimeRecordingAdjustment = 77,
        CostingCostCategory = 78,

        ItemCosting = 79,
        ResourceCosting = 80,

        CalendarTemplate = 81,
        ResourceCalendar = 82,
        InventoryRegistry = 83,

        ResourcesAccounting = 84,

        EmployeeCalendar = 85,

        IngredientClassificationType = 86,
        IngredientClassification = 87,
        Nutrient = 88,

        ItemIngredientData = 89,

        ResourceAccounting = 90,

        DownTimeReasonGroup = 91,
        ScrapReasonGroup = 92,
        ReworkReasonGroup = 93,

        DownTimeReason = 94,
        ScrapReason = 95,
        ReworkReason = 96,

        DownTime = 97,
        TimeTempRegEntry = 98,
        OperationCheckList = 99,
        ResourceCheckList = 100,
        PreferredVendors = 101,
        VehicleInspection = 102,

        VehicleInspectionGroup = 103,
        VehicleInspectionReasons = 104,
        ManufacturingOrderSeriesConfiguration = 105,
        ExpiryDateEvalTemplate = 106,
        Substitute = 107,
        OrderlessProductionTemplate = 108,
        OrderlessProduction = 109,
        QualityControlTest2 = 110,
        ItemPropertyCheckList = 111,
        SupplierScoreCard = 112,
        ItemOrigins = 113,
        TimeQuantityRegistration = 114,
        PlanningNormalization = 115,
        CostsComparison = 116,
        PDCSettings = 117,

        Class = 118,
        Category = 119,
        PDCLog = 120,

        WeightDocument = 121,
        WeightDocumentLine = 122,
        WeightLog = 123,
        ResourceCalendarStandardHours = 124,
        InputOutputCheckList = 125,
        QualityControlTestPool = 126,
        ManufacturingRelations = 127,
        ActionFact = 128,
        Forecast = 129,
        Scenario = 130,
        MRPOrderRecomendation = 131,
        CostedBillOfMaterials = 132,
        /// <summary>
        /// Shares 132 with CostedBillOfMaterials, so the two names are equal values. Enum.ToString
        /// or Enum.GetName on 132 may return either name, and parsing either name gives the same
        /// value.
        /// </summary>
        CostedBOM = 132,
        OverheadTypes = 133,
        BulkChangeScenario = 134,
        QCQualification = 135,
        Counter = 136,
        SamplingTable = 137,
        InspectionLevel = 138,
        AcceptanceQualityLimit = 139,
        QualityPlan = 140,

        MRPLink = 141,
        ManufacturingOrderWizard = 142,
        ItemRevisions = 143,

        //Maintenance
        EffectiveMeterType = 200,
        /// <summary>
        /// Values 144 to 199 are unused; the maintenance objects run from EffectiveMeterType at 200
        /// up to BPLeadTime at 220.
        /// </summary>
        MaintainableItem = 201,
        MeterReading = 202,
        ClosingCode = 203,
        PMQualification = 204,
        MaterialList = 205,
        TemplateCheckpoint = 206,
        Trade = 207,
        Task = 208,
        MaintenanceOrderTemplate = 209,
        MaintenanceOrder = 210,
        Priority = 211,
        PMSchedule = 212,
        InspectionAspect = 213,
        InspectionPointType = 214,
        InspectionCondition = 215,
        InspectionMethod = 216,
        InspectionFinding = 217,
        MESInspectionPoint = 218,
        InspectionReading = 219,
        BPLeadTime = 220,
        // The plug-in's reason code and temporary table objects (their controllers name them so).
        ReasonCodes = 221,
        /// <summary>
        /// This is the largest value, 222. C# accepts duplicate values without warning, as with
        /// 132, so a new member needs a number that is not yet used.
        /// </summary>
        TempTables = 222,
    }
}
