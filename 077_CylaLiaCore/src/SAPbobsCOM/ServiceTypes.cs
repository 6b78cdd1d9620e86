/*
 * Names the service codes of the SAPbobsCOM COM library as one int-backed enum, whose members are
 * plain numbers that pass through COM interop as they are. No logic runs here: the attributes give
 * the type its COM identity and its type-equivalence key, and each member pairs a name with a
 * fixed code. Both sides agree only on the numbers, so every value and both attribute strings must
 * stay as written. New members may be added with unused values.
 */
namespace SAPbobsCOM {
    
    
    /// <summary>
    /// GuidAttribute sets the COM identity of the enum. TypeIdentifierAttribute gives a scope
    /// string and the identifier "SAPbobsCOM.ServiceTypes", and the runtime treats this enum and
    /// any other enum declared with the same pair as one type. That lets a value pass between
    /// assemblies that each declare their own copy; altering either string ends the match.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("3C32A378-6229-4F47-B618-A15FFD6BA1F9")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceTypes")]
    public enum ServiceTypes {
        
        /// <summary>
        /// Members are not in numeric order and leave wide gaps, running from 25 (DepositsService)
        /// to 1980000009 (TrackingNotesService), so no member may be computed from another or found
        /// by looping over a range. No member is 0, so default(ServiceTypes), an unset field, or
        /// the result of a failed Enum.TryParse holds 0. That value names no service, and
        /// Enum.IsDefined returns false for it.
        /// </summary>
        MessagesService = 81,
        
        SeriesService = 35,
        
        ReportLayoutsService = 232,
        
        FormPreferencesService = 41,
        
        /// <summary>
        /// Enum.GetValues returns members sorted by value, not in the order written here. A list
        /// built from it therefore starts with DepositsService (25) and ends with
        /// TrackingNotesService (1980000009), with AccountsService (1001) falling among the
        /// four-digit codes.
        /// </summary>
        AccountsService = 1001,
        
        BusinessPartnersService = 1002,
        
        UserMenuService = 2002,
        
        ApprovalStagesService = 120,
        
        AlertManagementService = 80,
        
        ApprovalTemplatesService = 121,
        
        ReportFilterService = 180,
        
        /// <summary>
        /// The underlying type is the default int, so each value must not exceed 2,147,483,647. The
        /// largest here, 1980000009, fits, while a larger literal is a compile error rather than a
        /// wrapped number.
        /// </summary>
        ExternalCallsService = 10000020,
        
        ProjectsService = 63,
        
        BankStatementsService = 10000003,
        
        CustomsDeclarationService = 283,
        
        AlternativeItemsService = 107,
        
        AccountCategoryService = 238,
        
        BOEDocumentTypesService = 267,
        
        BOEPortfoliosService = 268,
        
        BOEInstructionsService = 269,
        
        CountriesService = 129,
        
        SalesOpportunityInterestsSetupService = 98,
        
        SalesOpportunitySourcesSetupService = 100,
        
        SalesOpportunityCompetitorsSetupService = 109,
        
        SalesOpportunityReasonsSetupService = 102,
        
        PredefinedTextsService = 215,
        
        BusinessPartnerPropertiesService = 44,
        
        ServiceCallStatusService = 167,
        
        ServiceCallProblemTypesService = 169,
        
        DepartmentsService = 119,
        
        EmployeeRolesSetupService = 172,
        
        BranchesService = 118,
        
        ServiceCallTypesService = 168,
        
        ServiceCallOriginsService = 192,
        
        ServiceCallSolutionStatusService = 188,
        
        CashDiscountsService = 133,
        
        DimensionsService = 251,
        
        DNFCodeSetupService = 140000041,
        
        ProfitCentersService = 61,
        
        NCMCodesSetupService = 257,
        
        DunningTermsService = 196,
        
        DistributionRulesService = 62,
        
        FinancialYearsService = 10000073,
        
        SectionsService = 10000074,
        
        CertificateSeriesService = 10000075,
        
        NatureOfAssesseesService = 10000077,
        
