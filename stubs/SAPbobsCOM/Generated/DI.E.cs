// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface EcmAction
    {
        int ActionID { get; }
        string Protocol { get; set; }
        EcmActionTypeEnum Type { get; set; }
        string Description { get; set; }
        EcmActionStatusEnum Status { get; set; }
        string Message { get; set; }
        int Environment { get; set; }
        int BusinessPlace { get; set; }
        int Submits { get; set; }
        string ObjectID { get; set; }
        string ReportID { get; set; }
        string SourceType { get; set; }
        int SourceObject { get; set; }
        string AssignedID { get; set; }
        string DocumentBatch { get; set; }
        int DocumentBatchLine { get; set; }
        EcmActionPeriodTypeEnum PeriodType { get; set; }
        int PeriodNumber { get; set; }
        int PeriodYear { get; set; }
        DateTime PeriodDateFrom { get; set; }
        DateTime PeriodDateTo { get; set; }
        BoYesNoEnum IsRemoved { get; }
        BoYesNoEnum IsCanceled { get; }
        Fields UserFields { get; }
        EcmActionGenerationTypeEnum GenerationType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EcmActionDocParams
    {
        string Protocol { get; set; }
        string SourceType { get; set; }
        int SourceObject { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EcmActionLog
    {
        int ActionID { get; set; }
        int LogID { get; }
        EcmActionLogTypeEnum Type { get; set; }
        string Message { get; set; }
        string Data { get; set; }
        DateTime LogDate { get; set; }
        int LogTime { get; set; }
        int ExportFormat { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EcmActionLogCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EcmActionLog Item(object vtIndex);
        EcmActionLog Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EcmActionLogParams
    {
        int ActionID { get; set; }
        int LogID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EcmActionParams
    {
        int ActionID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ECMActionStatusData
    {
        int AbsEntry { get; }
        EcmActionStatusEnum ActStatus { get; set; }
        string ReportID { get; set; }
        DateTime ReceivDate { get; set; }
        string ActMessage { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ECMCodeParams
    {
        int AbsEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ECMCodeParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ECMCodeParams Item(object vtIndex);
        ECMCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ElectronicCommunicationActionService
    {
        /// <summary>
        /// GetDataInterface and its two XML variants return dynamic in this stub. Members of the
        /// result bind at run time, so calling code compiles without a cast. The DI API's interop
        /// interface returns object for these calls, so the result must be cast to the data
        /// interface, such as EmailGroup or EcmActionParams, before its members can be used.
        /// </summary>
        dynamic GetDataInterface(ElectronicCommunicationActionServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void ConfirmSuccessOfCommunication(ECMCodeParams pIECMCodeParams);
        void ReportErrorAndContinue(ECMCodeParams pIECMCodeParams);
        void ReportErrorAndStop(ECMCodeParams pIECMCodeParams);
        ECMActionStatusData GetAction(ECMCodeParams pIECMCodeParams);
        void UpdateAction(ECMActionStatusData pActionStatusData);
    }

    public partial interface ElectronicCommunicationActionsService
    {
        dynamic GetDataInterface(ElectronicCommunicationActionsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EcmAction GetEcmAction(EcmActionParams pIEcmActionParams);
        EcmAction AddEcmAction(EcmAction pIEcmAction);
        void UpdateEcmAction(EcmAction pIEcmAction);
        void DeleteEcmAction(EcmAction pIEcmAction);
        EcmAction GetEcmActionByDoc(EcmActionDocParams pIEcmActionDocParams);
        EcmActionLogCollection GetEcmActionLogList(EcmAction pIEcmAction);
        EcmActionLog GetEcmActionLog(EcmActionLogParams pIEcmActionLogParams);
        EcmActionLog AddEcmActionLog(EcmActionLog pIEcmActionLog);
    }

    public partial interface ElectronicFileFormat
    {
        int FormatID { get; }
        string Name { get; }
        string Description { get; }
        string Version { get; }
        string SchemaVersion { get; }
        string OutputFilePath { get; }
        string MenuName { get; }
        string MenuPath { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ElectronicFileFormatParams
    {
        int FormatID { get; set; }
        string Name { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ElectronicFileFormatsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ElectronicFileFormatParams Item(object vtIndex);
        ElectronicFileFormatParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ElectronicFileFormatsService
    {
        dynamic GetDataInterface(ElectronicFileFormatsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ElectronicFileFormat GetElectronicFileFormat(ElectronicFileFormatParams pIElectronicFileFormatParams);
        ElectronicFileFormatParams AddElectronicFileFormat(ImportFileParam pIImportFileParam);
        void DeleteElectronicFileFormat(ElectronicFileFormatParams pIElectronicFileFormatParams);
        ElectronicFileFormatsParams GetElectronicFileFormatList();
    }

    public partial interface ElectronicProtocol
    {
        ElectronicDocProtocolCodeEnum ProtocolCode { get; set; }
        ElectronicDocGenTypeEnum GenerationType { get; set; }
        int MappingID { get; set; }
        BoYesNoEnum TestingMode { get; }
        RelatedDocumentCollection RelatedDocuments { get; }
        string Confirmation { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ElectronicProtocolCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ElectronicProtocol Item(object vtIndex);
        ElectronicProtocol Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ElectronicProtocols
    {
        int Count { get; }
        ElectronicDocProtocolCodeEnum ProtocolCode { get; set; }
        ElectronicDocGenTypeEnum GenerationType { get; set; }
        int MappingID { get; set; }
        BoYesNoEnum TestingMode { get; }
        RelatedDocuments RelatedDocuments { get; }
        string Confirmation { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface ElectronicSeries
    {
        int ElectronicSeries { get; }
        int Series { get; set; }
        string Name { get; set; }
        string InitialNumber { get; set; }
        string NextNumber { get; }
        string LastNumber { get; set; }
        string Prefix { get; set; }
        int ApprovalYear { get; set; }
        int ApprovalNumber { get; set; }
        string Remarks { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ElectronicSeriesCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ElectronicSeries Item(object vtIndex);
        ElectronicSeries Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ElectronicSeriesParams
    {
        int ElectronicSeries { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmailGroup
    {
        string EmailGroupCode { get; set; }
        string EmailGroupName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmailGroupParams
    {
        string EmailGroupCode { get; set; }
        string EmailGroupName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmailGroupParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmailGroupParams Item(Object vtIndex);
        EmailGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmailGroupsService
    {
        dynamic GetDataInterface(EmailGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EmailGroup Get(EmailGroupParams pIEmailGroupParams);
        EmailGroupParams Add(EmailGroup pIEmailGroup);
        void Update(EmailGroup pIEmailGroup);
        void Delete(EmailGroupParams pIEmailGroupParams);
        EmailGroupParamsCollection GetList();
    }

    public partial interface EmployeeAbsenceInfo
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        string Reason { get; set; }
        string ApprovedBy { get; set; }
        int EmployeeID { get; set; }
        int ConfirmerNumber { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface EmployeeBranchAssignment
    {
        int Count { get; }
        int EmployeeID { get; }
        int BPLID { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface EmployeeEducationInfo
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime FromDate { get; set; }
        DateTime ToDate { get; set; }
        int EducationType { get; set; }
        string Institute { get; set; }
        string Major { get; set; }
        string Diploma { get; set; }
        int EmployeeNo { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface EmployeeFullNamesParams
    {
        int EmployeeID { get; set; }
        string EmployeeFullName { get; set; }
    }

    public partial interface EmployeeFullNamesParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeFullNamesParams Item(Object vtIndex);
        EmployeeFullNamesParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeeIDType
    {
        string IDType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeIDTypeParams
    {
        string IDType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeIDTypeParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeIDTypeParams Item(Object vtIndex);
        EmployeeIDTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeeIDTypeService
    {
        dynamic GetDataInterface(EmployeeIDTypeServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeIDTypeParams Add(EmployeeIDType pIEmployeeIDType);
        void Update(EmployeeIDType pIEmployeeIDType);
        void Delete(EmployeeIDTypeParams pIEmployeeIDTypeParams);
        EmployeeIDType Get(EmployeeIDTypeParams pIEmployeeIDTypeParams);
        EmployeeIDTypeParamsCollection GetList();
    }

    public partial interface EmployeePosition
    {
        int PositionID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeePositionParams
    {
        int PositionID { get; set; }
        string Name { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeePositionParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeePositionParams Item(Object vtIndex);
        EmployeePositionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeePositionService
    {
        dynamic GetDataInterface(EmployeePositionServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeePosition Get(EmployeePositionParams pIEmployeePositionParams);
        EmployeePositionParams Add(EmployeePosition pIEmployeePosition);
        void Update(EmployeePosition pIEmployeePosition);
        void Delete(EmployeePositionParams pIEmployeePositionParams);
        EmployeePositionParamsCollection GetList();
    }

    public partial interface EmployeePrevEmpoymentInfo
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime FromDtae { get; set; }
        DateTime ToDate { get; set; }
        string Employer { get; set; }
        string Position { get; set; }
        string Remarks { get; set; }
        int EmployeeNo { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface EmployeeReviewsInfo
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        DateTime Date { get; set; }
        string ReviewDescription { get; set; }
        int Manager { get; set; }
        string Grade { get; set; }
        string Remarks { get; set; }
        int EmployeeNo { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface EmployeeRoleSetup
    {
        int TypeID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeRoleSetupParams
    {
        int TypeID { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeRoleSetupParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeRoleSetupParams Item(Object vtIndex);
        EmployeeRoleSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeeRolesInfo
    {
        int RoleID { get; set; }
        int EmployeeID { get; set; }
        int LineNum { get; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface EmployeeRolesSetupService
    {
        dynamic GetDataInterface(EmployeeRolesSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeRoleSetupParams AddEmployeeRoleSetup(EmployeeRoleSetup pIEmployeeRoleSetup);
        void UpdateEmployeeRoleSetup(EmployeeRoleSetup pIEmployeeRoleSetup);
        void DeleteEmployeeRoleSetup(EmployeeRoleSetupParams pIEmployeeRoleSetupParams);
        EmployeeRoleSetup GetEmployeeRoleSetup(EmployeeRoleSetupParams pIEmployeeRoleSetupParams);
        EmployeeRoleSetupParamsCollection GetEmployeeRoleSetupList();
    }

    public partial interface EmployeeSavingsPaymentInfo
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int EmployeeID { get; set; }
        string ContractName { get; set; }
        string PaymentNotes { get; set; }
        string AN { get; set; }
        string ANcurrency { get; set; }
        string AG { get; set; }
        string AGcurrency { get; set; }
        string BankName { get; set; }
        string BankCode { get; set; }
        string BankAccount { get; set; }
        ContractSequenceEnum Sequence { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface EmployeesInfo
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int EmployeeID { get; }
        string LastName { get; set; }
        string FirstName { get; set; }
        string MiddleName { get; set; }
        BoGenderTypes Gender { get; set; }
        string JobTitle { get; set; }
        int EmployeeType { get; set; }
        int Department { get; set; }
        int Branch { get; set; }
        string WorkStreet { get; set; }
        string WorkBlock { get; set; }
        string WorkZipCode { get; set; }
        string WorkCity { get; set; }
        string WorkCounty { get; set; }
        string WorkCountryCode { get; set; }
        string WorkStateCode { get; set; }
        int Manager { get; set; }
        int ApplicationUserID { get; set; }
        int SalesPersonCode { get; set; }
        string OfficePhone { get; set; }
        string OfficeExtension { get; set; }
        string MobilePhone { get; set; }
        string Pager { get; set; }
        string HomePhone { get; set; }
        string Fax { get; set; }
        string eMail { get; set; }
        DateTime StartDate { get; set; }
        int StatusCode { get; set; }
        double Salary { get; set; }
        BoSalaryCostUnits SalaryUnit { get; set; }
        double EmployeeCosts { get; set; }
        BoSalaryCostUnits EmployeeCostUnit { get; set; }
        DateTime TerminationDate { get; set; }
        int TreminationReason { get; set; }
        string BankCode { get; set; }
        string BankBranch { get; set; }
        string BankBranchNum { get; set; }
        string BankAccount { get; set; }
        string HomeStreet { get; set; }
        string HomeBlock { get; set; }
        string HomeZipCode { get; set; }
        string HomeCity { get; set; }
        string HomeCounty { get; set; }
        string HomeCountry { get; set; }
        string HomeState { get; set; }
        DateTime DateOfBirth { get; set; }
        string CountryOfBirth { get; set; }
        BoMeritalStatuses MartialStatus { get; set; }
        int NumOfChildren { get; set; }
        string IdNumber { get; set; }
        string CitizenshipCountryCode { get; set; }
        string PassportNumber { get; set; }
        DateTime PassportExpirationDate { get; set; }
        string Picture { get; set; }
        string Remarks { get; set; }
        Attachments Attachments { get; }
        string SalaryCurrency { get; set; }
        string EmployeeCostsCurrency { get; set; }
        EmployeeReviewsInfo ReviewsInfo { get; }
        EmployeeAbsenceInfo AbsenceInfo { get; }
        EmployeePrevEmpoymentInfo PreviousEmpoymentInfo { get; }
        EmployeeEducationInfo EducationInfo { get; }
        EmployeeRolesInfo EmployeeRolesInfo { get; }
        string WorkBuildingFloorRoom { get; set; }
        string HomeBuildingFloorRoom { get; set; }
        int AttachmentEntry { get; set; }
        int Position { get; set; }
        string CostCenterCode { get; set; }
        string CompanyNumber { get; set; }
        int VacationPreviousYear { get; set; }
        int VacationCurrentYear { get; set; }
        string MunicipalityKey { get; set; }
        string TaxClass { get; set; }
        string IncomeTaxLiability { get; set; }
        string Religion { get; set; }
        string PartnerReligion { get; set; }
        double ExemptionAmount { get; set; }
        EmployeeExemptionUnitEnum ExemptionUnit { get; set; }
        string ExemptionCurrency { get; set; }
        double AdditionalAmount { get; set; }
        EmployeeExemptionUnitEnum AdditionalUnit { get; set; }
        string AdditionalCurrency { get; set; }
        string TaxOfficeName { get; set; }
        string TaxOfficeNumber { get; set; }
        string HealthInsuranceName { get; set; }
        string HealthInsuranceCode { get; set; }
        string HealthInsuranceType { get; set; }
        string SocialInsuranceNumber { get; set; }
        string ProfessionStatus { get; set; }
        string EducationStatus { get; set; }
        string PersonGroup { get; set; }
        string JobTitleCode { get; set; }
        string BankCodeForDATEV { get; set; }
        BoYesNoEnum DeviatingBankAccountOwner { get; set; }
        string SpouseFirstName { get; set; }
        string SpouseSurname { get; set; }
        string ExternalEmployeeNumber { get; set; }
        string BirthPlace { get; set; }
        EmployeePaymentMethodEnum PaymentMethod { get; set; }
        EmployeeSavingsPaymentInfo SavingsPaymentInfo { get; }
        int STDCode { get; set; }
        string CPF { get; set; }
        string CRCNumber { get; set; }
        BoYesNoEnum AccountantResponsible { get; set; }
        BoYesNoEnum LegalRepresentative { get; set; }
        BoYesNoEnum DIRFResponsible { get; set; }
        string CRCState { get; set; }
        BoYesNoEnum Active { get; set; }
        string IDType { get; set; }
        int BPLID { get; set; }
        DateTime PassportIssueDate { get; set; }
        string PassportIssuer { get; set; }
        SPEDContabilQualificationCodeEnum QualificationCode { get; set; }
        BoYesNoEnum PRWebAccess { get; set; }
        BoYesNoEnum PreviousPRWebAccess { get; }
        EmployeeBranchAssignment EmployeeBranchAssignment { get; }
        string WorkStreetNumber { get; set; }
        string HomeStreetNumber { get; set; }
        string LinkedVendor { get; set; }
        DateTime CreateDate { get; }
        DateTime CreateTime { get; }
        DateTime UpdateDate { get; }
        DateTime UpdateTime { get; }
        void SaveToFile(string FileName);
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int EmployeeID);
        int Close();
        string GetAsXML();
    }

    public partial interface EmployeeStatus
    {
        int StatusId { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeStatusParams
    {
        int StatusId { get; set; }
        string Name { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeStatusParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeStatusParams Item(Object vtIndex);
        EmployeeStatusParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeeStatusService
    {
        dynamic GetDataInterface(EmployeeStatusServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeStatus Get(EmployeeStatusParams pIEmployeeStatusParams);
        EmployeeStatusParams Add(EmployeeStatus pIEmployeeStatus);
        void Update(EmployeeStatus pIEmployeeStatus);
        void Delete(EmployeeStatusParams pIEmployeeStatusParams);
        EmployeeStatusParamsCollection GetList();
    }

    public partial interface EmployeeTransfer
    {
        int TransferID { get; set; }
        DateTime TransStartDate { get; set; }
        DateTime TransStartTime { get; set; }
        DateTime TransEndDate { get; set; }
        DateTime TransEndTime { get; set; }
        EmployeeTransferStatusEnum Status { get; set; }
        string Comment { get; set; }
        EmployeeTransferDetails EmployeeTransferDetails { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeTransferDetail
    {
        int TransferID { get; }
        int EmployeeID { get; set; }
        DateTime TransferedDate { get; set; }
        DateTime TransferedTime { get; set; }
        EmployeeTransferProcessingStatusEnum Status { get; set; }
        string Comment { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeTransferDetails
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeTransferDetail Item(Object vtIndex);
        EmployeeTransferDetail Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeeTransferParams
    {
        int TransferID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EmployeeTransfersParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EmployeeTransferParams Item(Object vtIndex);
        EmployeeTransferParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EmployeeTransfersService
    {
        dynamic GetDataInterface(EmployeeTransfersServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EmployeeTransfer GetEmployeeTransfer(EmployeeTransferParams pIEmployeeTransferParams);
        EmployeeTransferParams AddEmployeeTransfer(EmployeeTransfer pIEmployeeTransfer);
        void UpdateEmployeeTransfer(EmployeeTransfer pIEmployeeTransfer);
        void DeleteEmployeeTransfer(EmployeeTransferParams pIEmployeeTransferParams);
        EmployeeTransfersParams GetEmployeeTransferList();
    }

    public partial interface EnhancedDiscountGroup
    {
        int AbsEntry { get; }
        DiscountGroupTypeEnum Type { get; set; }
        string ObjectCode { get; set; }
        DiscountGroupRelationsEnum DiscountRelations { get; set; }
        BoYesNoEnum Active { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        DiscountGroupLineCollection DiscountGroupLineCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EnhancedDiscountGroupCollectionParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EnhancedDiscountGroupParams Item(Object vtIndex);
        EnhancedDiscountGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EnhancedDiscountGroupParams
    {
        int AbsEntry { get; set; }
        DiscountGroupTypeEnum Type { get; }
        string ObjectCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EnhancedDiscountGroupsService
    {
        dynamic GetDataInterface(EnhancedDiscountGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EnhancedDiscountGroup Get(EnhancedDiscountGroupParams pIEnhancedDiscountGroupParams);
        EnhancedDiscountGroupParams Add(EnhancedDiscountGroup pIEnhancedDiscountGroup);
        void Update(EnhancedDiscountGroup pIEnhancedDiscountGroup);
        void Delete(EnhancedDiscountGroupParams pIEnhancedDiscountGroupParams);
        EnhancedDiscountGroupCollectionParams GetList();
    }

    public partial interface EWBTransporter
    {
        int AbsEntry { get; }
        string TransporterCode { get; set; }
        string TransporterName { get; set; }
        string TransporterID { get; set; }
        EWBTransporter_Lines EWBTransporter_Lines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EWBTransporter_Line
    {
        int AbsEntry { get; }
        int LineNumber { get; }
        int Mode { get; set; }
        string VehicleType { get; set; }
        string VehicleNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EWBTransporter_Lines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EWBTransporter_Line Item(object vtIndex);
        EWBTransporter_Line Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface EWBTransporterParams
    {
        int AbsEntry { get; set; }
        string TransporterCode { get; }
        string TransporterName { get; }
        string TransporterID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface EWBTransporterParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        EWBTransporterParams Item(object vtIndex);
        EWBTransporterParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface EWBTransporterService
    {
        dynamic GetDataInterface(EWBTransporterServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        EWBTransporter GetTransporter(EWBTransporterParams pIEWBTransporterParams);
        EWBTransporterParams AddTransporter(EWBTransporter pIEWBTransporter);
        void UpdateTransporter(EWBTransporter pIEWBTransporter);
        void DeleteTransporter(EWBTransporterParams pIEWBTransporterParams);
        EWBTransporterParamsCollection GetEWBTransporterList();
    }

    public partial interface ExpenseTypeData
    {
        string ExpenseType { get; set; }
        string ExpenseName { get; set; }
        string ExpenseAccount { get; set; }
        BoYesNoEnum PaidByCompany { get; set; }
        string VatGroup { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExpenseTypeParams
    {
        string ExpenseType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExpenseTypeService
    {
        dynamic GetDataInterface(ExpenseTypeServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ExpenseTypeData Get(ExpenseTypeParams pIExpenseTypeParams);
        ExpenseTypeParams Add(ExpenseTypeData pIExpenseTypeData);
        void Update(ExpenseTypeData pIExpenseTypeData);
    }

    public partial interface ExportProcesses
    {
        int ExportationDocumentTypeCode { get; set; }
        int ExportationDeclarationNumber { get; set; }
        DateTime ExportationDeclarationDate { get; set; }
        int ExportationNatureCode { get; set; }
        int ExportationRegistryNumber { get; set; }
        DateTime ExportationRegistryDate { get; set; }
        string LadingBillNumber { get; set; }
        DateTime LadingBillDate { get; set; }
        DateTime MerchandiseLeftCustomsDate { get; set; }
        int LadingBillTypeCode { get; set; }
    }

    public partial interface ExtendedAdminInfo
    {
        string AddressType { get; set; }
        string StreetNo { get; set; }
        int STDCode { get; set; }
        int STDCodeForeign { get; set; }
        int NatureOfCompanyCode { get; set; }
        int EconomicActivityTypeCode { get; set; }
        string CreditContributionOriginCode { get; set; }
        string IPIPeriodCode { get; set; }
        int CooperativeAssociationTypeCode { get; set; }
        int ProfitTaxationCode { get; set; }
        int CompanyQualificationCode { get; set; }
        int DeclarerTypeCode { get; set; }
        BoYesNoEnum IPITaxContributor { get; set; }
        string CommercialRegister { get; set; }
        System.DateTime DateOfIncorporation { get; set; }
        string SPEDProfile { get; set; }
        int EnvironmentType { get; set; }
        BoYesNoEnum Opting4ICMS { get; set; }
        string OKDPNumber { get; set; }
        string GlobalLocationNumber { get; set; }
        BoYesNoEnum EnableIntrastat { get; set; }
        string AuthorityUser { get; set; }
        string AuthorityPassword { get; set; }
        string URLforGoodsTransportService { get; set; }
        string URLforInvoiceTypeService { get; set; }
        BoYesNoEnum ElectronicApprovalForGoodsTransEnabled { get; set; }
        BoYesNoEnum ElectronicApprovalForInvoiceEnabled { get; set; }
        BoYesNoEnum AllowInactiveItemsInInventoryOpeningBalance { get; set; }
        BoYesNoEnum AllowInactiveItemsInInventoryCountingAndPosting { get; set; }
        BoYesNoEnum AutoAssignNewBranchToBP { get; set; }
    }

    public partial interface ExtendedTranslation
    {
        int DocEntry { get; }
        TranslationCategoryEnum Category { get; set; }
        string ID { get; set; }
        string SecondaryID { get; set; }
        int SourceLanguage { get; set; }
        System.DateTime UpdateDate { get; }
        System.DateTime CreateDate { get; }
        ExtendedTranslation_ItemLines ExtendedTranslation_ItemLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExtendedTranslation_ItemLine
    {
        int DocEntry { get; }
        int LineNumber { get; }
        string ItemCode { get; set; }
        string ItemType { get; set; }
        string SlimType { get; set; }
        int MaxLength { get; set; }
        string SourceText { get; set; }
        string Memo { get; set; }
        ExtendedTranslation_ResultLines ExtendedTranslation_ResultLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExtendedTranslation_ItemLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ExtendedTranslation_ItemLine Item(object vtIndex);
        ExtendedTranslation_ItemLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ExtendedTranslation_ResultLine
    {
        int DocEntry { get; }
        int LineNumber { get; }
        int SubLineNumber { get; }
        int LanguageCode { get; set; }
        string TranslatedText { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExtendedTranslation_ResultLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ExtendedTranslation_ResultLine Item(object vtIndex);
        ExtendedTranslation_ResultLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ExtendedTranslationParams
    {
        int DocEntry { get; set; }
        TranslationCategoryEnum Category { get; set; }
        string ID { get; set; }
        string SecondaryID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExtendedTranslationsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ExtendedTranslationParams Item(object vtIndex);
        ExtendedTranslationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ExtendedTranslationsService
    {
        dynamic GetDataInterface(ExtendedTranslationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ExtendedTranslationParams AddExtendedTranslation(ExtendedTranslation pIExtendedTranslation);
        void UpdateExtendedTranslation(ExtendedTranslation pIExtendedTranslation);
        void DeleteExtendedTranslation(ExtendedTranslationParams pIExtendedTranslationParams);
        ExtendedTranslation GetExtendedTranslation(ExtendedTranslationParams pIExtendedTranslationParams);
        ExtendedTranslationsParams GetExtendedTranslationList();
    }

    public partial interface ExternalCall
    {
        int ID { get; }
        int Category { get; set; }
        ExternalCallStatusEnum Status { get; set; }
        System.DateTime CreationDate { get; }
        int CreationTime { get; }
        System.DateTime LastUpdateDate { get; set; }
        int LastUpdateTime { get; set; }
        string LastUpdateUserCode { get; set; }
        CallArguments CallArguments { get; }
        CallMessages CallMessages { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExternalCallParams
    {
        int ID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExternalCallsService
    {
        dynamic GetDataInterface(ExternalCallsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ExternalCallParams SendCall(ExternalCall pIExternalCall);
        void UpdateCall(ExternalCall pIExternalCall);
        ExternalCall GetCall(ExternalCallParams pIExternalCallParams);
    }

    public partial interface ExternalReconciliation
    {
        string AccountCode { get; }
        int ReconciliationNo { get; }
        double amount { get; }
        string CurrencyType { get; }
        string ReconciliationType { get; }
        System.DateTime ReconciliationDate { get; }
        System.DateTime CreationDate { get; }
        ReconciliationJournalEntryLines ReconciliationJournalEntryLines { get; }
        ReconciliationBankStatementLines ReconciliationBankStatementLines { get; }
        ReconciliationAccountTypeEnum ReconciliationAccountType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExternalReconciliationFilterParams
    {
        string AccountCodeFrom { get; set; }
        string AccountCodeTo { get; set; }
        System.DateTime ReconciliationDateFrom { get; set; }
        System.DateTime ReconciliationDateTo { get; set; }
        int ReconciliationNoFrom { get; set; }
        int ReconciliationNoTo { get; set; }
        ReconciliationAccountTypeEnum ReconciliationAccountType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExternalReconciliationParams
    {
        string AccountCode { get; set; }
        int ReconciliationNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ExternalReconciliationsParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ExternalReconciliationParams Item(object vtIndex);
        ExternalReconciliationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ExternalReconciliationsService
    {
        dynamic GetDataInterface(ExternalReconciliationsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void Reconcile(ExternalReconciliation pIExternalReconciliation);
        ExternalReconciliation GetReconciliation(ExternalReconciliationParams pIExternalReconciliationParams);
        void CancelReconciliation(ExternalReconciliationParams pIExternalReconciliationParams);
        ExternalReconciliationsParamsCollection GetReconciliationList(ExternalReconciliationFilterParams pIExternalReconciliationFilterParams);
    }

    public enum ECDPostingTypeEnum
    {
        ecdNormal,
        ecdStatement,
    }

    public enum EcmActionGenerationTypeEnum
    {
        lgtNotRelevant = 1,
        lgtGenerateLater = 2,
        lgtGenerate = 3,
    }

    public enum EcmActionLogTypeEnum
    {
        altSend = 1,
        altReceive = 2,
        altImport = 3,
        altNote = 4,
        altWarning = 5,
        altError = 6,
    }

    public enum EcmActionPeriodTypeEnum
    {
        aptIgnore = 0,
        aptYear = 1,
        aptQuarter = 2,
        aptMonth = 3,
        aptDateRange = 4,
    }

    public enum EcmActionStatusEnum
    {
        lasNew = 1,
        lasPending = 2,
        lasError = 3,
        lasOK = 4,
        lasSent = 5,
        lasDocError = 6,
        lasWaiting = 7,
        lasAuthorized = 8,
        lasInProcess = 9,
        lasRejected = 10,
        lasDenied = 11,
        lasCanceled = 12,
        lasAborted = 13,
        lasQueued = 14,
        lasImported = 15,
    }

    public enum EcmActionTypeEnum
    {
        latSetup = 1,
        latReport = 2,
        latDocumentAR = 3,
        latDocumentAP = 4,
        latDraft = 5,
        latOther = 6,
        latSkip = 7,
        latContingency = 8,
        latBpCheck = 9,
        latPaymentIncoming = 10,
        latPaymentOutgoing = 11,
        latReconciliation = 12,
    }

    public enum EDocGenerationTypeEnum
    {
        edocGenerate,
        edocGenerateLater,
        edocNotRelevant,
    }

    public enum EDocStatusEnum
    {
        edoc_New,
        edoc_Pending,
        edoc_Sent,
        edoc_Error,
        edoc_Ok,
    }

    public enum EDocTypeEnum
    {
        edocFE,
        edocFCE,
    }

    public enum EffectivePriceEnum
    {
        epDefaultPriority = 0,
        epLowestPrice = 1,
        epHighestPrice = 2,
    }

    public enum ElecCommStatusEnum
    {
        ecsApproved = 0,
        ecsPendingApproval = 1,
        ecsRejected = 2,
    }

    public enum ElectronicCommunicationActionServiceDataInterfaces
    {
        ecasECMCodeParamsCollection,
        ecasECMCodeParams,
        ecasECMActionStatusData,
    }

    public enum ElectronicCommunicationActionsServiceDataInterfaces
    {
        ecasEcmAction,
        ecasEcmActionParams,
        ecasEcmActionDocParams,
        ecasEcmActionLog,
        ecasEcmActionLogCollection,
        ecasEcmActionLogParams,
    }

    public enum ElectronicDocGenTypeEnum
    {
        edgt_NotRelevant,
        edgt_Generate,
        edgt_GenerateLater,
    }

    public enum ElectronicDocProtocolCodeEnum
    {
        edpc_Invalid,
        edpc_GEN,
        edpc_EET,
        edpc_CFDI,
        edpc_FPA,
        edpc_MTD,
        edpc_EWB,
    }

    public enum ElectronicFileFormatsServiceDataInterfaces
    {
        effsImportFileParam,
        effsElectronicFileFormat,
        effsElectronicFileFormatsParams,
        effsElectronicFileFormatParams,
    }

    public enum EmailGroupsServiceDataInterfaces
    {
        egsEmailGroup = 0,
        egsEmailGroupParamsCollection = 1,
        egsEmailGroupParams = 2,
    }

    public enum EmployeeExemptionUnitEnum
    {
        eeu_None = 0,
        eeu_Yearly = 1,
        eeu_Monthly = 2,
        eeu_Weekly = 3,
        eeu_Daily = 4,
    }

    public enum EmployeeIDTypeServiceDataInterfaces
    {
        eidtsEmployeeIDType = 0,
        eidtsEmployeeIDTypeParamsCollection = 1,
        eidtsEmployeeIDTypeParams = 2,
    }

    public enum EmployeePaymentMethodEnum
    {
        epm_None = 0,
        epm_BankTransfer = 1,
    }

    public enum EmployeePositionServiceDataInterfaces
    {
        epsEmployeePosition = 0,
        epsEmployeePositionParamsCollection = 1,
        epsEmployeePositionParams = 2,
    }

    public enum EmployeeRolesSetupServiceDataInterfaces
    {
        erssEmployeeRoleSetup = 0,
        erssEmployeeRoleSetupParamsCollection = 1,
        erssEmployeeRoleSetupParams = 2,
    }

    public enum EmployeeStatusServiceDataInterfaces
    {
        essEmployeeStatus = 0,
        essEmployeeStatusParamsCollection = 1,
        essEmployeeStatusParams = 2,
    }

    public enum EmployeeTransferProcessingStatusEnum
    {
        etps_New = 0,
        etps_Sent = 1,
        etps_Accepted = 2,
        etps_Error = 3,
    }

    public enum EmployeeTransfersServiceDataInterfaces
    {
        etsEmployeeTransfer = 0,
        etsEmployeeTransferDetails = 1,
        etsEmployeeTransferDetail = 2,
        etsEmployeeTransfersParams = 3,
        etsEmployeeTransferParams = 4,
    }

    public enum EmployeeTransferStatusEnum
    {
        ets_New = 0,
        ets_Processing = 1,
        ets_Sent = 2,
        ets_Received = 3,
        ets_Accepted = 4,
        ets_Error = 5,
    }

    public enum EndTypeEnum
    {
        etNoEndDate = 0,
        etByCounter = 1,
        etByDate = 2,
    }

    public enum EnhancedDiscountGroupsServiceDataInterfaces
    {
        edgsEnhancedDiscountGroup = 0,
        edgsEnhancedDiscountGroupCollectionParams = 1,
        edgsEnhancedDiscountGroupParams = 2,
    }

    public enum EWBSupplyTypeEnum
    {
        ewb_st_Inward,
        ewb_st_Outward,
    }

    public enum EWBTransactionTypeEnum
    {
        ewb_tt_Regular,
        ewb_tt_BillToShipTo,
        ewb_tt_BillFromDispathFrom,
        ewb_tt_CombinationBillAndShip,
    }

    public enum EWBTransporterServiceDataInterfaces
    {
        ewbtsEWBTransporter,
        ewbtsEWBTransporterParamsCollection,
        ewbtsEWBTransporterParams,
    }

    public enum ExchangeRateSelectEnum
    {
        ierFromInovice = 0,
        ierCurrentRate =1,
    }

    public enum ExemptionMaxAmountValidationTypeEnum
    {
        emaIndividual = 0,
        emaAccumulated = 1,
    }

    public enum ExpenseTypeServiceDataInterfaces
    {
        etsExpenseTypeData = 0,
        etsExpenseTypeParams = 1,
    }

    public enum ExtendedTranslationsServiceDataInterfaces
    {
        etsExtendedTranslation,
        etsExtendedTranslationsParams,
        etsExtendedTranslationParams,
    }

    public enum ExternalCallsServiceDataInterfaces
    {
        ecsExternalCall,
        ecsExternalCallParams,
    }

    public enum ExternalCallStatusEnum
    {
        ecsNew = 0,
        ecsInProcess = 1,
        ecsCompleted = 2,
        ecsConfirmed = 3,
        ecsFailed = 4,
    }

    public enum ExternalReconciliationsServiceDataInterfaces
    {
        ersExternalReconciliation,
        ersExternalReconciliationsParamsCollection,
        ersExternalReconciliationParams,
        ersExternalReconciliationFilterParams,
    }
}
