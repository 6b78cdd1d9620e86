/*
 * Declares int-backed enumerations that give names to integer codes used with the SAPbobsCOM COM
 * library, from data-interface selectors and service identifiers to status, method and category
 * codes. The file holds no methods, fields or shared state, so nothing here runs and no call order
 * applies. Each enum carries its own Guid plus a TypeIdentifier that pairs one shared scope string
 * with the enum's qualified name, so the runtime can treat separately embedded copies as one
 * equivalent type. Values cross the COM boundary as plain integers, so the numbers, not the member
 * names or their order, are what must stay fixed.
 */
namespace SAPbobsCOM {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Under type equivalence the runtime matches this enum by the TypeIdentifier scope plus the
    /// identifier string, not by the C# name. Renaming the enum keeps it equivalent, but editing
    /// either attribute string would give a separate, incompatible type. Members run 0, 1, 2 with
    /// no gaps.
    /// </summary>
    [Guid("6E4E2C6E-FAA0-4C41-9AD7-8A9FBB1D04C5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RouteStagesServiceDataInterfaces")]
    public enum RouteStagesServiceDataInterfaces : int {
        
        /// <summary>
        /// As the zero member this is also default(RouteStagesServiceDataInterfaces), the value an
        /// unassigned field of this type holds.
        /// </summary>
        rstdiRouteStage = 0,
        
        rstdiRouteStageParamsCollection = 1,
        
        rstdiRouteStageParams = 2,
    }
    
