// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface DashboardPackageImportParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string PackageFilePath { get; set; }
        BoYesNoEnum ForceOverwritePackage { get; set; }
        BoYesNoEnum ImportQueries { get; set; }
        BoYesNoEnum ForceOverwriteQuery { get; set; }
    }

    public partial interface DashboardPackageParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; set; }
    }

    public partial interface DashboardPackagesParams
    {
        System.Collections.IEnumerator GetEnumerator();
        DashboardPackageParams Item(object vtIndex);
        DashboardPackageParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface DashboardPackagesService
    {
        dynamic GetDataInterface(DashboardPackagesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DashboardPackageParams ImportDashboardPackage(DashboardPackageImportParams pIDashboardPackageImportParams);
    }

    public partial interface DataBrowser
    {
        void MoveFirst();
        void MovePrevious();
        void MoveNext();
        void MoveLast();
        void Refresh();
        void ReadXml(string XmlFileStr, int Index);
        bool GetByKeys(string keysStr);
        Recordset Recordset { set; }
        int RecordCount { get; }
        bool BoF { get; }
        bool EoF { get; }
    }

    public partial interface DataSensitiveStatus
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        DataSensitiveStatusEnum DataSensitiveStatus { get; }
    }

    public partial interface DecimalData
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        double Value { get; set; }
        RoundingContextEnum Context { get; set; }
        string Currency { get; set; }
    }

    public partial interface DeductionTaxGroups
    {
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lGroupKey);
        int Add();
        int Update();
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int GroupKey { get; }
        BoDeductionTaxGroupCodeEnum GroupCode { get; set; }
        string GroupName { get; set; }
        double MaxRedin { get; set; }
        string GroupExtendedCode { get; set; }
    }

    public partial interface DeductionTaxHierarchies
    {
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int AbsEntry { get; }
        string BPCode { get; set; }
        string HierarchyCode { get; set; }
        string HierarchyName { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidUntil { get; set; }
        DeductionTaxHierarchies_Lines Lines { get; }
        double DeductionPercent { get; set; }
        double MaximumTotal { get; set; }
        DateTime LastUpdated { get; }
    }

    public partial interface DeductionTaxHierarchies_Lines
    {
        void Add();
        void SetCurrentLine(int LineNum);
        int Count { get; }
        UserFields UserFields { get; }
        int RowNumber { get; }
        int DeductionPercent { get; set; }
        double MaximumTotal { get; set; }
    }

    public partial interface DeductionTaxSubGroup
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string GroupCode { get; set; }
        string GroupName { get; set; }
    }

    public partial interface DeductionTaxSubGroupParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string GroupCode { get; set; }
        string GroupName { get; }
    }

    public partial interface DeductionTaxSubGroupsParams
    {
        IEnumerator GetEnumerator();
        DeductionTaxSubGroupParams Item(object vtIndex);
        DeductionTaxSubGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface DeductionTaxSubGroupsService
    {
        dynamic GetDataInterface(DeductionTaxSubGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DeductionTaxSubGroupParams AddDeductionTaxSubGroup(DeductionTaxSubGroup pIDeductionTaxSubGroup);
        void UpdateDeductionTaxSubGroup(DeductionTaxSubGroup pIDeductionTaxSubGroup);
        DeductionTaxSubGroup GetDeductionTaxSubGroup(DeductionTaxSubGroupParams pIDeductionTaxSubGroupParams);
        DeductionTaxSubGroupsParams GetDeductionTaxSubGroupList();
    }

    public partial interface DefaultCreditCards
    {
        void Add();
        void SetCurrentLine(int LineNum);
        int Count { get; }
        UserFields UserFields { get; }
        string Code { get; }
        int CreditCardCode { get; set; }
        string CreditAccountCode { get; set; }
    }

    public partial interface DefaultDocuments
    {
        void Add();
        void SetCurrentLine(int LineNum);
        int Count { get; }
        UserFields UserFields { get; }
        string Code { get; }
        string ObjectType { get; set; }
        int NoofCopies { get; set; }
        BoYesNoEnum AddPrint { get; set; }
        BoYesNoEnum AddExport { get; set; }
        BoYesNoEnum TotalsRounding { get; set; }
        string PermanentRemark { get; set; }
        BoYesNoEnum PrintTotals { get; set; }
        BoYesNoEnum PrintVendorCatalogNo { get; set; }
        BoYesNoEnum PrintDiscountData { get; set; }
        int NoofCopiesforManualDoc { get; set; }
        BoYesNoEnum EnglishKeyboardEnteringItem { get; set; }
        BoYesNoEnum EnglishKeyboardEnteringBPC { get; set; }
    }

    public partial interface DefaultElectronicSeriesParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int Series { get; set; }
        int ElectronicSeries { get; set; }
    }

    public partial interface DefaultElementsforCR
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int Code { get; }
        string Name { get; set; }
    }

    public partial interface DefaultElementsforCRParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int Code { get; set; }
        string Name { get; }
    }

    public partial interface DefaultElementsforCRService
    {
        dynamic GetDataInterface(DefaultElementsforCRServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DefaultElementsforCR Get(DefaultElementsforCRParams pIDefaultElementsforCRParams);
        DefaultElementsforCRParams Add(DefaultElementsforCR pIDefaultElementsforCR);
    }

    public partial interface DefaultPTICodes
    {
        void Add();
        void SetCurrentLine(int LineNum);
        int Count { get; }
        BoObjectTypes DocObjectCode { get; set; }
        BoDocumentSubType DocumentSubType { get; set; }
        string DefaultPTICode { get; set; }
    }

    public partial interface DefaultReportParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string ReportCode { get; set; }
        string LayoutCode { get; set; }
        int UserID { get; set; }
        string CardCode { get; set; }
    }

    public partial interface Department
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int Code { get; }
        string Name { get; set; }
        string Description { get; set; }
    }

    public partial interface DepartmentParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int Code { get; set; }
        string Name { get; }
    }

    public partial interface DepartmentsParams
    {
        IEnumerator GetEnumerator();
        DepartmentParams Item(object vtIndex);
        DepartmentParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface DepartmentsService
    {
        dynamic GetDataInterface(DepartmentsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DepartmentParams AddDepartment(Department pIDepartment);
        void UpdateDepartment(Department pIDepartment);
        void DeleteDepartment(DepartmentParams pIDepartmentParams);
        Department GetDepartment(DepartmentParams pIDepartmentParams);
        DepartmentsParams GetDepartmentList();
    }

    public partial interface Deposit
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int DepositNumber { get; }
        BoDepositTypeEnum DepositType { get; set; }
        DateTime DepositDate { get; set; }
        string DepositCurrency { get; set; }
        string DepositAccount { get; set; }
        string DepositorName { get; set; }
        string Bank { get; set; }
        string BankAccountNum { get; set; }
        string BankBranch { get; set; }
        string BankReference { get; set; }
        string JournalRemarks { get; set; }
        double TotalLC { get; set; }
        double TotalFC { get; }
        double TotalSC { get; }
        string AllocationAccount { get; set; }
        double DocRate { get; set; }
        string TaxAccount { get; set; }
        double TaxAmount { get; set; }
        string CommissionAccount { get; set; }
        double Commission { get; set; }
        DateTime CommissionDate { get; set; }
        string TaxCode { get; set; }
        BoDepositAccountTypeEnum DepositAccountType { get; set; }
        CheckLines Checks { get; }
        CreditLines Credits { get; }
        BOELines BOEs { get; }
        BoYesNoEnum ReconcileAfterDeposit { get; set; }
        string VoucherAccount { get; set; }
        int AbsEntry { get; }
        int Series { get; set; }
        string Project { get; set; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        string CommissionCurrency { get; set; }
        double CommissionSC { get; }
        double CommissionFC { get; }
        double TaxAmountSC { get; }
        double TaxAmountFC { get; }
        int BPLID { get; set; }
        Fields UserFields { get; }
        BoCheckDepositTypeEnum CheckDepositType { get; set; }
        string IncomeTaxAccount { get; set; }
        double IncomeTaxAmount { get; set; }
        double IncomeTaxAmountSC { get; }
        double IncomeTaxAmountFC { get; }
        int AttachmentEntry { get; set; }
    }

    public partial interface DepositParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int DepositNumber { get; set; }
        int AbsEntry { get; set; }
        int Series { get; set; }
    }

    public partial interface DepositsParams
    {
        IEnumerator GetEnumerator();
        DepositParams Item(object vtIndex);
        DepositParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface DepositsService
    {
        dynamic GetDataInterface(DepositsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        Deposit GetDeposit(DepositParams pIDepositParams);
        DepositParams AddDeposit(Deposit pIDeposit);
        void UpdateDeposit(Deposit pIDeposit);
        void CancelDeposit(DepositParams pIDepositParams);
        DepositsParams GetDepositList();
        void CancelCheckRow(CancelCheckRowParams pICancelCheckRowParams);
        void CancelDepositbyCurrentSystemDate(DepositParams pIDepositParams);
        void CancelCheckRowbyCurrentSystemDate(CancelCheckRowParams pICancelCheckRowParams);
    }

    public partial interface DepreciationArea
    {
        string Code { get; set; }
        string Description { get; set; }
        PostingOfDepreciationEnum PostingOfDepreciation { get; set; }
        RetirementMethodEnum RetirementMethod { get; set; }
        AreaTypeEnum AreaType { get; set; }
        string DerivedArea { get; set; }
        BoYesNoEnum MainBookingArea { get; set; }
        BoYesNoEnum DirectRevenuePosting { get; set; }
        BoYesNoEnum TaxCreditControl { get; set; }
        int TaxType { get; set; }
        string BPForTaxCorrection { get; set; }
        string ItemForTaxCorrection { get; set; }
        int UsageForTaxCorrection { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationAreaParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationAreaParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DepreciationAreaParams Item(object vtIndex);
        DepreciationAreaParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DepreciationAreasService
    {
        dynamic GetDataInterface(DepreciationAreasServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DepreciationArea Get(DepreciationAreaParams pIDepreciationAreaParams);
        DepreciationAreaParams Add(DepreciationArea pIDepreciationArea);
        void Delete(DepreciationAreaParams pIDepreciationAreaParams);
        void Update(DepreciationArea pIDepreciationArea);
        DepreciationAreaParamsCollection GetList();
    }

    public partial interface DepreciationLevel
    {
        int Level { get; }
        DepreciationCalculationBaseEnum DepreciationCalculationBase { get; set; }
        int NumberOfYears { get; set; }
        double Percentage { get; set; }
        double amount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationLevelCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DepreciationLevel Item(object vtIndex);
        DepreciationLevel Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DepreciationType
    {
        string Code { get; set; }
        string Description { get; set; }
        DepreciationMethodEnum DepreciationMethod { get; set; }
        double MinimumDepreciatedValue { get; set; }
        BoYesNoEnum RoundYearEndBookValue { get; set; }
        BoYesNoEnum IncludeSalvageInDepreciation { get; set; }
        double SalvagePercentage { get; set; }
        AcquisitionPeriodControlEnum AcquisitionPeriodControl { get; set; }
        SubsequentAcquisitionPeriodControlEnum SubsequentAcquisitionPeriodControl { get; set; }
        RetirementPeriodControlEnum RetirementPeriodControl { get; set; }
        AcquisitionProRataTypeEnum AcquisitionProRataType { get; set; }
        SubsequentAcquisitionProRataTypeEnum SubsequentAcquisitionProRataType { get; set; }
        RetirementProRataTypeEnum RetirementProRataType { get; set; }
        double PercentageOfDepreciationReversedInRetirementYear { get; set; }
        System.DateTime ValidFrom { get; set; }
        System.DateTime ValidTo { get; set; }
        StraightLineCalculationMethodEnum StraightLineCalculationMethod { get; set; }
        double StraightLinePercentage { get; set; }
        StraightLinePeriodControlDepreciationPeriodsEnum StraightLinePeriodControlDepreciationPeriods { get; set; }
        double StraightLinePeriodControlFactor { get; set; }
        double DecliningPercentage { get; set; }
        double DecliningFactor { get; set; }
        string DecliningChangeTo { get; set; }
        SpecialDepreciationCalculationMethodEnum SpecialDepreciationCalculationMethod { get; }
        int SpecialDepreciationConcessionPeriodYears { get; set; }
        double SpecialDepreciationMaximumPercentage { get; set; }
        string SpecialDepreciationNormalDepreciation { get; set; }
        string SpecialDepreciationAlternativeDepreciation { get; set; }
        string DepreciationTypePool { get; set; }
        BoYesNoEnum ManualDepreciationReduceDepreciationBase { get; set; }
        DepreciationLevelCollection DepreciationLevelCollection { get; }
        double SpecialDepreciationMaximumAmount { get; set; }
        SpecialDepreciationMaximumFlagEnum SpecialDepreciationMaximumFlag { get; set; }
        CalculationBaseEnum CalculationBase { get; set; }
        BoYesNoEnum DepreciationEndAtLastFullYear { get; set; }
        BoYesNoEnum IncludePreviousDepreciationInCapitalizationPeriod { get; set; }
        int DeltaCoefficient { get; }
        double MaximumDepreciableValue { get; set; }
        BoYesNoEnum FactorOnlyRelevantToFirstFiscalYear { get; set; }
        TransferSourcePeriodControlEnum TransferSourcePeriodControl { get; set; }
        TransferTargetPeriodControlEnum TransferTargetPeriodControl { get; set; }
        TransferSourceProRataTypeEnum TransferSourceProRataType { get; set; }
        TransferTargetProRataTypeEnum TransferTargetProRataType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationTypeParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationTypeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DepreciationTypeParams Item(object vtIndex);
        DepreciationTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DepreciationTypePool
    {
        string Code { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationTypePoolParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DepreciationTypePoolParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DepreciationTypePoolParams Item(object vtIndex);
        DepreciationTypePoolParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DepreciationTypePoolsService
    {
        dynamic GetDataInterface(DepreciationTypePoolsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DepreciationTypePool Get(DepreciationTypePoolParams pIDepreciationTypePoolParams);
        DepreciationTypePoolParams Add(DepreciationTypePool pIDepreciationTypePool);
        void Update(DepreciationTypePool pIDepreciationTypePool);
        void Delete(DepreciationTypePoolParams pIDepreciationTypePoolParams);
        DepreciationTypePoolParamsCollection GetList();
    }

    public partial interface DepreciationTypesService
    {
        dynamic GetDataInterface(DepreciationTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DepreciationType Get(DepreciationTypeParams pIDepreciationTypeParams);
        DepreciationTypeParams Add(DepreciationType pIDepreciationType);
        void Update(DepreciationType pIDepreciationType);
        void Delete(DepreciationTypeParams pIDepreciationTypeParams);
        DepreciationTypeParamsCollection GetList();
    }

    public partial interface DeterminationCriteria
    {
        int DmcId { get; }
        string DeterminationCriteria { get; }
        BoYesNoEnum IsActive { get; set; }
        int Priority { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DeterminationCriteriaParams
    {
        int DmcId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DeterminationCriteriaParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DeterminationCriteriaParams Item(object vtIndex);
        DeterminationCriteriaParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DeterminationCriteriasService
    {
        dynamic GetDataInterface(DeterminationCriteriasServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DeterminationCriteria Get(DeterminationCriteriaParams pIDeterminationCriteriaParams);
        void Update(DeterminationCriteria pIDeterminationCriteria);
        DeterminationCriteriaParamsCollection GetList();
    }

    public partial interface Dimension
    {
        int DimensionCode { get; }
        string DimensionName { get; }
        BoYesNoEnum IsActive { get; set; }
        string DimensionDescription { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DimensionParams
    {
        int DimensionCode { get; set; }
        string DimensionName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DimensionsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DimensionParams Item(object vtIndex);
        DimensionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DimensionsService
    {
        dynamic GetDataInterface(DimensionsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void UpdateDimension(Dimension pIDimension);
        Dimension GetDimension(DimensionParams pIDimensionParams);
        DimensionsParams GetDimensionList();
    }

    public partial interface DiscountGroupLine
    {
        int AbsEntry { get; }
        DiscountGroupBaseObjectEnum ObjectType { get; set; }
        string ObjectCode { get; set; }
        DiscountGroupDiscountTypeEnum DiscountType { get; }
        double Discount { get; set; }
        double PaidQuantity { get; set; }
        double FreeQuantity { get; set; }
        double MaximumFreeQuantity { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DiscountGroupLineCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DiscountGroupLine Item(object vtIndex);
        DiscountGroupLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface DiscountGroups
    {
        int Count { get; }
        string ObjectEntry { get; set; }
        double DiscountPercentage { get; set; }
        string BPCode { get; }
        DiscountGroupBaseObjectEnum BaseObjectType { get; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface DiscountLine
    {
        string DiscountCode { get; }
        int LineId { get; }
        int NumOfDays { get; set; }
        double Discount { get; set; }
        int Day { get; set; }
        int Month { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DiscountLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DiscountLine Item(object vtIndex);
        DiscountLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface DistributionRule
    {
        string FactorCode { get; set; }
        string FactorDescription { get; set; }
        double TotalFactor { get; set; }
        string Direct { get; set; }
        int InWhichDimension { get; set; }
        DistributionRuleLines DistributionRuleLines { get; }
        BoYesNoEnum Active { get; set; }
        Fields UserFields { get; }
        BoYesNoEnum IsFixedAmount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DistributionRuleLine
    {
        string CenterCode { get; set; }
        double TotalInCenter { get; set; }
        System.DateTime Effectivefrom { get; set; }
        System.DateTime EffectiveTo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DistributionRuleLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DistributionRuleLine Item(object vtIndex);
        DistributionRuleLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DistributionRuleParams
    {
        string FactorCode { get; set; }
        string FactorDescription { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DistributionRulesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        DistributionRuleParams Item(object vtIndex);
        DistributionRuleParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DistributionRulesService
    {
        dynamic GetDataInterface(DistributionRulesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DistributionRuleParams AddDistributionRule(DistributionRule pIDistributionRule);
        void UpdateDistributionRule(DistributionRule pIDistributionRule);
        void DeleteDistributionRule(DistributionRuleParams pIDistributionRuleParams);
        DistributionRule GetDistributionRule(DistributionRuleParams pIDistributionRuleParams);
        DistributionRulesParams GetDistributionRuleList();
    }

    public partial interface DNFCodeSetup
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; }
        int NCMCode { get; set; }
        string DNFCode { get; set; }
        string UoM { get; set; }
        double Factor { get; set; }
    }

    public partial interface DNFCodeSetupParams
    {
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; set; }
        int NCMCode { get; }
        string DNFCode { get; }
    }

    public partial interface DNFCodeSetupParamsCollection
    {
        IEnumerator GetEnumerator();
        DNFCodeSetupParams Item(object vtIndex);
        DNFCodeSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        int Count { get; }
    }

    public partial interface DNFCodeSetupService
    {
        dynamic GetDataInterface(DNFCodeSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DNFCodeSetupParams AddDNFCodeSetup(DNFCodeSetup pIDNFCodeSetup);
        void UpdateDNFCodeSetup(DNFCodeSetup pIDNFCodeSetup);
        void DeleteDNFCodeSetup(DNFCodeSetupParams pIDNFCodeSetupParams);
        DNFCodeSetup GetDNFCodeSetup(DNFCodeSetupParams pIDNFCodeSetupParams);
        DNFCodeSetupParamsCollection GetDNFCodeSetupList();
    }

    public partial interface DocsInWTGroups
    {
        int Count { get; }
        int DocEntry { get; }
        string DocObjType { get; }
        double VatAmount { get; }
        double DocTotal { get; }
        double BaseAmount { get; }
        double AccumulatedAmount { get; }
        double PerceptAmount { get; }
        double Percent { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface Document_ApprovalRequests
    {
        int Count { get; }
        int ApprovalTemplatesID { get; }
        string Remarks { get; set; }
        string ApprovalTemplatesName { get; }
        BoYesNoEnum ActiveForUpdate { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface Document_DocumentReferences
    {
        int DocEntry { get; }
        int LineNumber { get; }
        int ReferencedDocEntry { get; set; }
        int ReferencedDocNumber { get; }
        string ExternalReferencedDocNumber { get; set; }
        ReferencedObjectTypeEnum ReferencedObjectType { get; set; }
        string AccessKey { get; set; }
        DateTime IssueDate { get; set; }
        string IssuerCNPJ { get; set; }
        string IssuerCode { get; set; }
        string FiscalDocumentModel { get; set; }
        string FiscalDocumentSeries { get; set; }
        int FiscalDocumentNumber { get; set; }
        string ReferencedAccessKey { get; set; }
        double ReferencedAmount { get; set; }
        string FiscalDocumentSubseries { get; set; }
        string Remark { get; set; }
        LinkReferenceTypeEnum LinkReferenceType { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface Document_EWayBillDetails
    {
        int DocEntry { get; }
        EWBSupplyTypeEnum SupplyType { get; set; }
        int SubType { get; set; }
        string DocumentType { get; set; }
        int TransportationMode { get; set; }
        double Distance { get; set; }
        string TransporterDocNo { get; set; }
        System.DateTime TransporterDocDate { get; set; }
        string VehicleType { get; set; }
        string VehicleNo { get; set; }
        string EWayBillNo { get; set; }
        System.DateTime EWayBillDate { get; set; }
        string BillFromName { get; set; }
        string BillFromGSTIN { get; set; }
        string BillFromStateGSTCode { get; set; }
        string DispatchFromAddress1 { get; set; }
        string DispatchFromAddress2 { get; set; }
        string DispatchFromZipCode { get; set; }
        string DispatchFromStateGSTCode { get; set; }
        string BillToName { get; set; }
        string BillToGSTIN { get; set; }
        string BillToStateGSTCode { get; set; }
        string ShipToAddress1 { get; set; }
        string ShipToAddress2 { get; set; }
        string ShipToZipCode { get; set; }
        string ShipToStateGSTCode { get; set; }
        int MainHSNEntry { get; set; }
        string DispatchFromPlace { get; set; }
        string ShipToPlace { get; set; }
        string TransporterID { get; set; }
        string TransporterName { get; set; }
        System.DateTime EWayBillExpirationDate { get; set; }
        int TransporterEntry { get; set; }
        int TransporterLineNumber { get; set; }
        EWBTransactionTypeEnum TransactionType { get; set; }
    }

    public partial interface Document_Installments
    {
        UserFields UserFields { get; }
        int Count { get; }
        System.DateTime DueDate { get; set; }
        double Percentage { get; set; }
        double Total { get; set; }
        System.DateTime LastDunningDate { get; }
        int DunningLevel { get; set; }
        double TotalFC { get; set; }
        int InstallmentId { get; }
        BoYesNoEnum PaymentOrdered { get; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface IDocument_Lines
    {
        int LineNum { get; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        double Quantity { get; set; }
        System.DateTime ShipDate { get; set; }
        double Price { get; set; }
        double PriceAfterVAT { get; set; }
        string Currency { get; set; }
        double Rate { get; set; }
        double DiscountPercent { get; set; }
        string VendorNum { get; set; }
        string SerialNum { get; set; }
        string WarehouseCode { get; set; }
        int SalesPersonCode { get; set; }
        double CommisionPercent { get; set; }
        BoItemTreeTypes TreeType { get; }
        string AccountCode { get; set; }
        BoYesNoEnum UseBaseUnits { get; set; }
        string SupplierCatNum { get; set; }
        string CostingCode { get; set; }
        string ProjectCode { get; set; }
        string BarCode { get; set; }
        string VatGroup { get; set; }
        double Height1 { get; set; }
        int Hight1Unit { get; set; }
        double Height2 { get; set; }
        int Height2Unit { get; set; }
        double Lengh1 { get; set; }
        int Lengh1Unit { get; set; }
        double Lengh2 { get; set; }
        int Lengh2Unit { get; set; }
        double Weight1 { get; set; }
        int Weight1Unit { get; set; }
        double Weight2 { get; set; }
        int Weight2Unit { get; set; }
        double Factor1 { get; set; }
        double Factor2 { get; set; }
        double Factor3 { get; set; }
        double Factor4 { get; set; }
        int BaseType { get; set; }
        int BaseEntry { get; set; }
        int BaseLine { get; set; }
        double Volume { get; set; }
        int VolumeUnit { get; set; }
        int Count { get; }
        UserFields UserFields { get; }
        double Width1 { get; set; }
        int Width1Unit { get; set; }
        double Width2 { get; set; }
        int Width2Unit { get; set; }
        string Address { get; set; }
        string TaxCode { get; set; }
        BoTaxTypes TaxType { get; set; }
        BoYesNoEnum TaxLiable { get; set; }
        BoYesNoEnum PickStatus { get; }
        double PickQuantity { get; }
        int PickListIdNumber { get; }
        string OriginalItem { get; }
        BoYesNoEnum BackOrder { get; set; }
        string FreeText { get; set; }
        int ShippingMethod { get; set; }
        int POTargetNum { get; }
        string POTargetEntry { get; }
        string POTargetRowNum { get; }
        SerialNumbers SerialNumbers { get; }
        BatchNumbers BatchNumbers { get; }
        Document_LinesAdditionalExpenses Expenses { get; }
        BoCorInvItemStatus CorrectionInvoiceItem { get; set; }
        double CorrInvAmountToStock { get; set; }
        double CorrInvAmountToDiffAcct { get; set; }
        double AppliedTax { get; }
        double AppliedTaxFC { get; }
        double AppliedTaxSC { get; }
        BoYesNoEnum WTLiable { get; set; }
        double EqualizationTaxPercent { get; }
        double TotalEqualizationTaxFC { get; }
        double TotalEqualizationTaxSC { get; }
        double NetTaxAmount { get; set; }
        double NetTaxAmountFC { get; set; }
        double NetTaxAmountSC { get; }
        double LineTotal { get; set; }
        double TaxPercentagePerRow { get; set; }
        double TaxTotal { get; set; }
        BoYesNoEnum DeferredTax { get; set; }
        double TotalEqualizationTax { get; }
        string MeasureUnit { get; set; }
        double UnitsOfMeasurment { get; set; }
        double ExciseAmount { get; set; }
        double TaxPerUnit { get; }
        double TotalInclTax { get; }
        string CountryOrg { get; set; }
        string SWW { get; set; }
        BoYesNoEnum ConsumerSalesForecast { get; set; }
        WithholdingTaxLines WithholdingTaxLines { get; }
        string CFOPCode { get; set; }
        string CSTCode { get; set; }
        string Usage { get; set; }
        BoYesNoEnum TaxOnly { get; set; }
        double TaxBeforeDPM { get; }
        double TaxBeforeDPMFC { get; }
        double TaxBeforeDPMSC { get; }
        BoTransactionTypeEnum TransactionType { get; set; }
        BoYesNoEnum DistributeExpense { get; set; }
        string ShipToCode { get; set; }
        double RowTotalFC { get; set; }
        double RowTotalSC { get; }
        double LastBuyInmPrice { get; }
        double LastBuyDistributeSumFc { get; }
        double LastBuyDistributeSumSc { get; }
        double LastBuyDistributeSum { get; }
        double StockDistributesumForeign { get; }
        double StockDistributesumSystem { get; }
        double StockDistributesum { get; }
        double StockInmPrice { get; }
        BoDocumentLinePickStatus PickStatusEx { get; }
        int VisualOrder { get; }
        double BaseOpenQuantity { get; }
        double UnitPrice { get; set; }
        BoStatus LineStatus { get; set; }
        double PackageQuantity { get; set; }
        string Text { get; }
        BoDocLineType LineType { get; set; }
        string COGSCostingCode { get; set; }
        string COGSAccountCode { get; set; }
        string ChangeAssemlyBoMWarehouse { get; set; }
        string ItemDetails { get; set; }
        System.DateTime ActualDeliveryDate { get; set; }
        int LocationCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        double RemainingOpenQuantity { get; }
        double OpenAmount { get; }
        double OpenAmountFC { get; }
        double OpenAmountSC { get; }
        double GrossBuyPrice { get; set; }
        int GrossBase { get; set; }
        double GrossProfitTotalBasePrice { get; set; }
        string ExLineNo { get; set; }
        TaxJurisdictions TaxJurisdictions { get; }
        System.DateTime RequiredDate { get; set; }
        double RequiredQuantity { get; set; }
        string COGSCostingCode2 { get; set; }
        string COGSCostingCode3 { get; set; }
        string COGSCostingCode4 { get; set; }
        string COGSCostingCode5 { get; set; }
        string CSTforIPI { get; set; }
        string CSTforPIS { get; set; }
        string CSTforCOFINS { get; set; }
        string CreditOriginCode { get; set; }
        BoYesNoEnum WithoutInventoryMovement { get; set; }
        int AgreementNo { get; set; }
        int AgreementRowNumber { get; set; }
        string ShipToDescription { get; set; }
        int ActualBaseEntry { get; set; }
        int ActualBaseLine { get; set; }
        int DocEntry { get; }
        ImportProcesses ImportProcesses { get; }
        ExportProcesses ExportProcesses { get; }
        double Surpluses { get; set; }
        double DefectAndBreakup { get; set; }
        double Shortages { get; set; }
        BoYesNoEnum ConsiderQuantity { get; set; }
        BoYesNoEnum PartialRetirement { get; set; }
        double RetirementQuantity { get; set; }
        double RetirementAPC { get; set; }
        BoYesNoEnum EnableReturnCost { get; set; }
        double ReturnCost { get; set; }
        int UoMEntry { get; set; }
        string UoMCode { get; }
        double InventoryQuantity { get; set; }
        double RemainingOpenInventoryQuantity { get; }
        DocumentLinesBinAllocations BinAllocations { get; }
        string LineVendor { get; set; }
        int Incoterms { get; set; }
        int TransportMode { get; set; }
        int ParentLineNum { get; set; }
        BoDocItemType ItemType { get; }
        BoYesNoEnum ThirdParty { get; set; }
        BoYesNoEnum ChangeInventoryQuantityIndependently { get; set; }
        BoYesNoEnum FreeOfChargeBP { get; set; }
        GeneratedAssets GeneratedAssets { get; }
        string ExpenseType { get; set; }
        string ReceiptNumber { get; set; }
        BoExpenseOperationTypeEnum ExpenseOperationType { get; set; }
        string FederalTaxID { get; set; }
        int SACEntry { get; set; }
        int HSNEntry { get; set; }
        double GrossPrice { get; set; }
        double GrossTotal { get; set; }
        double GrossTotalFC { get; set; }
        double GrossTotalSC { get; }
        int ReturnAction { get; set; }
        int ReturnReason { get; set; }
        int StgSeqNum { get; }
        int StgEntry { get; }
        string StgDesc { get; }
        int NCMCode { get; set; }
        CCDNumbers CCDNumbers { get; }
        string ShipFromCode { get; set; }
        string ShipFromDescription { get; set; }
        double GrossProfit { get; }
        double GrossProfitFC { get; }
        double GrossProfitSC { get; }
        int OwnerCode { get; set; }
        void Delete();
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface Document_LinesAdditionalExpenses
    {
        int LineNumber { get; set; }
        int GroupCode { get; set; }
        int ExpenseCode { get; set; }
        double LineTotal { get; set; }
        double LineTotalFC { get; }
        double LineTotalSys { get; }
        double PaidToDate { get; }
        double PaidToDateFC { get; }
        double PaidToDateSys { get; }
        BoYesNoEnum TaxLiable { get; }
        string VatGroup { get; set; }
        double TaxPercent { get; }
        double TaxSum { get; set; }
        double TaxSumFC { get; }
        double TaxSumSys { get; }
        double DeductibleTaxSum { get; }
        double DeductibleTaxSumFC { get; }
        double DeductibleTaxSumSys { get; }
        BoYesNoEnum AquisitionTax { get; }
        BoAdEpnsTaxTypes TaxType { get; set; }
        double TaxPaid { get; }
        double TaxPaidFC { get; }
        double TaxPaidSys { get; }
        double EqualizationTaxPercent { get; }
        double EqualizationTaxSum { get; }
        double EqualizationTaxFC { get; }
        double EqualizationTaxSys { get; }
        double TaxTotalSum { get; }
        double TaxTotalSumFC { get; }
        double TaxTotalSumSys { get; }
        int Count { get; }
        BoYesNoEnum WTLiable { get; set; }
        UserFields UserFields { get; }
        int BaseGroup { get; set; }
        string TaxCode { get; set; }
        string DistributionRule { get; set; }
        TaxJurisdictions TaxJurisdictions { get; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface Document_SpecialLines
    {
        int Count { get; }
        int LineNum { get; }
        int AfterLineNumber { get; set; }
        int OrderNumber { get; }
        BoDocSpecialLineType LineType { get; set; }
        double Subtotal { get; }
        string LineText { get; set; }
        double SubtotalFC { get; }
        double SubtotalSC { get; }
        double TaxAmount { get; }
        double TaxAmountFC { get; }
        double TaxAmountSC { get; }
        double Freight1 { get; }
        double Freight1FC { get; }
        double Freight1SC { get; }
        double Freight2 { get; }
        double Freight2FC { get; }
        double Freight2SC { get; }
        double Freight3 { get; }
        double Freight3FC { get; }
        double Freight3SC { get; }
        double GrossTotal { get; }
        double GrossTotalFC { get; }
        double GrossTotalSC { get; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface DocumentChangeMenuName
    {
        string DocumentSubType { get; set; }
        string Document { get; set; }
        string ChangedMenuName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DocumentLinesBinAllocations
    {
        int Count { get; }
        int BinAbsEntry { get; set; }
        double Quantity { get; set; }
        BoYesNoEnum AllowNegativeQuantity { get; set; }
        int SerialAndBatchNumbersBaseLine { get; set; }
        int BaseLineNumber { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface DocumentPackageItems
    {
        UserFields UserFields { get; }
        int Count { get; }
        string ItemCode { get; set; }
        double Quantity { get; set; }
        int UoMEntry { get; set; }
        string MeasureUnit { get; }
        double UnitsOfMeasurement { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface DocumentPackages
    {
        UserFields UserFields { get; }
        int Count { get; }
        DocumentPackageItems Items { get; }
        int Number { get; set; }
        string Type { get; set; }
        double TotalWeight { get; }
        int Units { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface IDocuments
    {
        Document_Lines Lines { get; }
        int DocNum { get; set; }
        BoDocumentTypes DocType { get; set; }
        BoYesNoEnum HandWritten { get; set; }
        PrintStatusEnum Printed { get; set; }
        System.DateTime DocDate { get; set; }
        System.DateTime DocDueDate { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string Address { get; set; }
        string NumAtCard { get; set; }
        string DocCurrency { get; set; }
        double DocRate { get; set; }
        double DocTotal { get; set; }
        string Reference1 { get; set; }
        string Reference2 { get; set; }
        string Comments { get; set; }
        string JournalMemo { get; set; }
        int PaymentGroupCode { get; set; }
        System.DateTime DocTime { get; set; }
        int SalesPersonCode { get; set; }
        int TransportationCode { get; set; }
        BoYesNoEnum Confirmed { get; set; }
        int ImportFileNum { get; set; }
        BoDocSummaryTypes SummeryType { get; set; }
        int ContactPersonCode { get; set; }
        BoYesNoEnum ShowSCN { get; set; }
        int Series { get; set; }
        System.DateTime TaxDate { get; set; }
        BoYesNoEnum PartialSupply { get; set; }
        UserFields UserFields { get; }
        BoObjectTypes DocObjectCode { get; set; }
        string ShipToCode { get; set; }
        string Indicator { get; set; }
        string FederalTaxID { get; set; }
        DataBrowser Browser { get; }
        double DiscountPercent { get; set; }
        string PaymentReference { get; set; }
        int DocEntry { get; }
        System.DateTime CreationDate { get; }
        System.DateTime UpdateDate { get; }
        int FinancialPeriod { get; }
        int TransNum { get; }
        double VatSum { get; }
        double VatSumSys { get; }
        double VatSumFc { get; }
        BoYesNoEnum NetProcedure { get; }
        double DocTotalFc { get; set; }
        double DocTotalSys { get; }
        int Form1099 { get; set; }
        string Box1099 { get; set; }
        BoYesNoEnum RevisionPo { get; set; }
        System.DateTime RequriedDate { get; set; }
        System.DateTime CancelDate { get; set; }
        BoYesNoEnum BlockDunning { get; set; }
        BoYesNoEnum Submitted { get; }
        int Segment { get; }
        BoYesNoEnum PickStatus { get; }
        BoYesNoEnum Pick { get; set; }
        string PaymentMethod { get; set; }
        BoYesNoEnum PaymentBlock { get; set; }
        int PaymentBlockEntry { get; set; }
        string CentralBankIndicator { get; set; }
        BoYesNoEnum MaximumCashDiscount { get; set; }
        BoYesNoEnum Reserve { get; }
        string Project { get; set; }
        System.DateTime ExemptionValidityDateFrom { get; set; }
        System.DateTime ExemptionValidityDateTo { get; set; }
        BoDocWhsUpdateTypes WareHouseUpdateType { get; set; }
        DocumentsAdditionalExpenses Expenses { get; }
        BoYesNoEnum Rounding { get; set; }
        string ExternalCorrectedDocNum { get; set; }
        int InternalCorrectedDocNum { get; set; }
        int NextCorrectingDocument { get; }
        BoYesNoEnum DeferredTax { get; set; }
        string TaxExemptionLetterNum { get; set; }
        double WTApplied { get; }
        double WTAppliedFC { get; }
        BoYesNoEnum BillOfExchangeReserved { get; }
        string AgentCode { get; set; }
        double WTAppliedSC { get; }
        double TotalEqualizationTax { get; }
        double TotalEqualizationTaxFC { get; }
        double TotalEqualizationTaxSC { get; }
        int NumberOfInstallments { get; set; }
        BoYesNoEnum ApplyTaxOnFirstInstallment { get; set; }
        double WTNonSubjectAmount { get; }
        double WTNonSubjectAmountSC { get; }
        double WTNonSubjectAmountFC { get; }
        double WTExemptedAmount { get; }
        double WTExemptedAmountSC { get; }
        double WTExemptedAmountFC { get; }
        double BaseAmountSC { get; }
        double BaseAmountFC { get; }
        double WTAmountFC { get; }
        double WTAmountSC { get; }
        double BaseAmount { get; }
        double WTAmount { get; }
        System.DateTime VatDate { get; set; }
        string ManualNumber { get; set; }
        BoYesNoEnum UseShpdGoodsAct { get; set; }
        int FolioNumber { get; set; }
        BoDocumentSubType DocumentSubType { get; set; }
        string BPChannelCode { get; set; }
        int BPChannelContact { get; set; }
        WithholdingTaxData WithholdingTaxData { get; }
        string DocObjectCodeEx { get; set; }
        string Address2 { get; set; }
        BoStatus DocumentStatus { get; }
        string PeriodIndicator { get; }
        string PayToCode { get; set; }
        int DocumentsOwner { get; set; }
        string FolioPrefixString { get; set; }
        BoYesNoEnum IsPayToBank { get; set; }
        string PayToBankCountry { get; set; }
        string PayToBankCode { get; set; }
        string PayToBankAccountNo { get; set; }
        string PayToBankBranch { get; set; }
        int BPL_IDAssignedToInvoice { get; set; }
        System.DateTime ClosingDate { get; set; }
        int SequenceSerial { get; set; }
        int SequenceCode { get; set; }
        string SeriesString { get; set; }
        string SubSeriesString { get; set; }
        string SequenceModel { get; set; }
        TaxExtension TaxExtension { get; }
        double DownPayment { get; set; }
        BoYesNoEnum ReserveInvoice { get; set; }
        int LanguageCode { get; set; }
        string TrackingNumber { get; set; }
        string PickRemark { get; set; }
        BoYesNoEnum UseCorrectionVATGroup { get; set; }
        double TotalDiscount { get; }
        double VatPercent { get; set; }
        DocumentPackages Packages { get; }
        Document_Installments Installments { get; }
        Document_SpecialLines SpecialLines { get; }
        double DownPaymentAmount { get; set; }
        double DownPaymentPercentage { get; set; }
        DownPaymentTypeEnum DownPaymentType { get; set; }
        DownPaymentsToDraw DownPaymentsToDraw { get; }
        double DownPaymentAmountFC { get; set; }
        double DownPaymentAmountSC { get; set; }
        string OpeningRemarks { get; set; }
        string ClosingRemarks { get; set; }
        double RoundingDiffAmount { get; set; }
        double RoundingDiffAmountFC { get; }
        double RoundingDiffAmountSC { get; }
        BoYesNoEnum Cancelled { get; }
        BoYesNoEnum InsuranceOperation347 { get; set; }
        double ServiceGrossProfitPercent { get; set; }
        AddressExtension AddressExtension { get; }
        string ControlAccount { get; set; }
        BoYesNoEnum ArchiveNonremovableSalesQuotation { get; set; }
        int GTSChecker { get; set; }
        int GTSPayee { get; set; }
        int ExtraMonth { get; set; }
        int ExtraDays { get; set; }
        int CashDiscountDateOffset { get; set; }
        BoPayTermDueTypes StartFrom { get; set; }
        BoYesNoEnum NTSApproved { get; set; }
        int ETaxWebSite { get; set; }
        string ETaxNumber { get; set; }
        string NTSApprovedNumber { get; set; }
        string SignatureInputMessage { get; }
        string SignatureDigest { get; }
        string CertificationNumber { get; }
        int PrivateKeyVersion { get; }
        int GroupSeries { get; set; }
        int GroupNumber { get; set; }
        BoYesNoEnum GroupHandWritten { get; set; }
        BoYesNoEnum ReopenOriginalDocument { get; set; }
        BoYesNoEnum ReopenManuallyClosedOrCanceledDocument { get; set; }
        EDocGenerationTypeEnum EDocGenerationType { get; set; }
        int EDocSeries { get; set; }
        string EDocNum { get; set; }
        int EDocExportFormat { get; set; }
        BoSoStatus DownPaymentStatus { get; set; }
        BoYesNoEnum CreateOnlineQuotation { get; set; }
        string POSEquipmentNumber { get; set; }
        string POSManufacturerSerialNumber { get; set; }
        int POSCashierNumber { get; set; }
        BoYesNoEnum ApplyCurrentVATRatesForDownPaymentsToDraw { get; set; }
        ClosingOptionEnum ClosingOption { get; set; }
        System.DateTime SpecifiedClosingDate { get; set; }
        BoYesNoEnum OpenForLandedCosts { get; set; }
        Document_ApprovalRequests Document_ApprovalRequests { get; }
        DocumentAuthorizationStatusEnum AuthorizationStatus { get; }
        double TotalDiscountFC { get; }
        double TotalDiscountSC { get; }
        BoYesNoEnum RelevantToGTS { get; set; }
        EDocStatusEnum EDocStatus { get; set; }
        string EDocErrorCode { get; set; }
        string EDocErrorMessage { get; set; }
        string BPLName { get; }
        string VATRegNum { get; }
        int AnnualInvoiceDeclarationReference { get; set; }
        string Supplier { get; set; }
        int Releaser { get; set; }
        int Receiver { get; set; }
        int BlanketAgreementNumber { get; set; }
        BoYesNoEnum IsAlteration { get; set; }
        System.DateTime AssetValueDate { get; set; }
        string Requester { get; set; }
        string RequesterName { get; set; }
        int RequesterBranch { get; set; }
        int RequesterDepartment { get; set; }
        string RequesterEmail { get; set; }
        BoYesNoEnum SendNotification { get; set; }
        int AttachmentEntry { get; set; }
        int ReqType { get; set; }
        CancelStatusEnum CancelStatus { get; }
        DocumentDeliveryTypeEnum DocumentDelivery { get; set; }
        BoYesNoEnum ReuseDocumentNum { get; set; }
        BoYesNoEnum ReuseNotaFiscalNum { get; set; }
        string AuthorizationCode { get; set; }
        System.DateTime StartDeliveryDate { get; set; }
        System.DateTime StartDeliveryTime { get; set; }
        System.DateTime EndDeliveryDate { get; set; }
        System.DateTime EndDeliveryTime { get; set; }
        string VehiclePlate { get; set; }
        string ATDocumentType { get; set; }
        ElecCommStatusEnum ElecCommStatus { get; set; }
        string ElecCommMessage { get; }
        BoYesNoEnum PrintSEPADirect { get; set; }
        string FiscalDocNum { get; set; }
        int POSDailySummaryNo { get; set; }
        int POSReceiptNo { get; set; }
        string PointOfIssueCode { get; set; }
        FolioLetterEnum Letter { get; set; }
        int FolioNumberFrom { get; set; }
        int FolioNumberTo { get; set; }
        BoInterimDocTypes InterimType { get; set; }
        int RelatedType { get; set; }
        int RelatedEntry { get; set; }
        WithholdingTaxDataWTX WithholdingTaxDataWTX { get; }
        string DocumentTaxID { get; set; }
        System.DateTime DateOfReportingControlStatementVAT { get; set; }
        string ReportingSectionControlStatementVAT { get; set; }
        BoYesNoEnum ExcludeFromTaxReportControlStatementVAT { get; set; }
        int POS_CashRegister { get; set; }
        System.DateTime UpdateTime { get; }
        string DownPaymentTrasactionID { get; set; }
        GSTTransactionTypeEnum GSTTransactionType { get; set; }
        BoYesNoEnum Revision { get; set; }
        string OriginalRefNo { get; set; }
        System.DateTime OriginalRefDate { get; set; }
        string OriginalCreditOrDebitNo { get; set; }
        System.DateTime OriginalCreditOrDebitDate { get; set; }
        string ECommerceOperator { get; set; }
        string ECommerceGSTIN { get; set; }
        string TaxInvoiceNo { get; set; }
        System.DateTime TaxInvoiceDate { get; set; }
        string ShipFrom { get; set; }
        BoYesNoEnum UseBillToAddrToDetermineTax { get; set; }
        PriceModeDocumentEnum PriceMode { get; set; }
        CommissionTradeTypeEnum CommissionTrade { get; set; }
        BoYesNoEnum CommissionTradeReturn { get; set; }
        int IssuingReason { get; set; }
        int SOIWizardId { get; }
        ElectronicProtocols ElectronicProtocols { get; }
        Document_EWayBillDetails EWayBillDetails { get; }
        string SAPPassport { get; }
        int Cig { get; set; }
        int Cup { get; set; }
        EDocTypeEnum EDocType { get; set; }
        int HandleApprovalRequest();
        int ExportEWayBill();
        int RequestApproveCancellation();
        int SaveDraftToDocument();
        int GetApprovalTemplates();
        int UpdateFromXML(string FileName);
        Documents CreateCancellationDocument();
        string GetAsXML();
        void SaveToFile(string FileName);
        int Reopen();
        int Add();
        bool GetByKey(int AbsEntry);
        void SaveXML(ref string FileName);
        int Update();
        int Cancel();
        int Close();
        int Remove();
    }

    public partial interface DocumentsAdditionalExpenses
    {
        int Count { get; }
        int ExpenseCode { get; set; }
        double LineTotal { get; set; }
        double LineTotalFC { get; }
        double LineTotalSys { get; }
        double PaidToDate { get; }
        double PaidToDateFC { get; }
        double PaidToDateSys { get; }
        string Remarks { get; set; }
        BoAdEpnsDistribMethods DistributionMethod { get; set; }
        BoYesNoEnum TaxLiable { get; }
        string VatGroup { get; set; }
        double TaxPercent { get; }
        double TaxSum { get; set; }
        double TaxSumFC { get; }
        double TaxSumSys { get; }
        double DeductibleTaxSum { get; set; }
        double DeductibleTaxSumFC { get; }
        double DeductibleTaxSumSys { get; }
        BoYesNoEnum AquisitionTax { get; }
        string TaxCode { get; set; }
        BoAdEpnsTaxTypes TaxType { get; }
        double TaxPaid { get; }
        double TaxPaidFC { get; }
        double TaxPaidSys { get; }
        double EqualizationTaxPercent { get; }
        double EqualizationTaxSum { get; }
        double EqualizationTaxFC { get; }
        double EqualizationTaxSys { get; }
        double TaxTotalSum { get; }
        double TaxTotalSumFC { get; }
        double TaxTotalSumSys { get; }
        UserFields UserFields { get; }
        int BaseDocEntry { get; set; }
        int BaseDocLine { get; set; }
        int BaseDocType { get; set; }
        int BaseDocumentReference { get; }
        int LineNum { get; }
        BoYesNoEnum LastPurchasePrice { get; set; }
        BoStatus Status { get; }
        BoYesNoEnum Stock { get; set; }
        int TargetAbsEntry { get; }
        int TargetType { get; }
        BoYesNoEnum WTLiable { get; set; }
        string DistributionRule { get; set; }
        TaxJurisdictions TaxJurisdictions { get; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        double LineGross { get; set; }
        double LineGrossSys { get; }
        double LineGrossFC { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface DocumentSeriesParams
    {
        string DocumentSubType { get; set; }
        string Document { get; set; }
        int Series { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DocumentSeriesUserParams
    {
        int User { get; set; }
        string DocumentSubType { get; set; }
        string Document { get; set; }
        int Series { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DocumentTypeParams
    {
        string DocumentSubType { get; set; }
        string Document { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DownPaymentsToDraw
    {
        int Count { get; }
        int DocEntry { get; set; }
        DateTime PostingDate { get; }
        DateTime DueDate { get; }
        string Name { get; }
        string Details { get; }
        double AmountToDraw { get; set; }
        DownPaymentTypeEnum DownPaymentType { get; }
        double AmountToDrawFC { get; set; }
        double AmountToDrawSC { get; set; }
        int RowNum { get; }
        int DocNumber { get; }
        double Tax { get; }
        double TaxFC { get; }
        double TaxSC { get; }
        double GrossAmountToDraw { get; set; }
        double GrossAmountToDrawFC { get; set; }
        double GrossAmountToDrawSC { get; set; }
        BoYesNoEnum IsGrossLine { get; }
        DownPaymentsToDrawDetails DownPaymentsToDrawDetails { get; }
        int DocInternalID { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface DownPaymentsToDrawDetails
    {
        int RowNum { get; set; }
        int SeqNum { get; }
        int DocEntry { get; }
        string VatGroupCode { get; set; }
        double VatPercent { get; }
        double AmountToDraw { get; set; }
        double AmountToDrawFC { get; set; }
        double AmountToDrawSC { get; set; }
        double Tax { get; set; }
        double TaxFC { get; set; }
        double TaxSC { get; set; }
        BoYesNoEnum IsGrossLine { get; }
        double GrossAmountToDraw { get; set; }
        double GrossAmountToDrawFC { get; set; }
        double GrossAmountToDrawSC { get; set; }
        LineTypeEnum LineType { get; set; }
        int Count { get; }
        int DocInternalID { get; }
        BoYesNoEnum TaxAdjust { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface DppChangeParams
    {
        DateTime FromDate { get; set; }
        BoYesNoEnum HasChanged { get; }
        DateTime FromTime { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DunningLetters
    {
        string FeeCurrency { get; set; }
        int RowNumber { get; set; }
        string LetterFormat { get; set; }
        string Effectiveafter { get; set; }
        string MinimumBalanceCurrency { get; set; }
        double Feeperletter { get; set; }
        BoYesNoEnum CalcInterest { get; set; }
        double MinimumBalance { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface DunningTerm
    {
        string Code { get; set; }
        string Name { get; set; }
        GroupingMethodEnum GroupingMethod { get; set; }
        int DaysInYear { get; set; }
        int DaysInMonth { get; set; }
        CalculateInterestMethodEnum CalculateInterestMethod { get; set; }
        ExchangeRateSelectEnum ExchangeRateSelect { get; set; }
        double YearlyInterestRate { get; set; }
        double LetterFee { get; set; }
        string LetterFeeCurrency { get; set; }
        double MinimumBalance { get; set; }
        string MinimumBalanceCurrency { get; set; }
        BoYesNoEnum IncludeInterest { get; set; }
        BoYesNoEnum ApplyHighestLetterTemplate { get; set; }
        DunningTermLines DunningTermLines { get; }
        AutomaticPostingEnum AutomaticPosting { get; set; }
        string InterestAccount { get; set; }
        string FeeAccount { get; set; }
        BaseDateSelectEnum BaseDateSelect { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DunningTermLine
    {
        int LevelNum { get; }
        DunningLetterTypeEnum LetterFormat { get; set; }
        string Effectiveafter { get; set; }
        double LetterFee { get; set; }
        string LetterFeeCurrency { get; set; }
        double MininumBalance { get; set; }
        string MininumBalanceCurrency { get; set; }
        BoYesNoEnum CalculateInterest { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DunningTermLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        DunningTermLine Item(object vtIndex);
        DunningTermLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface DunningTermParams
    {
        string Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface DunningTermsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        DunningTermParams Item(object vtIndex);
        DunningTermParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface DunningTermsService
    {
        dynamic GetDataInterface(DunningTermsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        DunningTermParams AddDunningTerm(DunningTerm pIDunningTerm);
        void UpdateDunningTerm(DunningTerm pIDunningTerm);
        void DeleteDunningTerm(DunningTermParams pIDunningTermParams);
        DunningTerm GetDunningTerm(DunningTermParams pIDunningTermParams);
        DunningTermsParams GetDunningTermList();
    }

    public partial interface DynamicSystemStrings
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string FormID { get; set; }
        string ItemID { get; set; }
        string ColumnID { get; set; }
        string ItemString { get; set; }
        BoYesNoEnum IsBold { get; set; }
        BoYesNoEnum IsItalics { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrFormId, string bstrItemNum, string bstrColNum);
        int Update();
        int Remove();
        int Add();
    }

    public enum DashboardPackagesServiceDataInterfaces
    {
        dpsDashboardPackagesParams = 0,
        dpsDashboardPackageParams,
        dpsDashboardPackageImportParams,
    }

    public enum DataSensitiveStatusEnum
    {
        dss_FieldNotSentive = 0,
        dss_DataSubjectNotNaturalPerson = 1,
        dss_DataSubjectIsBlockedOrErased = 2,
        dss_DataIsSensitive = 3,
        dss_Error = 4,
        dss_TransactionIsErased = 5,
    }

    public enum DeductionTaxSubGroupsServiceDataInterfaces
    {
        dtsgsDeductionTaxSubGroup = 0,
        dtsgsDeductionTaxSubGroupsParams,
        dtsgsDeductionTaxSubGroupParams,
    }

    public enum DefaultElementsforCRServiceDataInterfaces
    {
        pdsDefaultElementsforCR = 0,
        pdsDefaultElementsforCRParams,
    }

    public enum DepartmentsServiceDataInterfaces
    {
        dsDepartment = 0,
        dsDepartmentsParams,
        dsDepartmentParams,
    }

    public enum DepositsServiceDataInterfaces
    {
        dsDeposit = 0,
        dsDepositsParams,
        dsDepositParams,
        dsCancelCheckRowParams,
    }

    public enum DepreciationAreasServiceDataInterfaces
    {
        dasDepreciationArea = 0,
        dasDepreciationAreaParamsCollection = 1,
        dasDepreciationAreaParams = 2,
    }

    public enum DepreciationCalculationBaseEnum
    {
        dcbAcquisitionValue = 0,
        dcbNetBookValue = 1,
    }

    public enum DepreciationMethodEnum
    {
        dmNoDepreciation = 0,
        dmStraightLine = 1,
        dmStraightLinePeriodControl = 2,
        dmDecliningBalance = 3,
        dmMultilevel = 4,
        dmImmediateWriteOff = 5,
        dmSpecialDepreciation = 6,
        dmManualDepreciation = 7,
        dmAccelerated = 8,
    }

    public enum DepreciationTypePoolsServiceDataInterfaces
    {
        dtpsDepreciationTypePool = 0,
        dtpsDepreciationTypePoolParamsCollection = 1,
        dtpsDepreciationTypePoolParams = 2,
    }

    public enum DepreciationTypesServiceDataInterfaces
    {
        dtsDepreciationType = 0,
        dtsDepreciationTypeParamsCollection = 1,
        dtsDepreciationTypeParams = 2,
    }

    public enum DeterminationCriteriasServiceDataInterfaces
    {
        dcsDeterminationCriteria = 0,
        dcsDeterminationCriteriaParamsCollection = 1,
        dcsDeterminationCriteriaParams = 2,
    }

    public enum DimensionsServiceDataInterfaces
    {
        dsDimension = 0,
        dsDimensionsParams = 1,
        dsDimensionParams = 2,
    }

    public enum DirectDebitTypeEnum
    {
        ddtCORE = 0,
        ddtB2B = 1,
        ddtCOR1 = 2,
    }

    public enum DiscountGroupBaseObjectEnum
    {
        dgboNone = 0,
        dgboItemGroups = 1,
        dgboItemProperties = 2,
        dgboManufacturer = 3,
        dgboItems = 4,
    }

    public enum DiscountGroupDiscountTypeEnum
    {
        dgdt_Fixed = 0,
        dgdt_Variable = 1,
    }

    public enum DiscountGroupRelationsEnum
    {
        dgrLowestDiscount = 0,
        dgrHighestDiscount = 1,
        dgrAverageDiscount = 2,
        dgrDiscountTotals = 3,
        dgrMultipliedDiscount = 4,
    }

    public enum DiscountGroupTypeEnum
    {
        dgt_AllBPs = 0,
        dgt_CustomerGroup = 1,
        dgt_VendorGroup = 2,
        dgt_SpecificBP = 3,
    }

    public enum DisplayBatchQtyUoMByEnum
    {
        dispBatchQtyByDocRowUoM = 0,
        dispBatchQtyByInventoryUoM = 1,
    }

    public enum DistributionRulesServiceDataInterfaces
    {
        drsDistributionRule = 0,
        drsDistributionRulesParams = 1,
        drsDistributionRuleParams = 2,
    }

    public enum DNFCodeSetupServiceDataInterfaces
    {
        dnfcssDNFCodeSetup = 0,
        dnfcssDNFCodeSetupParamsCollection,
        dnfcssDNFCodeSetupParams,
    }

    public enum DocumentAuthorizationStatusEnum
    {
        dasWithout = 0,
        dasPending = 1,
        dasApproved = 2,
        dasRejected = 3,
        dasGenerated = 4,
        dasGeneratedbyAuthorizer = 5,
        dasCancelled = 6,
    }

    public enum DocumentDeliveryTypeEnum
    {
        ddtNoneSelected = 0,
        ddtCreateOnlineDocument = 1,
        ddtPostToAribaNetwork = 2,
    }

    public enum DocumentObjectTypeEnum
    {
        dc_ArInvoice = 13,
        dc_Delivery = 15,
        dc_GoodsReturn = 21,
        dc_InventoryTransfer = 67,
    }

    public enum DomesticBankAccountValidationEnum
    {
        dbavNone = 0,
        dbavBelgium = 1,
        dbavSpain = 2,
        dbavFrance = 3,
        dbavItaly = 4,
        dbavNetherlands = 5,
        dbavPortugal = 6,
    }

    public enum DownPaymentTypeEnum
    {
        dptRequest,
        dptInvoice,
    }

    public enum DrawingMethodEnum
    {
        dmNone = 0,
        dmQuantity = 1,
        dmTotal = 2,
        dmAll = 3,
    }

    public enum DueDateTypesEnum
    {
        ddtByDates,
        ddtAfterTimePeriod,
    }

    public enum DunningLetterTypeEnum
    {
        dltDunningLetter1,
        dltDunningLetter2,
        dltDunningLetter3,
        dltDunningLetter4,
        dltDunningLetter5,
        dltDunningLetter6,
        dltDunningLetter7,
        dltDunningLetter8,
        dltDunningLetter9,
        dltDunningLetter10,
        dltDunningALL,
    }

    public enum DunningTermsServiceDataInterfaces
    {
        dtsDunningTerm,
        dtsDunningTermLines,
        dtsDunningTermLine,
        dtsDunningTermsParams,
        dtsDunningTermParams,
    }
}
