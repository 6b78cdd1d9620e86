/*
 * Declares the business-data contracts: full records, key-carrying Params types, collections of
 * either, and services that join them. A service hands out data objects through GetDataInterface,
 * whose per-service enum picks the type and whose object result the caller must cast. Where a
 * service has an Add, it returns the same Params type its Get and Delete accept, so one result
 * serves both. Record-style interfaces such as AccountSegmentations load with GetByKey and persist
 * with int-returning Add, Update and, on some, Remove. Every interface extends IDisposable and
 * IBaseSap, so each instance is disposable and carries a settable Token.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Add takes no argument and returns an AccountCategoryParams, so entries come from the
    /// collection rather than being passed in. Because GetEnumerator is public, foreach works on it
    /// directly, but the enumerator's Current is object, so a typed loop variable casts each
    /// element.
    /// </summary>
    [SAP]

    public interface AccountCategoriesParams : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        AccountCategoryParams Item(object vtIndex);

        AccountCategoryParams Add();

        /// <summary>
        /// Unlike single items, the collections declare no FromXMLFile or FromXMLString, so through
        /// this interface they can be written as XML but not loaded from it.
        /// </summary>
        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Full category record: CategoryCode has no setter, so the key cannot be chosen or changed
    /// here, and only CategoryName and CategorySource are writable.
    /// </summary>
    [SAP]

    public interface AccountCategory : IDisposable, IBaseSap
    {
        int CategoryCode { get; }

        string CategoryName { get; set; }

        AccountCategorySourceEnum CategorySource { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);

    }

    /// <summary>
    /// Passed to AccountCategoryService.GetDataInterface. Each member's name matches one of the
    /// three category data interfaces; for example, acsAccountCategoryParams = 2 goes with
    /// AccountCategoryParams, and the object returned has to be cast to that type.
    /// </summary>
    public enum AccountCategoryServiceDataInterfaces
    {
        acsAccountCategory = 0,
        acsAccountCategoriesParams = 1,
        acsAccountCategoryParams = 2
    }

    /// <summary>
    /// Explicit values run from 0 to 2. default(AccountCategorySourceEnum) is acsBalanceSheet, so
    /// an unassigned field of this type reads as that source.
    /// </summary>
    public enum AccountCategorySourceEnum
    {
        acsBalanceSheet = 0,
        acsProfitAndLoss = 1,
        acsTrialBalance = 2
    }

    /// <summary>
    /// The reverse split of AccountCategory: CategoryCode is settable and CategoryName is
    /// read-only, so a lookup or delete is addressed by setting the code alone.
    /// </summary>
    [SAP]

    public interface AccountCategoryParams : IDisposable, IBaseSap
    {
        int CategoryCode { get; set; }

        string CategoryName { get; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// A typical path from these signatures is GetDataInterface(acsAccountCategory), cast to
    /// AccountCategory, set its fields, then pass it to AddCategory. Keep the AccountCategoryParams
    /// that AddCategory returns for GetCategory or DeleteCategory. UpdateCategory takes the full
    /// record, not the Params, and returns nothing.
    /// </summary>
    [SAP]

    public interface AccountCategoryService : IDisposable, IBaseSap
    {
        object GetDataInterface(AccountCategoryServiceDataInterfaces enumMSDI);

        /// <summary>
        /// The XML variants also return object, so their result is cast the same way as
        /// GetDataInterface's.
        /// </summary>
        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        AccountCategoryParams AddCategory(
            AccountCategory pIAccountCategory);

        void UpdateCategory(
            AccountCategory pIAccountCategory);

        void DeleteCategory(
            AccountCategoryParams pIAccountCategoryParams);

        AccountCategory GetCategory(
            AccountCategoryParams pIAccountCategoryParams);

        AccountCategoriesParams GetCategoryList();
    }

    /// <summary>
    /// Unlike AccountSegmentations, GetByKey here needs two values, a segment id and a code. It
    /// reports success as a bool, while Add, Update and Remove return int.
    /// </summary>
    [SAP]

    public interface AccountSegmentationCategories : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }

        UserFields UserFields { get; }

        int SegmentID { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        string ShortName { get; set; }

        void SaveToFile(string bstrFileName);

        /// <summary>
        /// SaveXML takes its file name by ref, so callers must pass a variable, not a literal, and
        /// the callee may write a new value back into it.
        /// </summary>
        void SaveXML(ref string pbstrFileName);

        string GetAsXML();

        bool GetByKey(int lSegmentId, string bstrCode);

        int Add();

        int Update();

        int Remove();
    }

    public enum AccountSegmentationTypeEnum
    {
        ast_Alphanumeric = 0,
        ast_Numeric = 1
    }

    /// <summary>
    /// A segment definition loaded through GetByKey by a single int; Numerator has no setter. Its
    /// categories are reached through the Categories property as AcctSegmnt_Categories, not as an
    /// enumerable collection.
    /// </summary>
    [SAP]

    public interface AccountSegmentations : IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }

        UserFields UserFields { get; }

        int Numerator { get; }

        string Name { get; set; }

        int Size { get; set; }

        AccountSegmentationTypeEnum Type { get; set; }

        AcctSegmnt_Categories Categories { get; }

        void SaveToFile(string bstrFileName);

        void SaveXML(ref string pbstrFileName);

        string GetAsXML();

        bool GetByKey(int lAbsID);

        int Add();

        int Update();

        int Remove();
    }

    /// <summary>
    /// Has no Add, Get or Delete. Its one action, CreateOpenBalance, takes an
    /// OpenningBalanceAccount and a GLAccounts, the two types whose names match the members of
    /// AccountsServiceDataInterfaces, so both can be requested through GetDataInterface and cast.
    /// </summary>
    [SAP]

    public interface AccountsService : IDisposable, IBaseSap
    {
        object GetDataInterface(AccountsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        void CreateOpenBalance(OpenningBalanceAccount pIOpenningBalanceAccount, GLAccounts pGLAccounts);
    }

    public enum AccountsServiceDataInterfaces
    {
        asdiOpenningBalanceAccount = 0,
        asdiGLAccounts = 1
    }

    /// <summary>
    /// Accrual type record keyed by a settable string Code, unlike the int category codes.
    /// UserFields here is typed Fields, not UserFields as on the record-style interfaces.
    /// </summary>
    [SAP]

    public interface AccrualType : IDisposable, IBaseSap
    {
        string Code { get; set; }

        string Name { get; set; }

        string PostingAccount { get; set; }

        string CalculationAccount { get; set; }

        string InterimAccount { get; set; }

        Fields UserFields { get; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Key carrier holding only Code; AccrualTypesService's GetAccrualType and DeleteAccrualType
    /// take this type.
    /// </summary>
    [SAP]

    public interface AccrualTypeParams : IDisposable, IBaseSap
    {
        string Code { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// A collection of full AccrualType records, whereas the service's GetAccrualTypeList returns
    /// AccrualTypesParams, the key-only list.
    /// </summary>
    [SAP]

    public interface AccrualTypes : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        AccrualType Item(object vtIndex);

        AccrualType Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    [SAP]

    public interface AccrualTypesParams : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        AccrualTypeParams Item(object vtIndex);

        AccrualTypeParams Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
    /// <summary>
    /// Same add, update, delete, get and list shape as AccountCategoryService, but with a string
    /// key in the Params. AccrualTypesServiceDataInterfaces selects what GetDataInterface returns.
    /// </summary>
    [SAP]

    public interface AccrualTypesService : IDisposable, IBaseSap
    {
        object GetDataInterface(AccrualTypesServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        AccrualTypeParams AddAccrualType(
            AccrualType pIAccrualType);

        void UpdateAccrualType(
            AccrualType pIAccrualType);

        void DeleteAccrualType(
            AccrualTypeParams pIAccrualTypeParams);

        AccrualType GetAccrualType(
            AccrualTypeParams pIAccrualTypeParams);

        AccrualTypesParams GetAccrualTypeList();
    }

    public enum AccrualTypesServiceDataInterfaces
    {
        atsAccrualType = 0,
        atsAccrualTypesParams = 1,
        atsAccrualTypeParams = 2
    }
    /// <summary>
    /// Line-style child of AccountSegmentations with no Count, Item or enumerator. It has just one
    /// set of fields next to SetCurrentLine(LineNum) and a void Add, so a line is chosen by a call
    /// rather than by an index.
    /// </summary>
    [SAP]

    public interface AcctSegmnt_Categories : IDisposable, IBaseSap
    {
        int SegmentID { get; set; }

        string Code { get; set; }

        string Name { get; set; }

        string ShortName { get; set; }

        void SetCurrentLine(int LineNum);

        void Add();
    }

    /// <summary>
    /// Explicit values fix each member's number; default(AcquisitionPeriodControlEnum) is
    /// apcProRataTemporis, value 0.
    /// </summary>
    public enum AcquisitionPeriodControlEnum
    {
        apcProRataTemporis = 0,
        apcFirstYearConvention = 1,
        apcHalfYear = 2,
        apcFullYear = 3
    }

    public enum AcquisitionProRataTypeEnum
    {
        aprtExactlyDailyBase = 0,
        aprtFirstDayOfCurrentPeriod = 1,
        aprtFirstDayOfNextPeriod = 2
    }

    [SAP]

    public interface ActivitiesParams : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ActivityParams Item(object vtIndex);

        ActivityParams Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Besides the usual add, update, delete, get and list methods, this service handles recurring
    /// series. GetSingleInstanceFromSeries and DeleteSingleInstanceFromSeries take an
    /// ActivityInstanceParams holding an activity code and an instance date.
    /// UpdateSingleInstanceInSeries takes a full Activity and returns ActivityParams.
    /// GetTopNActivityInstances takes a start date and InstanceCount and returns
    /// ActivityInstancesParams.
    /// </summary>
    [SAP]

    public interface ActivitiesService : IDisposable, IBaseSap
    {
        object GetDataInterface(ActivitiesServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        ActivityParams AddActivity(
            Activity pIActivity);

        void UpdateActivity(
            Activity pIActivity);

        void DeleteActivity(
            ActivityParams pIActivityParams);

        Activity GetActivity(
            ActivityParams pIActivityParams);

        ActivitiesParams GetActivityList();

        Activity GetSingleInstanceFromSeries(
            ActivityInstanceParams pIActivityInstanceParams);

        ActivityParams UpdateSingleInstanceInSeries(
            Activity pIActivity);

        void DeleteSingleInstanceFromSeries(
            ActivityInstanceParams pIActivityInstanceParams);

        ActivityInstancesParams GetTopNActivityInstances(
            ActivityInstancesListParams pActivityInstancesListParams);

        /// <summary>
        /// Takes a full Activity rather than a Params as its input and returns the key-only
        /// ActivitiesParams list.
        /// </summary>
        ActivitiesParams GetListByAttendUser(
            Activity pIActivity);
    }

    /// <summary>
    /// Six members, whose names match the six data interfaces this service's methods use. For
    /// example, asActivityInstancesListParams = 5 matches the input type of
    /// GetTopNActivityInstances.
    /// </summary>
    public enum ActivitiesServiceDataInterfaces
    {
        asActivity = 0,
        asActivitiesParams = 1,
        asActivityParams = 2,
        asActivityInstancesParams = 3,
        asActivityInstanceParams = 4,
        asActivityInstancesListParams = 5
    }
    /// <summary>
    /// Among the plain values, ActivityCode, DocNum, ParentobjectId, Parentobjecttype,
    /// SeriesStartDate, BelongedSeriesNum and IsRemoved have getters only, so they can be read back
    /// but not set through this interface.
    /// </summary>
    [SAP]

    public interface Activity : IDisposable, IBaseSap
    {
        int ActivityCode { get; }

        string CardCode { get; set; }

        string Notes { get; set; }

        System.DateTime ActivityDate { get; set; }

        System.DateTime ActivityTime { get; set; }

        System.DateTime StartDate { get; set; }

        BoYesNoEnum Closed { get; set; }

        System.DateTime CloseDate { get; set; }

        string Phone { get; set; }

        string Fax { get; set; }

        int Subject { get; set; }

        string DocType { get; set; }

        string DocNum { get; }

        string DocEntry { get; set; }

        BoMsgPriorities Priority { get; set; }

        string Details { get; set; }

        BoActivities Activity { get; set; }

        int ActivityType { get; set; }

        int Location { get; set; }

        System.DateTime StartTime { get; set; }

        System.DateTime EndTime { get; set; }

        double Duration { get; set; }

        BoDurations DurationType { get; set; }

        int SalesEmployee { get; set; }

        int ContactPersonCode { get; set; }

        int HandledBy { get; set; }

        BoYesNoEnum Reminder { get; set; }

        double ReminderPeriod { get; set; }

        BoDurations ReminderType { get; set; }

        string City { get; set; }

        BoYesNoEnum Personalflag { get; set; }

        string Street { get; set; }

        int ParentobjectId { get; }

        string Parentobjecttype { get; }

        string Room { get; set; }

        BoYesNoEnum Inactiveflag { get; set; }

        string State { get; set; }

        int PreviousActivity { get; set; }

        string Country { get; set; }

        int Status { get; set; }

        BoYesNoEnum Tentativeflag { get; set; }

        System.DateTime EndDuedate { get; set; }

        string DocTypeEx { get; set; }

        int AttachmentEntry { get; set; }

        /// <summary>
        /// Recurrence settings here include the pattern, endType, SeriesEndDate, MaxOccurrence,
        /// Interval, the weekday flags and RepeatOption, plus the RecurrenceSequenceSpecifier,
        /// RecurrenceDayInMonth, RecurrenceMonth and RecurrenceDayOfWeek fields further down.
        /// SeriesStartDate has no setter while SeriesEndDate does.
        /// </summary>
        RecurrencePatternEnum RecurrencePattern { get; set; }

        EndTypeEnum endType { get; set; }

        System.DateTime SeriesStartDate { get; }

        System.DateTime SeriesEndDate { get; set; }

        int MaxOccurrence { get; set; }

        int Interval { get; set; }

        /// <summary>
        /// One BoYesNoEnum per weekday, Sunday to Saturday, rather than a single combined value.
        /// </summary>
        BoYesNoEnum Sunday { get; set; }

        BoYesNoEnum Monday { get; set; }

        BoYesNoEnum Tuesday { get; set; }

        BoYesNoEnum Wednesday { get; set; }

        BoYesNoEnum Thursday { get; set; }

        BoYesNoEnum Friday { get; set; }

        BoYesNoEnum Saturday { get; set; }

        RepeatOptionEnum RepeatOption { get; set; }

        int BelongedSeriesNum { get; }

        BoYesNoEnum IsRemoved { get; }

        string AddressName { get; set; }

        BoAddressType AddressType { get; set; }

        int HandledByEmployee { get; set; }

        RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier { get; set; }

        int RecurrenceDayInMonth { get; set; }

        int RecurrenceMonth { get; set; }

        RecurrenceDayOfWeekEnum RecurrenceDayOfWeek { get; set; }

        Fields UserFields { get; }

        int SalesOpportunityId { get; set; }

        int SalesOpportunityLine { get; set; }

        /// <summary>
        /// Get-only, so the collection object cannot be swapped through this property; check-in
        /// entries come from the collection's own Add.
        /// </summary>
        ActivityCheckInCollection ActivityCheckIns { get; }

        int HandledByRecipientList { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Check-in line: only Location, Latitude and Longitude are settable, and the coordinates are
    /// strings. LineNumber, Date, Time, HandledBy and HandledByEmployee are read-only.
    /// </summary>
    [SAP]

    public interface ActivityCheckIn : IDisposable, IBaseSap
    {
        int LineNumber { get; }

        System.DateTime Date { get; }

        System.DateTime Time { get; }

        string Location { get; set; }

        string Latitude { get; set; }

        string Longitude { get; set; }

        int HandledBy { get; }

        int HandledByEmployee { get; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    [SAP]

    public interface ActivityCheckInCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ActivityCheckIn Item(object vtIndex);

        ActivityCheckIn Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Identifies one occurrence of a recurring activity by two settable values, ActivityCode plus
    /// InstanceDate.
    /// </summary>
    [SAP]

    public interface ActivityInstanceParams : IDisposable, IBaseSap
    {
        int ActivityCode { get; set; }

        System.DateTime InstanceDate { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// The input to GetTopNActivityInstances: a settable StartDate and InstanceCount.
    /// </summary>
    [SAP]

    public interface ActivityInstancesListParams : IDisposable, IBaseSap
    {
        System.DateTime StartDate { get; set; }

        int InstanceCount { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }
    /// <summary>
    /// The collection type GetTopNActivityInstances returns; its elements are
    /// ActivityInstanceParams.
    /// </summary>
    [SAP]

    public interface ActivityInstancesParams : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ActivityInstanceParams Item(object vtIndex);

        ActivityInstanceParams Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }
    /// <summary>
    /// Record-style, with Add, Update and GetByKey but, unlike AccountSegmentations, no Remove;
    /// Code has no setter.
    /// </summary>
    [SAP]

    public interface ActivityLocations : IDisposable, IBaseSap
    {
        int Code { get; }

        string Name { get; set; }

        UserFields UserFields { get; }

        DataBrowser Browser { get; }

        int Add();

        int Update();

        bool GetByKey(int lID);

        void SaveXML(ref string FileName);

        string GetAsXML();

        void SaveToFile(string FileName);
    }

    [SAP]

    public interface ActivityParams : IDisposable, IBaseSap
    {
        int ActivityCode { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// One recipient row: RecipientType and RecipientCode are settable, and LineNumber is
    /// read-only.
    /// </summary>
    [SAP]

    public interface ActivityRecipient : IDisposable, IBaseSap
    {
        int LineNumber { get; }

        RecipientTypeEnum RecipientType { get; set; }

        string RecipientCode { get; set; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// The only collection here with Remove(object vtIndex), so entries can be taken out as well as
    /// added. Remove's index has the same type as Item's.
    /// </summary>
    [SAP]

    public interface ActivityRecipientCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ActivityRecipient Item(object vtIndex);

        ActivityRecipient Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }

    /// <summary>
    /// Recipient list record: Code and IsMultiple are get-only, and its recipients sit in the
    /// get-only ActivityRecipientCollection property.
    /// </summary>
    [SAP]

    public interface ActivityRecipientList : IDisposable, IBaseSap
    {
        int Code { get; }

        string Name { get; set; }

        BoYesNoEnum Active { get; set; }

        BoYesNoEnum IsMultiple { get; }

        ActivityRecipientCollection ActivityRecipientCollection { get; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Key carrier with a settable Code; Name, Active and IsMultiple are exposed read-only.
    /// </summary>
    [SAP]

    public interface ActivityRecipientListParams : IDisposable, IBaseSap
    {
        int Code { get; set; }

        string Name { get; }

        BoYesNoEnum Active { get; }

        BoYesNoEnum IsMultiple { get; }

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(
            string bstrFileName);

        void FromXMLString(string bstrXML);
    }
    [SAP]

    public interface ActivityRecipientListParamsCollection : IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ActivityRecipientListParams Item(object vtIndex);

        ActivityRecipientListParams Add();

        void ToXMLFile(
            string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Uses the short method names Get, Add, Update, Delete and GetList, with the same Params
    /// pairing as the other services: Add returns the type that Get and Delete take.
    /// </summary>
    [SAP]

    public interface ActivityRecipientListsService : IDisposable, IBaseSap
    {
        object GetDataInterface(ActivityRecipientListsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        ActivityRecipientList Get(
            ActivityRecipientListParams pIActivityRecipientListParams);

        ActivityRecipientListParams Add(
            ActivityRecipientList pIActivityRecipientList);

        void Update(
            ActivityRecipientList pIActivityRecipientList);

        void Delete(
            ActivityRecipientListParams pIActivityRecipientListParams);

        ActivityRecipientListParamsCollection GetList();
    }

    /// <summary>
    /// arlsdiActivityRecipient = 3 and arlsdiActivityRecipientCollection = 4 name types that no
    /// method of the service takes directly. The collection appears as a property of
    /// ActivityRecipientList.
    /// </summary>
    public enum ActivityRecipientListsServiceDataInterfaces
    {
        arlsdiActivityRecipientList = 0,
        arlsdiActivityRecipientListParams = 1,
        arlsdiActivityRecipientListParamsCollection = 2,
        arlsdiActivityRecipient = 3,
        arlsdiActivityRecipientCollection = 4
    }
    /// <summary>
    /// Record-style with Add, GetByKey and Update but no Remove. StatusId has no setter, while
    /// StatusName and StatusDescription are writable.
    /// </summary>
    [SAP]

    public interface ActivityStatus : IDisposable, IBaseSap
    {
        string StatusDescription { get; set; }

        int StatusId { get; }

        string StatusName { get; set; }

        UserFields UserFields { get; }

        DataBrowser Browser { get; }

        int Add();

        bool GetByKey(int ActivityID);

        void SaveXML(ref string FileName);

        int Update();

        string GetAsXML();

        void SaveToFile(string FileName);
    }

    /// <summary>
    /// Record-style like ActivityLocations, plus a settable Active flag; no Remove is declared.
    /// </summary>
    [SAP]

    public interface ActivityTypes : IDisposable, IBaseSap
    {
        int Code { get; }

        string Name { get; set; }

        UserFields UserFields { get; }

        DataBrowser Browser { get; }

        BoYesNoEnum Active { get; set; }

        int Add();

        int Update();

        bool GetByKey(int lID);

        void SaveXML(ref string FileName);

        string GetAsXML();

        void SaveToFile(string FileName);
    }
    /// <summary>
    /// Record-style expense definition with Add, Update, Remove and an int-returning Close, loaded
    /// through GetByKey(int). ExpensCode and WTLiable are read-only, and five separate
    /// DistributionRule properties hold the rules instead of an indexed list.
    /// </summary>
    [SAP]

    public interface AdditionalExpenses : IDisposable, IBaseSap
    {
        UserFields UserFields { get; }

        DataBrowser Browser { get; }

        string Name { get; set; }

        string RevenuesAccount { get; set; }

        string ExpenseAccount { get; set; }

        BoYesNoEnum TaxLiable { get; set; }

        double FixedAmountRevenues { get; set; }

        double FixedAmountExpenses { get; set; }

        string OutputVATGroup { get; set; }

        string InputVATGroup { get; set; }

        BoAeDistMthd DistributionMethod { get; set; }

        BoYesNoEnum Includein1099 { get; set; }

        string FreightOffsetAccount { get; set; }

        string WTLiable { get; }

        int ExpensCode { get; }

        string ExpenseExemptedAccount { get; set; }

        string RevenuesExemptedAccount { get; set; }

        string DistributionRule { get; set; }

        DrawingMethodEnum DrawingMethod { get; set; }

        FreightTypeEnum FreightType { get; set; }

        BoYesNoEnum Stock { get; set; }

        BoYesNoEnum LastPurchasePrice { get; set; }

        string Project { get; set; }

        string DistributionRule2 { get; set; }

        string DistributionRule3 { get; set; }

        string DistributionRule4 { get; set; }

        string DistributionRule5 { get; set; }

        BoYesNoEnum GrossFreight { get; set; }

        FreightTypeForBolloEnum FreightTypeForBollo { get; set; }

        string SACCode { get; set; }

        int Add();

        void SaveXML(ref string FileName);

        int Update();

        int Remove();

        bool GetByKey(int ExpnsCode);

        int Close();

        string GetAsXML();

        void SaveToFile(string FileName);
    }
    /// <summary>
    /// Declares only properties, with no load, save or XML methods of its own. It holds matching
    /// ShipTo and BillTo address fields, two place-of-supply strings and a read-only DocEntry.
    /// </summary>
    [SAP]

    public interface AddressExtension : IDisposable, IBaseSap
    {
        string ShipToStreet { get; set; }

        string ShipToStreetNo { get; set; }

        string ShipToBlock { get; set; }

        string ShipToBuilding { get; set; }

        string ShipToCity { get; set; }

        string ShipToZipCode { get; set; }

        string ShipToCounty { get; set; }

        string ShipToState { get; set; }

        string ShipToCountry { get; set; }

        string ShipToAddressType { get; set; }

        string BillToStreet { get; set; }

        string BillToStreetNo { get; set; }

        string BillToBlock { get; set; }

        string BillToBuilding { get; set; }

        string BillToCity { get; set; }

        string BillToZipCode { get; set; }

        string BillToCounty { get; set; }

        string BillToState { get; set; }

        string BillToCountry { get; set; }

        string BillToAddressType { get; set; }

        string ShipToGlobalLocationNumber { get; set; }

        string BillToGlobalLocationNumber { get; set; }

        string ShipToAddress2 { get; set; }

        string ShipToAddress3 { get; set; }

        string BillToAddress2 { get; set; }

        string BillToAddress3 { get; set; }

        string PlaceOfSupply { get; set; }

        string PurchasePlaceOfSupply { get; set; }

        int DocEntry { get; }

    }

}