        MaterialRevaluationFIFOService = 1006,
        
        StatesService = 130,
        
        PaymentBlocksService = 159,
        
        BankChargesAllocationCodesService = 239,
        
        MaterialGroupsService = 256,
        
        ServiceGroupsService = 255,
        
        CheckLinesService = 27,
        
        CreditLinesService = 72,
        
        BOELinesService = 181,
        
        DepositsService = 25,
        
        /// <summary>
        /// ToString returns the member name for a declared value and only the digits for any other
        /// value. For example, (ServiceTypes)36 prints "36" because no member holds 36.
        /// </summary>
        ChangeLogsService = 130000000,
        
        ApprovalRequestsService = 122,
        
        DeductionTaxSubGroupsService = 530000000,
        
        EmployeeTransfersService = 480000001,
        
        GTIsService = 1230000004,
        
        CockpitsService = 1210000000,
        
        TaxWebSitesService = 1160000000,
        
        CashFlowLineItemsService = 242,
        
        TaxCodeDeterminationsService = 540000005,
        
        ReportTypesService = 10000196,
        
        /// <summary>
        /// A switch over ServiceTypes needs a default branch to handle every input, because a
        /// variable of this type can hold any int cast into it, not only the codes listed here.
        /// </summary>
        ActivitiesService = 1007,
        
        AccrualTypesService = 540000048,
        
        CostCenterTypesService = 540000042,
        
        ElectronicFileFormatsService = 410000005,
        
        DashboardPackagesService = 1210000008,
        
        NFModelsService = 540000056,
        
        ExternalReconciliationsService = 26,
        
        BrazilNumericIndexersService = 540000066,
        
        BrazilStringIndexersService = 540000065,
        
        BrazilFuelIndexersService = 540000067,
        
        BrazilBeverageIndexersService = 540000068,
        
        /// <summary>
        /// Conversions to and from int are explicit casts with no range check.
        /// (int)BlanketAgreementsService is 1250000025, and (ServiceTypes)1250000025 gives this
        /// member back, while an undeclared int becomes an unnamed value rather than an error.
        /// </summary>
        BlanketAgreementsService = 1250000025,
        
        LandedCostsService = 69,
        
        ExtendedTranslationsService = 1320000005,
        
        KPIsService = 1320000000,
        
        TargetGroupsService = 1320000002,
        
        CampaignsService = 1320000012,
        
        PartnersSetupsService = 108,
        
        JournalEntryDocumentTypeService = 1560000001,
        
        EmployeeIDTypeService = 1560000000,
        
        TransactionCodesService = 45,
        
        LegalDataService = 540000073,
        
        ServiceTaxPostingService = 1520000001,
        
        BatchNumberDetailsService = 10000044,
        
        SerialNumberDetailsService = 10000045,
        
        OccurrenceCodesService = 1320000032,
        
        RetornoCodesService = 1320000028,
        
        BrazilMultiIndexersService = 1720000001,
        
        DepreciationTypePoolsService = 1470000004,
        
        DepreciationTypesService = 1470000000,
        
        DeterminationCriteriasService = 1470000048,
        
        GLAccountAdvancedRulesService = 1470000057,
        
        WarehouseSublevelCodesService = 10000205,
        
        BinLocationAttributesService = 10000204,
        
        BinLocationFieldsService = 10000203,
        
        BinLocationsService = 10000206,
        
        EnhancedDiscountGroupsService = 1470000077,
        
        DepreciationAreasService = 1470000003,
        
        FAAccountDeterminationsService = 1470000002,
        
        AssetClassesService = 1470000032,
        
        AssetCapitalizationService = 1470000049,
        
        AssetCapitalizationCreditMemoService = 1470000060,
        
        AssetTransferService = 1470000090,
        
        AssetManualDepreciationService = 1470000075,
        
        AssetRetirementService = 1470000094,
        
        BarCodesService = 1470000062,
        
        UnitOfMeasurementGroupsService = 10000197,
        
        UnitOfMeasurementsService = 10000199,
        
        FixedAssetItemsService = 1470000074,
        
