/*
 * Declares the full employee record: personal data, work and home addresses, banking, payroll and
 * tax data. It also exposes get-only child row sets for reviews, absences, previous employment,
 * education, roles, savings contracts and branch assignments. Unlike the service-based types here,
 * it carries its own Add, Update, Remove and GetByKey methods and a DataBrowser. EmployeeID is
 * get-only, so an existing record is selected by passing its ID to GetByKey, not by assigning it.
 */
using System;

namespace CylaLia.BaseLayer.DI {

    [SAP("IEmployeesInfo", "N/A", "BO_EmployeesInfo")]
    public interface EmployeesInfo : IDisposable, IBaseSap 
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        /// <summary>
        /// Get-only, so GetByKey(int) is the member through which a caller supplies an employee ID.
        /// </summary>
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
        /// <summary>
        /// Salary is a double paired with SalaryUnit and SalaryCurrency. The same amount, unit and
        /// currency triple recurs for EmployeeCosts, ExemptionAmount and AdditionalAmount.
        /// </summary>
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
        /// <summary>
        /// The child row sets are get-only properties: callers change rows through the returned
        /// object, because the property itself cannot be reassigned.
        /// </summary>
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
        /// <summary>
        /// ExemptionUnit and AdditionalUnit share EmployeeExemptionUnitEnum, so an unset unit reads
        /// as eeu_None.
        /// </summary>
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
        /// <summary>
        /// Get-only, unlike the settable PRWebAccess above it, so callers can read this flag but
        /// not set it.
        /// </summary>
        BoYesNoEnum PreviousPRWebAccess { get; }
        EmployeeBranchAssignment EmployeeBranchAssignment { get; }
        string WorkStreetNumber { get; set; }
        string HomeStreetNumber { get; set; }
        string LinkedVendor { get; set; }
        /// <summary>
        /// The creation and update stamps are get-only and split into date and time DateTime
        /// values, like the transfer start and end.
        /// </summary>
        DateTime CreateDate { get; }
        DateTime CreateTime { get; }
        DateTime UpdateDate { get; }
        DateTime UpdateTime { get; }
        /// <summary>
        /// SaveToFile takes its path by value while SaveXML takes it by ref, so SaveXML needs an
        /// assignable string variable rather than a literal.
        /// </summary>
        void SaveToFile(string FileName);
        /// <summary>
        /// Add, Update, Remove and Close return int and GetByKey returns bool, so each outcome
        /// comes back as a return value the caller has to check.
        /// </summary>
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int EmployeeID);
        int Close();
        /// <summary>
        /// Returns the record as an XML string. There is no FromXML method here, so that XML cannot
        /// be loaded back through this interface.
        /// </summary>
        string GetAsXML();
    }
}
