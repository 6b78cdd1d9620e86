/*
 * Maps each named service interface to a fixed Int32 code, so a service can be picked by name
 * while its code is passed around as a plain number. Every member has an explicit initializer, so
 * the listed order, which is only loosely alphabetical, has no effect on any value. Several member
 * names match service interfaces in this document: ServiceCallStatusService,
 * ServiceCallTypesService, ServiceGroupsService, ServiceTaxPostingService and StatesService. Each
 * of those interfaces has its own DataInterfaces enum that selects what its GetDataInterface call
 * returns.
 */
namespace CylaLia.BaseLayer.DI
{
    //Define SAP supported service interfaces in C#
    public enum ServiceTypes
    {
        //Service interface used to retrieve AccountCategory instance.
        AccountCategoryService = 238,
        /// <summary>
        /// From here on most members carry no comment, so the number is the whole contract. C# enum
        /// conversions are purely numeric, so changing a value changes which member an int cast
        /// resolves to.
        /// </summary>
        AccountsService = 1001,
        /// <summary>
        /// The underlying type is int, so every code must stay at or below Int32.MaxValue
        /// (2147483647). The largest code here, 1980000009 for TrackingNotesService, fits; a
        /// literal above that limit would not compile.
        /// </summary>
        AccrualTypesService = 540000048,
        //Service interface used to retrieve Activity instance.
        ActivitiesService = 1007,
        //Service interface used to retrieve ActivityRecipientList instance.
        ActivityRecipientListsService = 234000033,
        //Service interface used to retrieve EWBTransporter instance.
        EWBTransporterService = 256000020,
        //Service interface used to retrieve AlertManagement instance.
        AlertManagementService = 80,
        //Service interface used to retrieve AlternativeItems instance.
        AlternativeItemsService = 107,
        //Service interface used to retrieve ApprovalRequests instance.
        ApprovalRequestsService = 122,
        //Service interface used to retrieve ApprovalStages instance.
        ApprovalStagesService = 120,
        //Service interface used to retrieve ApprovalTemplates instance.
        ApprovalTemplatesService = 121,
        //Service interface used to retrieve Assets instance.
        AssetCapitalizationService = 1470000049,
        /// <summary>
        /// Casting an int that matches no member still succeeds and yields an unnamed value; for
        /// example, (ServiceTypes)5 gives a value with no name. Use Enum.IsDefined to check an
        /// incoming code before relying on it.
        /// </summary>
        AssetCapitalizationCreditMemoService = 1470000060,
        AssetClassesService = 1470000032,
        AssetDepreciationGroupsService = 1470000220,
        FixedAssetItemsService = 1470000074,
        AssetGroupsService = 1470000046,
        AssetManualDepreciationService = 1470000075,
        AssetRetirementService = 1470000094,
        AssetTransferService = 1470000090,
        AttributeGroupsService = 1470000226,
        BankChargesAllocationCodesService = 239,
        BankStatementsService = 10000003,
        BarCodesService = 1470000062,
        BatchNumberDetailsService = 10000044,
        BinLocationAttributesService = 10000204,
        BinLocationFieldsService = 10000203,
        BinLocationsService = 10000206,
        BlanketAgreementsService = 1250000025,
        BOEDocumentTypesService = 267,
        BOELinesService = 181,
        BOEInstructionsService = 269,
        BOEPortfoliosService = 268,
        BrazilBeverageIndexersService = 540000068,
        BrazilFuelIndexersService = 540000067,
        BrazilMultiIndexersService = 1720000001,
        BrazilNumericIndexersService = 540000066,
        BrazilStringIndexersService = 540000065,
        BranchesService = 118,
        BusinessPartnerPropertiesService = 44,
        BusinessPartnersService = 1002,
        CampaignResponseTypeService = 242000000,
        CampaignsService = 1320000012,
        CashDiscountsService = 133,
        CashFlowLineItemsService = 242,
        CertificateSeriesService = 10000075,
        ChangeLogsService = 130000000,
        CheckLinesService = 27,
        CockpitsService = 1210000000,
        CostCenterTypesService = 540000042,
        CostElementService = 256000006,
        CountriesService = 129,
        CreditLinesService = 72,
        CustomsDeclarationService = 283,
        CycleCountDeterminationsService = 1470000092,
        DashboardPackagesService = 1210000008,
        DeductionTaxSubGroupsService = 530000000,
        DefaultElementsforCRService = 256000023,
        DepartmentsService = 119,
        DepositsService = 25,
        DepreciationAreasService = 1470000003,
        DepreciationTypePoolsService = 1470000004,
        DepreciationTypesService = 1470000000,
        DeterminationCriteriasService = 1470000048,
        DimensionsService = 251,
        DistributionRulesService = 62,
        DNFCodeSetupService = 140000041,
        DunningTermsService = 196,
        ElectronicCommunicationActionService = 1470000073,
        /// <summary>
        /// ElectronicCommunicationActionService and ElectronicCommunicationActionsService differ
        /// only by the trailing s. Their codes are unrelated, 1470000073 and 1730000002, so the
        /// exact spelling decides which service is meant.
        /// </summary>
        ElectronicCommunicationActionsService = 1730000002,
        ElectronicFileFormatsService = 410000005,
        EmailGroupsService = 234000004,
        EmployeePositionService = 210,
        EmployeeRolesSetupService = 172,
        EmployeeStatusService = 173,
        EmployeeTransfersService = 480000001,
        EnhancedDiscountGroupsService = 1470000077,
        ExpenseTypeService = 242000007,
        ExtendedTranslationsService = 1320000005,
        ExternalCallsService = 10000020,
        ExternalReconciliationsService = 26,
        FAAccountDeterminationsService = 1470000002,
        FinancialYearsService = 10000073,
        FiscalPrinterService = 541,
        FormPreferencesService = 41,
        GLAccountAdvancedRulesService = 1470000057,
        GovPayCodesService = 243000001,
        GTIsService = 1230000004,
        IndiaSacCodeService = 254000014,
        IntegrationPackagesConfigureService = 1470000264,
        InternalReconciliationsService = 1004,
        IntrastatConfigurationService = 1470000035,
        InventoryCountingsService = 1470000065,
        InventoryOpeningBalancesService = 310000001,
        InventoryPostingsService = 10000071,
        /// <summary>
        /// This code, 1560000001, is exactly one above EmployeeIDTypeService = 1560000000 at the
        /// end of the enum. C# allows duplicate enum values, so a member appended after the last
        /// one without an initializer would silently take 1560000001 and share this code. ToString
        /// and Enum.GetName would then be ambiguous for that number.
        /// </summary>
        JournalEntryDocumentTypeService = 1560000001,
        KPIsService = 1320000000,
        LandedCostsService = 69,
        LegalDataService = 540000073,
        MaterialGroupsService = 256,
        MaterialRevaluationFIFOService = 1006,
        MaterialRevaluationSNBService = 1980000001,
        MessagesService = 81,
        MobileAddOnSettingService = 480000003,
        MobileAppService = 242000018,
        NatureOfAssesseesService = 10000077,
        NCMCodesSetupService = 257,
        NFModelsService = 540000056,
        NFTaxCategoriesService = 264,
        OccurrenceCodesService = 1320000032,
        PartnersSetupsService = 108,
        PaymentBlocksService = 159,
        PaymentCalculationService = 1470000079,
        POSDailySummaryService = 231000008,
        PredefinedTextsService = 215,
        ProfitCentersService = 61,
        ProjectManagementConfigurationService = 234000026,
        ProjectManagementService = 234000021,
        ProjectManagementTimeSheetService = 234000024,
        ProjectsService = 63,
        QueryAuthGroupService = 410000341,
        RecurringTransactionService = 540000043,
        RetornoCodesService = 1320000028,
        ReportFilterService = 180,
        ReportLayoutsService = 232,
        ReportTypesService = 10000196,
        ResourcePropertiesService = 291,
        ResourcesService = 290,
        ResourceGroupsService = 292,
        ResourceCapacitiesService = 1350000008,
        RoutingDateCalculationService = 256007001,
        RouteStagesService = 296,
        SalesOpportunityCompetitorsSetupService = 109,
        SalesOpportunityInterestsSetupService = 98,
        SalesOpportunityReasonsSetupService = 102,
        SalesOpportunitySourcesSetupService = 100,
        SeriesService = 35,
        SectionsService = 10000074,
        SensitiveDataAccessService = 256000009,
        SerialNumberDetailsService = 10000045,
        ServiceCallOriginsService = 192,
        ServiceCallProblemSubTypesService = 234000015,
        ServiceCallProblemTypesService = 169,
        /// <summary>
        /// The service call entries use small codes such as 188, 167 and 168, while their
        /// neighbours use codes in the hundreds of millions. As everywhere in this enum, position
        /// in the list has no bearing on the code.
        /// </summary>
        ServiceCallSolutionStatusService = 188,
        ServiceCallStatusService = 167,
        ServiceCallTypesService = 168,
        ServiceGroupsService = 255,
        ServiceTaxPostingService = 1520000001,
        StatesService = 130,
        TargetGroupsService = 1320000002,
        /// <summary>
        /// TaxCodeDeterminationsService (540000005) and TaxCodeDeterminationsTCDService (266) are
        /// separate members with separate codes, not two names for one value.
        /// </summary>
        TaxCodeDeterminationsService = 540000005,
        TaxCodeDeterminationsTCDService = 266,
        TaxInvoiceReportService = 245,
        TaxWebSitesService = 1160000000,
        TerminationReasonService = 174,
        TrackingNotesService = 1980000009,
        TransactionCodesService = 45,
        TransportationDocumentService = 254000017,
        UnitOfMeasurementsService = 10000199,
        UnitOfMeasurementGroupsService = 10000197,
        UserGroupService = 231000000,
        UserMenuService = 2002,
        ValueMappingCommunicationService = 254000010,
        /// <summary>
        /// ValueMappingService (254000008) and ValueMappingCommunicationService above it
        /// (254000010) are likewise distinct codes, so one cannot stand in for the other.
        /// </summary>
        ValueMappingService = 254000008,
        /// <summary>
        /// From here the initializers are written without spaces around the equals sign. This is
        /// formatting only and changes no values.
        /// </summary>
        WarehouseSublevelCodesService=10000205,
        WebClientBookmarkTileService=234000038,
        WebClientDashboardService=234000043,
        WebClientLaunchpadService=234000037,
        WebClientListviewFilterService=234000039,
        WebClientNotificationService=234000042,
        WebClientRecentActivityService=234000044,
        WebClientFormSettingService=234000041,
        WebClientPreferenceService=234000045,
        WebClientVariantGroupService=234000047,
        WebClientVariantService=234000046,
        WitholdingTaxDefinitionService=234000019,
        WorkflowTaskService=1620000000,
        /// <summary>
        /// The last member has no trailing comma, so a member appended below needs one added here.
        /// Give the new member an explicit code, as every other member has, so it cannot take the
        /// next number by default and collide with an existing one.
        /// </summary>
        EmployeeIDTypeService=1560000000
    }
}