        AssetDepreciationGroupsService = 1470000220,
        
        AssetGroupsService = 1470000046,
        
        AttributeGroupsService = 1470000226,
        
        IntrastatConfigurationService = 1470000035,
        
        IntegrationPackagesConfigureService = 1470000264,
        
        EmployeePositionService = 210,
        
        TerminationReasonService = 174,
        
        EmployeeStatusService = 173,
        
        MaterialRevaluationSNBService = 1980000001,
        
        TrackingNotesService = 1980000009,
        
        /// <summary>
        /// Enum.Parse accepts a member name or a numeric string, so "InventoryPostingsService" and
        /// "10000071" both return this member. An undeclared name throws ArgumentException, while
        /// an undeclared number is returned as an unnamed value.
        /// </summary>
        InventoryPostingsService = 10000071,
        
        InventoryCountingsService = 1470000065,
        
        InventoryOpeningBalancesService = 310000001,
        
        EmailGroupsService = 234000004,
        
        NFTaxCategoriesService = 264,
        
        GovPayCodesService = 243000001,
        
        TaxCodeDeterminationsTCDService = 266,
        
        FiscalPrinterService = 541,
        
        POSDailySummaryService = 231000008,
        
        CycleCountDeterminationsService = 1470000092,
        
        ServiceCallProblemSubTypesService = 234000015,
        
        PaymentCalculationService = 1470000079,
        
        TaxInvoiceReportService = 245,
        
        WorkflowTaskService = 1620000000,
        
        CampaignResponseTypeService = 242000000,
        
        WitholdingTaxDefinitionService = 234000019,
        
        ElectronicCommunicationActionService = 1470000073,
        
        ResourcesService = 290,
        
        ResourcePropertiesService = 291,
        
        ResourceGroupsService = 292,
        
        ResourceCapacitiesService = 1350000008,
        
        ProjectManagementConfigurationService = 234000026,
        
        ProjectManagementTimeSheetService = 234000024,
        
        ProjectManagementService = 234000021,
        
        ElectronicCommunicationActionsService = 1730000002,
        
        RecurringTransactionService = 540000043,
        
        ValueMappingCommunicationService = 254000010,
        
        ValueMappingService = 254000008,
        
        ExpenseTypeService = 242000007,
        
        MobileAddOnSettingService = 480000003,
        
        ActivityRecipientListsService = 234000033,
        
        MobileAppService = 242000018,
        
        RouteStagesService = 296,
        
        RoutingDateCalculationService = 256007001,
        
        CostElementService = 256000006,
        
        InternalReconciliationsService = 1004,
        
        IndiaSacCodeService = 254000014,
        
        QueryAuthGroupService = 410000341,
        
        UserGroupService = 231000000,
        
        SensitiveDataAccessService = 256000009,
        
        TransportationDocumentService = 254000017,
        
        EWBTransporterService = 256000020,
        
        DefaultElementsforCRService = 256000023,
        
        SingleUserConnectionService = 256000024,
        
        ActivitySubjectService = 84,
        
        WebClientLaunchpadService = 234000037,
        
        WebClientBookmarkTileService = 234000038,
        
        WebClientListviewFilterService = 234000039,
        
        WebClientFormSettingService = 234000041,
        
        WebClientNotificationService = 234000042,
        
        WebClientDashboardService = 234000043,
        
        WebClientRecentActivityService = 234000044,
        
        WebClientPreferenceService = 234000045,
        
        WebClientVariantService = 234000046,
        
        WebClientVariantGroupService = 234000047,
        
        PostingTemplatesService = 55,
        
        RecurringPostingsService = 34,
        
        ElectronicDocumentService = 1730000003,
        
        QRCodeService = 234000103,
        
        BPVatExemptionsService = 234000104,
        
        /// <summary>
        /// A new member needs a value no other member uses. C# allows two names on one value, but
        /// ToString and Enum.GetName then return just one of them, so a stored or logged name could
        /// differ from the one written in code.
        /// </summary>
        IdentificationCodeService = 234000040,
        
    }
}
