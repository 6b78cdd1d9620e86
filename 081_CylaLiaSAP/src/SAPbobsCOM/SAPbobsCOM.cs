/*
 * Declares int-backed enumerations. None of them sets explicit values, so each member's value is
 * its position in the list, starting at 0. Every enum has a Guid attribute and a TypeIdentifier
 * attribute. All the TypeIdentifier attributes share one scope string and use the
 * namespace-qualified enum name as the identifier, so the runtime can treat each enum as
 * equivalent to another interop type declared with the same scope and name. No methods, fields or
 * shared state exist here. Only the order of members fixes the numbers that cross the interop
 * boundary.
 */
using System;
using System.Runtime.InteropServices;
using SAPbobsCOM;

namespace SAPbobsCOM
{
    /// <summary>
    /// Members take the values 0 through 13 in order, for example edpc_Invalid is 0, edpc_PEPPOL is
    /// 7 and edpc_DIGIPOORT is 13. Inserting a member before the end shifts every later value by
    /// one, so a stored 7 would then be read as a different member. A zero-initialized field of
    /// this type reads as edpc_Invalid.
    /// </summary>
    [Guid("09D2bDF1-9509-4af2-a1f5-80bf62b177a1")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ElectronicDocProtocolCodeEnum")]
    public enum ElectronicDocProtocolCodeEnum
    {
        edpc_Invalid,
        edpc_GEN,
        edpc_EET,
        edpc_CFDI,
        edpc_FPA,
        edpc_MTD,
        edpc_EWB,
        edpc_PEPPOL,
        edpc_HOI,
        edpc_MYF,
        edpc_EIS,
        edpc_IIS,
        /// <summary>
        /// edpc_IIS_Annual follows edpc_IIS directly, so the two differ by one: 11 and 12.
        /// </summary>
        edpc_IIS_Annual,
        edpc_DIGIPOORT
    }

    /// <summary>
    /// The four members run from effsImportFileParam at 0 to effsElectronicFileFormatParams at 3.
    /// Because the values are positions, the names on their own say nothing about the numbers.
    /// </summary>
    [Guid("4d8fac2e-b4ac-4238-b246-f3eb5f69e9a0")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ElectronicFileFormatsServiceDataInterfaces")]
    public enum ElectronicFileFormatsServiceDataInterfaces
    {
        effsImportFileParam,
        effsElectronicFileFormat,
        effsElectronicFileFormatsParams,
        effsElectronicFileFormatParams
    }

    /// <summary>
    /// Three members numbered 0 to 2. Several other ...ServiceDataInterfaces enums in this file
    /// follow the same name, collection and params layout with their own prefix.
    /// </summary>
    [Guid("00af8737-c489-475c-beef-b7ad74d1dda3")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmailGroupsServiceDataInterfaces")]
    public enum EmailGroupsServiceDataInterfaces
    {
        egsEmailGroup,
        egsEmailGroupParamsCollection,
        egsEmailGroupParams
    }

    /// <summary>
    /// eeu_None is 0, so a default-initialized value of this type is eeu_None. The units that
    /// follow are 1 (eeu_Yearly) through 4 (eeu_Daily).
    /// </summary>
    [Guid("3d8ef0c1-92b2-46e9-8d53-2e2eab32e522")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeExemptionUnitEnum")]
    public enum EmployeeExemptionUnitEnum
    {
        eeu_None,
        eeu_Yearly,
        eeu_Monthly,
        eeu_Weekly,
        eeu_Daily
    }

    [Guid("cdc99dbe-76b7-4ef9-bbf6-5dddb2ea6906")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeIDTypeServiceDataInterfaces")]
    public enum EmployeeIDTypeServiceDataInterfaces
    {
        eidtsEmployeeIDType,
        eidtsEmployeeIDTypeParamsCollection,
        eidtsEmployeeIDTypeParams
    }

    /// <summary>
    /// Only two members: epm_None is 0 and epm_BankTransfer is 1. An unassigned field therefore
    /// reads as epm_None.
    /// </summary>
    [Guid("1c669a82-a93e-4ff7-94ab-e4cab76520c0")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeePaymentMethodEnum")]
    public enum EmployeePaymentMethodEnum
    {
        epm_None,
        epm_BankTransfer
    }

    [Guid("7a0a556c-6811-4b4d-9b36-00274b52e7ce")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeePositionServiceDataInterfaces")]
    public enum EmployeePositionServiceDataInterfaces
    {
        epsEmployeePosition,
        epsEmployeePositionParamsCollection,
        epsEmployeePositionParams
    }

    [Guid("57313609-8d47-4edc-b46e-4f00191d4720")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeRolesSetupServiceDataInterfaces")]
    public enum EmployeeRolesSetupServiceDataInterfaces
    {
        erssEmployeeRoleSetup,
        erssEmployeeRoleSetupParamsCollection,
        erssEmployeeRoleSetupParams
    }

    [Guid("163da404-47be-499b-bbb0-8c01f322ec50")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeStatusServiceDataInterfaces")]
    public enum EmployeeStatusServiceDataInterfaces
    {
        essEmployeeStatus,
        essEmployeeStatusParamsCollection,
        essEmployeeStatusParams
    }

    /// <summary>
    /// etps_Sent is 1 here, but ets_Sent in EmployeeTransferStatusEnum is 2. The two status enums
    /// are therefore not interchangeable by casting their integer values.
    /// </summary>
    [Guid("d7c47f77-8207-4e80-be7e-668e6e80580c")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeTransferProcessingStatusEnum")]
    public enum EmployeeTransferProcessingStatusEnum
    {
        etps_New,
        etps_Sent,
        etps_Accepted,
        etps_Error
    }

    /// <summary>
    /// Six members from ets_New at 0 to ets_Error at 5. ets_Processing sits at 1 and pushes every
    /// later value one past the matching etps_ member.
    /// </summary>
    [Guid("ea2ffb8a-7342-4c46-aac0-9dcaea090f70")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeTransferStatusEnum")]
    public enum EmployeeTransferStatusEnum
    {
        ets_New,
        ets_Processing,
        ets_Sent,
        ets_Received,
        ets_Accepted,
        ets_Error
    }

    /// <summary>
    /// Five members, 0 to 4, with etsEmployeeTransfer at 0 and etsEmployeeTransferParams at 4.
    /// </summary>
    [Guid("641b89cd-7a4f-4265-8605-2fcb218764c6")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EmployeeTransfersServiceDataInterfaces")]
    public enum EmployeeTransfersServiceDataInterfaces
    {
        etsEmployeeTransfer,
        etsEmployeeTransferDetails,
        etsEmployeeTransferDetail,
        etsEmployeeTransfersParams,
        etsEmployeeTransferParams
    }

    /// <summary>
    /// etNoEndDate is 0 and is the default value. etByCounter is 1 and etByDate is 2.
    /// </summary>
    [Guid("30971c35-dd3a-46a1-a36b-53bcf61bd92b")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EndTypeEnum")]
    public enum EndTypeEnum
    {
        etNoEndDate,
        etByCounter,
        etByDate
    }

    [Guid("987410c6-36aa-4a11-bf5c-2de0ee61b0ea")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.EnhancedDiscountGroupsServiceDataInterfaces")]
    public enum EnhancedDiscountGroupsServiceDataInterfaces
    {
        edgsEnhancedDiscountGroup,
        edgsEnhancedDiscountGroupCollectionParams,
        edgsEnhancedDiscountGroupParams
    }

    /// <summary>
    /// The member name ierFromInovice is kept exactly as declared, because renaming it would break
    /// code that refers to it. It is 0 and ierCurrentRate is 1.
    /// </summary>
    [Guid("60749af0-e378-44c3-b235-ad8cafd674c4")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExchangeRateSelectEnum")]
    public enum ExchangeRateSelectEnum
    {
        ierFromInovice,
        ierCurrentRate
    }

    /// <summary>
    /// emaIndividual is 0 and emaAccumulated is 1.
    /// </summary>
    [Guid("7305fd3e-2349-11e7-93ae-92361f002671")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExemptionMaxAmountValidationTypeEnum")]
    public enum ExemptionMaxAmountValidationTypeEnum
    {
        emaIndividual,
        emaAccumulated
    }

    [Guid("cac07997-9552-45a2-ae49-cb404da2e1bc")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExpenseTypeServiceDataInterfaces")]
    public enum ExpenseTypeServiceDataInterfaces
    {
        etsExpenseTypeData,
        etsExpenseTypeParams
    }

    [Guid("be8ac076-b0e3-45c8-a398-999dcc004afd")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExtendedTranslationsServiceDataInterfaces")]
    public enum ExtendedTranslationsServiceDataInterfaces
    {
        etsExtendedTranslation,
        etsExtendedTranslationsParams,
        etsExtendedTranslationParams
    }

    /// <summary>
    /// ecsNew is 0 and ecsFailed is 4. The ecs prefix is reused by
    /// ExternalCallsServiceDataInterfaces, but the members do not clash because each enum scopes
    /// its own names.
    /// </summary>
    [Guid("c23db53f-eb45-421c-8a02-96030bd64978")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExternalCallStatusEnum")]
    public enum ExternalCallStatusEnum
    {
        ecsNew,
        ecsInProcess,
        ecsCompleted,
        ecsConfirmed,
        ecsFailed
    }

    [Guid("8e9ad85d-87a1-4ee3-b209-4223b9b5f4af")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExternalCallsServiceDataInterfaces")]
    public enum ExternalCallsServiceDataInterfaces
    {
        ecsExternalCall,
        ecsExternalCallParams
    }

    /// <summary>
    /// Four members, 0 to 3. ersExternalReconciliationFilterParams is last at 3, so the earlier
    /// values do not depend on it.
    /// </summary>
    [Guid("a1450759-c891-44dc-957e-f1aac8f92341")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ExternalReconciliationsServiceDataInterfaces")]
    public enum ExternalReconciliationsServiceDataInterfaces
    {
        ersExternalReconciliation,
        ersExternalReconciliationsParamsCollection,
        ersExternalReconciliationParams,
        ersExternalReconciliationFilterParams
    }

    [Guid("e01129d6-9dbd-4e08-813c-1dccf18ea697")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FAAccountDeterminationsServiceDataInterfaces")]
    public enum FAAccountDeterminationsServiceDataInterfaces
    {
        faadsFAAccountDetermination,
        faadsFAAccountDeterminationParamsCollection,
        faadsFAAccountDeterminationParams
    }

    [Guid("91c86983-5770-4472-9807-604b03f00bef")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FinancialYearsServiceDataInterfaces")]
    public enum FinancialYearsServiceDataInterfaces
    {
        fysFinancialYear,
        fysFinancialYearsParams,
        fysFinancialYearParams
    }

    [Guid("90216ca8-f0c8-4b1b-9e47-548b1b518da8")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FiscalPrinterServiceDataInterfaces")]
    public enum FiscalPrinterServiceDataInterfaces
    {
        fpsFiscalPrinter,
        fpsFiscalPrintersParams,
        fpsFiscalPrinterParams
    }

    /// <summary>
    /// faisFixedAssetEndBalance is 3, placed after the values, collection and params members at 0
    /// to 2.
    /// </summary>
    [Guid("f8910009-c516-4545-94af-865588690800")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FixedAssetItemsServiceDataInterfaces")]
    public enum FixedAssetItemsServiceDataInterfaces
    {
        faisFixedAssetValues,
        faisFixedAssetValuesCollection,
        faisFixedAssetValuesParams,
        faisFixedAssetEndBalance
    }

    /// <summary>
    /// Nine members, 0 to 8. Values are list positions, not letter positions: fLetterE is 3 and
    /// fLetterM is 4. fLetterEMPTY is 8, so a zero-initialized value of this type is fLetterA.
    /// </summary>
    [Guid("62de8de8-aaaf-4bef-9936-610efe917c35")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FolioLetterEnum")]
    public enum FolioLetterEnum
    {
        /// <summary>
        /// fLetterA is 0, the default for this enum.
        /// </summary>
        fLetterA,
        fLetterB,
        fLetterC,
        fLetterE,
        fLetterM,
        fLetterR,
        fLetterT,
        fLetterX,
        fLetterEMPTY
    }

    [Guid("321a05a3-0402-4942-b5e5-88ec442602e5")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.ForecastViewTypeEnum")]
    public enum ForecastViewTypeEnum
    {
        /// <summary>
        /// fvtDaily is 0, fvtWeekly is 1 and fvtMonthly is 2. The numbers are positions, not day
        /// counts.
        /// </summary>
        fvtDaily,
        fvtWeekly,
        fvtMonthly
    }

    [Guid("e3ea66a3-f21f-4e96-9dc1-739b0f13b7f1")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FormPreferencesServiceDataInterfaces")]
    public enum FormPreferencesServiceDataInterfaces
    {
        fpsdiColumnsPreferences,
        fpsdiColumnsPreferencesParams
    }

    [Guid("1e15aaa0-a32a-4350-b4aa-26a4875bb6b1")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FreightTypeEnum")]
    public enum FreightTypeEnum
    {
        ftShipping,
        ftInsurance,
        ftOther
    }

    /// <summary>
    /// ftStandard is 0 and ftBollo is 1. These values overlap with FreightTypeEnum's ftShipping and
    /// ftInsurance, but the two types are distinct.
    /// </summary>
    [Guid("b0a05d8f-23d3-415f-9148-56647948a791")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.FreightTypeForBolloEnum")]
    public enum FreightTypeForBolloEnum
    {
        ftStandard,
        ftBollo
    }

    [Guid("f70e2604-515a-4ff7-a6cb-b0fa4125e6f5")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GLAccountAdvancedRulesServiceDataInterfaces")]
    public enum GLAccountAdvancedRulesServiceDataInterfaces
    {
        glaarsGLAccountAdvancedRule,
        glaarsGLAccountAdvancedRuleParamsCollection,
        glaarsGLAccountAdvancedRuleParams
    }

    /// <summary>
    /// gtc_Regular is 0 and is the default. gtc_NilRated is 1 and gtc_Exempt is 2.
    /// </summary>
    [Guid("a1cb325e-f70b-49ac-9a8f-199e00e68e2d")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GSTTaxCategoryEnum")]
    public enum GSTTaxCategoryEnum
    {
        gtc_Regular,
        gtc_NilRated,
        gtc_Exempt
    }

    /// <summary>
    /// Three members, 0 to 2. The default value is gsttrantyp_BillOfSupply.
    /// </summary>
    [Guid("2f3453e7-138a-4a9e-9e8b-894b7ce7a496")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GSTTransactionTypeEnum")]
    public enum GSTTransactionTypeEnum
    {
        gsttrantyp_BillOfSupply,
        gsttrantyp_GSTTaxInvoice,
        gsttrantyp_GSTDebitMemo
    }

    [Guid("4fb431b3-f760-415c-ab9a-faf00bac4229")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GTIsServiceDataInterfaces")]
    public enum GTIsServiceDataInterfaces
    {
        gtisGTIParamsCollection,
        gtisGTIParams
    }

    /// <summary>
    /// Block and Split carry no prefix and take 0 and 1. A default value of this type is Block.
    /// </summary>
    [Guid("9920eb6e-8e63-4611-b596-4308224bd139")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GTSResponseToExceedingEnum")]
    public enum GTSResponseToExceedingEnum
    {
        Block,
        Split
    }

    /// <summary>
    /// Five members from gsGeneralDataCollection at 0 to gsInvokeParams at 4.
    /// </summary>
    [Guid("3b61d6c1-5943-486c-8116-435f2544d465")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GeneralServiceDataInterfaces")]
    public enum GeneralServiceDataInterfaces
    {
        gsGeneralDataCollection,
        gsGeneralData,
        gsGeneralCollectionParams,
        gsGeneralDataParams,
        gsInvokeParams
    }

    [Guid("85f70d9c-2f77-41e4-b700-e4ee0277093b")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GeneratedAssetStatusEnum")]
    public enum GeneratedAssetStatusEnum
    {
        gasOpen,
        gasClosed
    }

    /// <summary>
    /// gglab_General is 0, gglab_Warehouse is 1 and gglab_ItemGroup is 2.
    /// </summary>
    [Guid("06e346da-9d04-409b-8798-a275767325f3")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GetGLAccountByEnum")]
    public enum GetGLAccountByEnum
    {
        gglab_General,
        gglab_Warehouse,
        gglab_ItemGroup
    }

    /// <summary>
    /// gpcpMonth is 0, gpcpQuarter is 1, gpcpHalfMonth is 2 and gpcpTenDays is 3. The numbers
    /// follow list order and are not period lengths.
    /// </summary>
    [Guid("e976985b-e125-40c7-8029-70494a9051e6")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GovPayCodePeriodicityEnum")]
    public enum GovPayCodePeriodicityEnum
    {
        gpcpMonth,
        gpcpQuarter,
        gpcpHalfMonth,
        gpcpTenDays
    }

    [Guid("4c07cd18-ba92-41b9-ac79-9f34576d7248")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GovPayCodesServiceDataInterfaces")]
    public enum GovPayCodesServiceDataInterfaces
    {
        gpcsGovPayCode,
        gpcsGovPayCodeParamsCollection,
        gpcsGovPayCodeParams
    }

    /// <summary>
    /// gmPerInvoice is 0, gmPerDunningLevel is 1 and gmPerBP is 2. Reordering these members would
    /// swap the meanings of stored values.
    /// </summary>
    [Guid("cd4d72fb-877d-4f1c-903b-5ef96bac2910")]
    [TypeIdentifier("fc8030be-f5d2-4b8e-8f92-44228fe30100", "SAPbobsCOM.GroupingMethodEnum")]
    public enum GroupingMethodEnum
    {
        gmPerInvoice,
        gmPerDunningLevel,
        gmPerBP
    }
}