    /// <summary>
    /// Only two members, 0 and 1; casting 2 compiles and runs but yields an unnamed value that
    /// Enum.IsDefined reports as false.
    /// </summary>
    [Guid("458E52AE-1BAF-4F88-9280-7BA3D1E3C0D6")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RoutingDateCalculationServiceDataInterfaces")]
    public enum RoutingDateCalculationServiceDataInterfaces : int {
        
        rdcsdiCalculationInput = 0,
        
        rdcsdiCalculationOutput = 1,
    }
    
    /// <summary>
    /// Four contiguous codes from 0 to 3; a zero-initialised field reads as sstOOFF, so an unset
    /// value and an explicit sstOOFF look the same.
    /// </summary>
    [Guid("7E1C0E94-CBBB-4B69-8B74-F3B8A7D0E386")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SEPASequenceTypeEnum")]
    public enum SEPASequenceTypeEnum : int {
        
        sstOOFF = 0,
        
        sstFRST = 1,
        
        sstRCUR = 2,
        
        /// <summary>
        /// Highest member; (SEPASequenceTypeEnum)4 is legal C# but has no name, and its ToString
        /// returns "4" rather than a member name.
        /// </summary>
        sstFNAL = 3,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(SOIExcisableTypeEnum), which is 0, matches no member and
    /// prints as "0"; code that reads an unset field must handle that case.
    /// </summary>
    [Guid("364A223B-81BC-4C56-A850-40B122C18521")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SOIExcisableTypeEnum")]
    public enum SOIExcisableTypeEnum : int {
        
        /// <summary>
        /// Lowest named value is 1, not 0, so an integer that was never assigned cannot be confused
        /// with se_Excisable.
        /// </summary>
        se_Excisable = 1,
        
        se_Exemption = 2,
        
        se_PaidToOther = 3,
        
        se_NotExcisable = 4,
    }
    
    /// <summary>
    /// Six contiguous codes 0 through 5 with spedContasDeAtivo as the zero default.
    /// </summary>
    [Guid("5D355645-C0C4-4D42-BE39-7908FDA4D3FE")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SPEDContabilAccountPurposeCode")]
    public enum SPEDContabilAccountPurposeCode : int {
        
        spedContasDeAtivo = 0,
        
        spedContasDePassivo = 1,
        
        spedPatrimonioLiquido = 2,
        
        spedContasDeResultado = 3,
        
        spedContasDeCompensacao = 4,
        
        /// <summary>
        /// Highest value in this enum; anything above 5 falls outside the named set.
        /// </summary>
        spedOutras = 5,
    }
    
    /// <summary>
    /// Seventeen contiguous members, 0 through 16, with spedNA as the zero value and therefore the
    /// default for an unset field.
    /// </summary>
    [Guid("9B27249E-6AAD-4F21-A9D1-B81BBB04CD43")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SPEDContabilQualificationCodeEnum")]
    public enum SPEDContabilQualificationCodeEnum : int {
        
        spedNA = 0,
        
        spedDiretor = 1,
        
        spedConselheiroDeAdministracao = 2,
        
        spedAdministrador = 3,
        
        spedAdministradorDoGrupo = 4,
        
        spedAdministradorDeSociedadeFiliada = 5,
        
        spedAdministradorJudicialPessoaFisica = 6,
        
        spedAdministradorJudicialPessoaJuridicaProfissionalResponsavel = 7,
        
        spedAdministradorJudicialGestor = 8,
        
        spedGestorJudicial = 9,
        
        spedProcurador = 10,
        
        spedInventariante = 11,
        
        spedLiquidante = 12,
        
        spedInterventor = 13,
        
        spedEmpresario = 14,
        
        spedContador = 15,
        
        /// <summary>
        /// Last member at 16; the next free integer for this type would be 17.
        /// </summary>
        spedOutros = 16,
    }
    
    /// <summary>
    /// Same three-member layout as the other setup data-interface enums: 0 is the single entity, 1
    /// the params collection and 2 a single params entry.
    /// </summary>
    [Guid("19CD9C63-B193-49EE-8734-5D5BDEEC740F")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SalesOpportunityCompetitorsSetupServiceDataInterfaces")]
    public enum SalesOpportunityCompetitorsSetupServiceDataInterfaces : int {
        
        socssSalesOpportunityCompetitorSetup = 0,
        
        socssSalesOpportunityCompetitorSetupParamsCollection = 1,
        
        socssSalesOpportunityCompetitorSetupParams = 2,
    }
    
    /// <summary>
    /// Values 0 to 2 follow the entity, params collection, params order.
    /// </summary>
    [Guid("838C964C-E51A-4CCE-98BA-6722C6161AA7")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SalesOpportunityInterestsSetupServiceDataInterfaces")]
    public enum SalesOpportunityInterestsSetupServiceDataInterfaces : int {
        
        soissSalesOpportunityInterestSetup = 0,
        
        soissSalesOpportunityInterestSetupParamsCollection = 1,
        
        soissSalesOpportunityInterestSetupParams = 2,
    }
    
    /// <summary>
    /// Layout matches the other sales-opportunity setup enums, so an int chosen for one lines up
    /// with the same slot in another.
    /// </summary>
    [Guid("EE76A001-294B-4792-ACB5-8F705EF4A656")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SalesOpportunityReasonsSetupServiceDataInterfaces")]
    public enum SalesOpportunityReasonsSetupServiceDataInterfaces : int {
        
        sorssSalesOpportunityReasonSetup = 0,
        
        sorssSalesOpportunityReasonSetupParamsCollection = 1,
        
        sorssSalesOpportunityReasonSetupParams = 2,
    }
    
    /// <summary>
    /// Three contiguous values with the entity at 0.
    /// </summary>
    [Guid("4668E5EF-9084-48B6-A6E7-D869B05F47DE")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SalesOpportunitySourcesSetupServiceDataInterfaces")]
    public enum SalesOpportunitySourcesSetupServiceDataInterfaces : int {
        
        sosssSalesOpportunitySourceSetup = 0,
        
        sosssSalesOpportunitySourceSetupParamsCollection = 1,
        
        sosssSalesOpportunitySourceSetupParams = 2,
    }
    
    /// <summary>
    /// Here slot 1 is the plural ssSectionsParams and slot 2 the singular ssSectionParams, so the
    /// two names differ by one letter yet map to different integers. The ss prefix is also used in
    /// StatesServiceDataInterfaces; the enum type scopes each name, so they do not clash.
    /// </summary>
    [Guid("9DF23B3A-6940-4C70-AEB3-A31BA4E704C5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SectionsServiceDataInterfaces")]
    public enum SectionsServiceDataInterfaces : int {
        
        ssSection = 0,
        
        ssSectionsParams = 1,
        
        ssSectionParams = 2,
    }
    
    /// <summary>
    /// Two members, 0 and 1; unlike the setup enums there is no params collection slot.
    /// </summary>
    [Guid("C352A4F4-428F-4967-A2B7-5E70A40E513E")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SensitiveDataAccessServiceDataInterfaces")]
    public enum SensitiveDataAccessServiceDataInterfaces : int {
        
        sdasSensitiveDataAccess = 0,
        
        sdasDataSensitiveStatus = 1,
    }
    
    /// <summary>
    /// Two codes, the detail at 0 and its params at 1.
    /// </summary>
    [Guid("99F79975-6D5F-4FA3-917B-351CAC7B7738")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SerialNumberDetailsServiceDataInterfaces")]
    public enum SerialNumberDetailsServiceDataInterfaces : int {
        
        sndsSerialNumberDetail = 0,
        
        sndsSerialNumberDetailParams = 1,
    }
    
    /// <summary>
    /// Eleven contiguous members, 0 through 10; the electronic-series entries take 7 to 10, after
    /// the six document and series entries.
    /// </summary>
    [Guid("0FDED509-152A-4194-B34A-1A64467DDF7B")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SeriesServiceDataInterfaces")]
    public enum SeriesServiceDataInterfaces : int {
        
        ssdiSeries = 0,
        
        ssdiSeriesCollection = 1,
        
        ssdiSeriesParams = 2,
        
        ssdiDocumentSeriesParams = 3,
        
        ssdiDocumentSeriesUserParams = 4,
        
        ssdiDocumentTypeParams = 5,
        
        ssdiDocumentChangeMenuName = 6,
        
        ssdiElectronicSeries = 7,
        
        ssdiElectronicSeriesCollection = 8,
        
        ssdiElectronicSeriesParams = 9,
        
        /// <summary>
        /// Top of the range at 10, so a new member added after it without an explicit value would
        /// become 11.
        /// </summary>
        ssdiDefaultElectronicSeriesParams = 10,
    }
    
    /// <summary>
    /// Follows the 0 entity, 1 params collection, 2 params layout shared by the service-call setup
    /// enums below.
    /// </summary>
    [Guid("A5171D1C-012C-4FD2-8EE9-4EBE6E327703")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceCallOriginsServiceDataInterfaces")]
    public enum ServiceCallOriginsServiceDataInterfaces : int {
        
        scosServiceCallOrigin = 0,
        
        scosServiceCallOriginParamsCollection = 1,
        
        scosServiceCallOriginParams = 2,
    }
    
    /// <summary>
    /// Same three-slot layout; only the prefix scpsts separates it from the next enum's scpts.
    /// </summary>
    [Guid("104721AD-FFA8-470B-B075-3DAC58DEC9D5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceCallProblemSubTypesServiceDataInterfaces")]
    public enum ServiceCallProblemSubTypesServiceDataInterfaces : int {
        
        scpstsServiceCallProblemSubType = 0,
        
        scpstsServiceCallProblemSubTypeParamsCollection = 1,
        
        scpstsServiceCallProblemSubTypeParams = 2,
    }
    
    /// <summary>
    /// Three contiguous codes matching the sub-type enum slot for slot.
    /// </summary>
    [Guid("FAA5FCD6-9B60-43D4-A746-F2E9979CE33E")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceCallProblemTypesServiceDataInterfaces")]
    public enum ServiceCallProblemTypesServiceDataInterfaces : int {
        
        scptsServiceCallProblemType = 0,
        
        scptsServiceCallProblemTypeParamsCollection = 1,
        
        scptsServiceCallProblemTypeParams = 2,
    }
    
    /// <summary>
    /// Entity at 0, collection at 1, single params at 2.
    /// </summary>
    [Guid("FF9D1F51-B7E0-412B-B8E5-C337C3391B02")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceCallSolutionStatusServiceDataInterfaces")]
    public enum ServiceCallSolutionStatusServiceDataInterfaces : int {
        
        scsssServiceCallSolutionStatus = 0,
        
        scsssServiceCallSolutionStatusParamsCollection = 1,
        
        scsssServiceCallSolutionStatusParams = 2,
    }
    
    /// <summary>
    /// Same layout; the default zero value is scssServiceCallStatus.
    /// </summary>
    [Guid("9FA265F9-9D34-4CC7-B985-E123BD53F9BC")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceCallStatusServiceDataInterfaces")]
    public enum ServiceCallStatusServiceDataInterfaces : int {
        
        scssServiceCallStatus = 0,
        
        scssServiceCallStatusParamsCollection = 1,
        
        scssServiceCallStatusParams = 2,
    }
    
    /// <summary>
    /// Last of the service-call setup enums, with the same 0 to 2 layout.
    /// </summary>
    [Guid("AD2CBE72-98EE-4329-8D2C-2491FC67398B")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceCallTypesServiceDataInterfaces")]
    public enum ServiceCallTypesServiceDataInterfaces : int {
        
        sctsServiceCallType = 0,
        
        sctsServiceCallTypeParamsCollection = 1,
        
        sctsServiceCallTypeParams = 2,
    }
    
    /// <summary>
    /// Uses the plural-then-singular params pattern at slots 1 and 2, like
    /// SectionsServiceDataInterfaces.
    /// </summary>
    [Guid("3730FC3E-6A22-4068-A054-86CD17269BF1")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceGroupsServiceDataInterfaces")]
    public enum ServiceGroupsServiceDataInterfaces : int {
        
        sgsServiceGroup = 0,
        
        sgsServiceGroupsParams = 1,
        
        sgsServiceGroupParams = 2,
    }
    
    /// <summary>
    /// Unlike most data-interface enums here, slot 0 is the params collection and slot 1 the single
    /// params entry, with no separate entity member.
    /// </summary>
    [Guid("6FE68342-B192-40BE-BBF9-C384CDEC46DB")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceTaxPostingServiceDataInterfaces")]
    public enum ServiceTaxPostingServiceDataInterfaces : int {
        
        stpsServiceTaxPostingParamsCollection = 0,
        
        stpsServiceTaxPostingParams = 1,
    }
    
    /// <summary>
    /// Starts at 1, so the zero default is unnamed; only 1 and 2 are valid.
    /// </summary>
    [Guid("D08AAECF-0F00-4660-8C97-4A7CB90AA0B5")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceTypeEnum")]
    public enum ServiceTypeEnum : int {
        
        srvcSales = 1,
        
        srvcPurchasing = 2,
    }
    
    /// <summary>
    /// Maps each service name to a fixed integer code; codes are neither contiguous nor in
    /// declaration order, and none is 0, so default(ServiceTypes) has no name. The smallest code is
    /// 25 and the largest 1980000009, both inside the int range of 2147483647, so every literal
    /// compiles without overflow.
    /// </summary>
    [Guid("3C32A378-6229-4F47-B618-A15FFD6BA1F9")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ServiceTypes")]
    public enum ServiceTypes : int {
        
        /// <summary>
        /// Declaration order carries no meaning here, as MessagesService at 81 precedes
        /// SeriesService at 35; Enum.GetValues returns members sorted by value, not in this order.
        /// </summary>
        MessagesService = 81,
        
        SeriesService = 35,
        
        ReportLayoutsService = 232,
        
        FormPreferencesService = 41,
        
        AccountsService = 1001,
        
        BusinessPartnersService = 1002,
        
        UserMenuService = 2002,
        
        ApprovalStagesService = 120,
        
        AlertManagementService = 80,
        
        ApprovalTemplatesService = 121,
        
        ReportFilterService = 180,
        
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
        
        /// <summary>
        /// Has a different code from MaterialRevaluationSNBService, which uses 1980000001, so the
        /// two names cannot be swapped by value.
        /// </summary>
        MaterialRevaluationFIFOService = 1006,
        
        StatesService = 130,
        
        PaymentBlocksService = 159,
        
        BankChargesAllocationCodesService = 239,
        
        MaterialGroupsService = 256,
        
        ServiceGroupsService = 255,
        
        CheckLinesService = 27,
        
        CreditLinesService = 72,
        
        BOELinesService = 181,
        
        /// <summary>
        /// DepositsService at 25 is the smallest code in this enum.
        /// </summary>
        DepositsService = 25,
        
        ChangeLogsService = 130000000,
        
        ApprovalRequestsService = 122,
        
        DeductionTaxSubGroupsService = 530000000,
        
        EmployeeTransfersService = 480000001,
        
        /// <summary>
        /// Values above one billion such as 1230000004 still fit in int, since the limit is
        /// 2147483647.
        /// </summary>
        GTIsService = 1230000004,
        
        CockpitsService = 1210000000,
        
        TaxWebSitesService = 1160000000,
        
        CashFlowLineItemsService = 242,
        
        /// <summary>
        /// Similar name to TaxCodeDeterminationsTCDService, which is 266; the two are separate
        /// codes.
        /// </summary>
        TaxCodeDeterminationsService = 540000005,
        
        ReportTypesService = 10000196,
        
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
        
        /// <summary>
        /// TrackingNotesService at 1980000009 is the largest code here, leaving room below
        /// int.MaxValue.
        /// </summary>
        TrackingNotesService = 1980000009,
        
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
        
        /// <summary>
        /// Its name differs by one letter from ElectronicCommunicationActionsService, whose code is
        /// 1730000002, so choose between them by value.
        /// </summary>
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
        
        /// <summary>
        /// Code 256007001 breaks the step of the nearby 256000006, 256000009 and 256000020 codes,
        /// so neighbouring values cannot be inferred from each other.
        /// </summary>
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
        
        /// <summary>
        /// The web-client entries take codes 234000037 to 234000047, except 234000040, which is
        /// assigned to IdentificationCodeService.
        /// </summary>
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
        
        IdentificationCodeService = 234000040,
    }
    
    /// <summary>
    /// Five contiguous codes, 0 through 4, with sgServicesAndAsset as the zero default.
    /// </summary>
    [Guid("1A6D2792-5E4F-418B-A4C1-0BEF6B7733EB")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ShaamGroupEnum")]
    public enum ShaamGroupEnum : int {
        
        sgServicesAndAsset = 0,
        
        sgAgriculturalProducts = 1,
        
        sgInsuranceCommissions = 2,
        
        sgWHTaxInstructions = 3,
        
        sgInterestExchangeRateDiffs = 4,
    }
    
    /// <summary>
    /// Two values; because soAscending is 0, an unassigned field of this type reads as ascending.
    /// </summary>
    [Guid("86AFB9EE-C544-43D3-9EF4-A778B065C038")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SortOrderEnum")]
    public enum SortOrderEnum : int {
        
        soAscending = 0,
        
        soDescending = 1,
    }
    
    /// <summary>
    /// Codes 0 to 2, so a zero-initialised field reads as sc_PrimaryCurrency.
    /// </summary>
    [Guid("A614958E-1293-4732-B561-F5E9750F6754")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SourceCurrencyEnum")]
    public enum SourceCurrencyEnum : int {
        
        sc_PrimaryCurrency = 0,
        
        sc_AdditionalCurrency1 = 1,
        
        sc_AdditionalCurrency2 = 2,
    }
    
    /// <summary>
    /// Two members; spcmAdditional is the default because it is 0.
    /// </summary>
    [Guid("3DE2F182-914C-4121-A94D-6A571634C9E0")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SpecialDepreciationCalculationMethodEnum")]
    public enum SpecialDepreciationCalculationMethodEnum : int {
        
        spcmAdditional = 0,
        
        spcmAlternative = 1,
    }
    
    /// <summary>
    /// 0 and 1 only; any other integer cast to this type has no name.
    /// </summary>
    [Guid("8650E84F-0543-4DCE-9F36-CB6B6DA185F4")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SpecialDepreciationMaximumFlagEnum")]
    public enum SpecialDepreciationMaximumFlagEnum : int {
        
        spmfPercentage = 0,
        
        spmfAmount = 1,
    }
    
    /// <summary>
    /// Two codes with sptMT at 0.
    /// </summary>
    [Guid("B590A4C8-7545-4026-BB8D-1784922D1DF8")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SpecialProductTypeEnum")]
    public enum SpecialProductTypeEnum : int {
        
        sptMT = 0,
        
        sptIO = 1,
    }
    
    /// <summary>
    /// Two values; sdt_Project is the zero default.
    /// </summary>
    [Guid("39D3E3A9-E579-41E4-8B84-8483EC4776A0")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.StageDepTypeEnum")]
    public enum StageDepTypeEnum : int {
        
        sdt_Project = 0,
        
        sdt_Subproject = 1,
    }
    
    /// <summary>
    /// The singular ssState is 0, the plural ssStatesParams 1 and the singular ssStateParams 2.
    /// </summary>
    [Guid("E5567FBE-6017-4417-A497-21C0CC4C4D69")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.StatesServiceDataInterfaces")]
    public enum StatesServiceDataInterfaces : int {
        
        ssState = 0,
        
        ssStatesParams = 1,
        
        ssStateParams = 2,
    }
    
    /// <summary>
    /// Seven contiguous codes from 0 to 6; sasWithout is 0 and therefore what an unset field holds.
    /// </summary>
    [Guid("A154807E-0838-4CF2-A943-A01D2682F0FE")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.StockTransferAuthorizationStatusEnum")]
    public enum StockTransferAuthorizationStatusEnum : int {
        
        sasWithout = 0,
        
        sasPending = 1,
        
        sasApproved = 2,
        
        sasRejected = 3,
        
        sasGenerated = 4,
        
        sasGeneratedbyAuthorizer = 5,
        
        sasCancelled = 6,
    }
    
    /// <summary>
    /// Three codes, 0 to 2, with the first as default.
    /// </summary>
    [Guid("FB70B449-E9EE-4FFB-BD14-5A0CDCEC0E20")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.StraightLineCalculationMethodEnum")]
    public enum StraightLineCalculationMethodEnum : int {
        
        slcmAuquisitionValueDividedByTotalUsefulLife = 0,
        
        slcmPercentageOfAcquisitionValue = 1,
        
        slcmNetBookValueDividedByRemainingLife = 2,
    }
    
    /// <summary>
    /// Two members; slpcdpStandard is 0.
    /// </summary>
    [Guid("EE1952F1-453E-4CAA-B0A8-AE881624EE78")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.StraightLinePeriodControlDepreciationPeriodsEnum")]
    public enum StraightLinePeriodControlDepreciationPeriodsEnum : int {
        
        slpcdpStandard = 0,
        
        slpcdpIndividual = 1,
    }
    
    /// <summary>
    /// Two codes; sst_Open is 0 and shares its sst prefix with SEPASequenceTypeEnum, which the enum
    /// scope keeps apart.
    /// </summary>
    [Guid("4982AA2E-89ED-4BD6-AE38-6F7D5C2CE95F")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SubprojectStatusTypeEnum")]
    public enum SubprojectStatusTypeEnum : int {
        
        sst_Open = 0,
        
        sst_Closed = 1,
    }
    
    /// <summary>
    /// Three codes, 0 through 2; sapcProRataTemporis is the zero default.
    /// </summary>
    [Guid("1F36DC4E-3B36-4617-8B65-0B93C9FFBE22")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SubsequentAcquisitionPeriodControlEnum")]
    public enum SubsequentAcquisitionPeriodControlEnum : int {
        
        sapcProRataTemporis = 0,
        
        sapcHalfYearConvention = 1,
        
        sapcFullYear = 2,
    }
    
    /// <summary>
    /// Three contiguous codes with saprtExactlyDailyBase at 0.
    /// </summary>
    [Guid("39F3D72F-4B3A-402F-BDE7-E1FB5A5959AF")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.SubsequentAcquisitionProRataTypeEnum")]
    public enum SubsequentAcquisitionProRataTypeEnum : int {
        
        saprtExactlyDailyBase = 0,
        
        saprtFirstDayOfCurrentPeriod = 1,
        
        saprtFirstDayOfNextPeriod = 2,
    }
    
    /// <summary>
    /// Only 0 and 1 are named, so tgtCustomer is what a zero-initialised field holds.
    /// </summary>
    [Guid("844D7949-13A5-413F-B1FE-8191B96A01A8")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.TargetGroupTypeEnum")]
    public enum TargetGroupTypeEnum : int {
        
        tgtCustomer = 0,
        
        tgtVendor = 1,
    }
    
    /// <summary>
    /// Two codes; tdsActive is 0 and therefore the default.
    /// </summary>
    [Guid("2B53068F-C445-42CC-99E4-4D0319A6E3DF")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.TargetGroupsDetailStatusEnum")]
    public enum TargetGroupsDetailStatusEnum : int {
        
        tdsActive = 0,
        
        tdsInactive = 1,
    }
    
    /// <summary>
    /// Same plural-then-singular params layout as the Sections, ServiceGroups and States enums,
    /// with the entity at 0.
    /// </summary>
    [Guid("FBDDE387-CBD7-417C-9891-89E99E63A5E3")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.TargetGroupsServiceDataInterfaces")]
    public enum TargetGroupsServiceDataInterfaces : int {
        
        tgsTargetGroup = 0,
        
        tgsTargetGroupsParams = 1,
        
        tgsTargetGroupParams = 2,
    }
}
