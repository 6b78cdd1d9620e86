/*
 * Declares contracts with no behaviour of their own. There are connection interfaces that hand out
 * SAPbobsCOM and SAPbouiCOM objects, a recordset abstraction with a movable cursor, and a
 * catalogue of query methods. There is also the model that describes user tables, fields, keys and
 * UDOs for setup, plus enums for licencing, translations and diagnostics. Every IQueries method
 * takes a string token as its first argument, and IDIConnection exposes a string Token.
 * Implementers elsewhere supply all behaviour, so a change to a signature here breaks each of
 * them.
 */
using System;

namespace CylaLia.Core.Connection
{
    /// <summary>
    /// Member order fixes the values: DI is 0 and UIDI is 1, so default(ConnectionType) is DI.
    /// </summary>
    public enum ConnectionType
    {
        DI,
        UIDI
    }
    public enum DatabaseType
    {
        SQL,
        Hana
    }
    /// <summary>
    /// The ConnectionType property is a String, not the ConnectionType enum of the same name, so
    /// code moving between the two must convert, for example with ToString and Enum.Parse.
    /// </summary>
    public interface ICommonConnection
    {
        String GetConnectionString();
        String GetAddonIdentifier();
        String ConnectionType { get; set; }
    }
    public interface IDIConnection : ICommonConnection
    {
        String Token { get; }
        SAPbobsCOM.Company GetCompany();
        void SetCompany(SAPbobsCOM.Company company);
        void ReconnectDI();
        void ConnectToDI(Credentials credentials);
        /// <summary>
        /// The Connection argument is typed Object, so the compiler checks nothing about what is
        /// passed, and any cast happens inside the implementation.
        /// </summary>
        void CreateBasedOnExistingConnection(Object Connection, Credentials credentials, String Token);
    }
    public interface IUIConnection : ICommonConnection
    {
        SAPbouiCOM.Application GetApplication();
    }
    /// <summary>
    /// This interface inherits ICommonConnection along two paths, through IUIConnection and through
    /// IDIConnection, but an implementing class still provides one set of its members.
    /// </summary>
    public interface IUIDIConnection : IUIConnection, IDIConnection
    {
        /// <summary>
        /// The new modifier hides IDIConnection.ReconnectDI. A call through an IUIDIConnection
        /// reference binds to this member, while a call through an IDIConnection reference binds to
        /// the inherited one. A class may implement both explicitly with different bodies, or both
        /// with one public method.
        /// </summary>
        new void ReconnectDI();
    }
}
namespace CylaLia.Core.DI.Database
{
    /// <summary>
    /// Connected is the first member and so equals 0, which makes default(DataLayerState) Connected
    /// rather than NotInitialied; an unassigned field of this type reads as Connected.
    /// </summary>
    public enum DataLayerState
    {
        Connected,
        NotInitialied,
        NotActive,
    }
    public interface ICTField
    {
        string Description { get; }
        int FieldID { get; }
        SAPbobsCOM.BoYesNoEnum IsNull();
        string Name { get; }
        int Size { get; }
        SAPbobsCOM.BoFieldTypes Type { get; }
        /// <summary>
        /// The dynamic type defers member checks to run time, so reads and assignments of Value
        /// compile against any type and fail only when executed.
        /// </summary>
        dynamic Value { get; set; }
        int SetNullValue();
    }
    public interface ICTFields
    {
        int Count { get; }
        /// <summary>
        /// Fields are reachable both by column name and by zero-or-one-based position, and the
        /// interface does not say which base the position uses.
        /// </summary>
        ICTField Item(string Column);
        ICTField Item(int ColPos);
    }
    /// <summary>
    /// Because the recordset is IDisposable, holders should release it, for example with a using
    /// block, when reading ends. Position is changed only through the Move methods, and BoF and EoF
    /// report the two ends of the result.
    /// </summary>
    public interface ICTRecordset : IDisposable
    {
        int RecordCount { get; }
        ICTFields Fields { get; }
        string GetAsXML();
        void DoQuery(string Query);
        void MoveFirst();
        void MoveLast();
        void MoveNext();
        void MovePrevious();
        bool BoF { get; }
        bool EoF { get; }
    }
}
namespace CylaLia.Core.DI.Database.Bulk
{
    /// <summary>
    /// The nonzero values are distinct powers of two, so options combine with bitwise or. For
    /// example, KeepIdentity | KeepNulls is 1 + 8 = 9. Default, being 0, adds nothing to a
    /// combination.
    /// </summary>
    public enum BulkMassiveCopyOptions
    {
        Default = 0,
        KeepIdentity = 1,
        TableLock = 2,
        UseInternalTransaction = 4 ,
        KeepNulls = 8,
    }
}
namespace CylaLia.Core.DI.Queries
{
    using Database;
    using System;
    using System.Collections.Generic;

    public interface IQueries
    {
        /// <summary>
        /// Each method takes the token first, followed by method-specific arguments. Most return a
        /// CTRecordset that the caller reads; the rest return scalars or dictionaries directly.
        /// </summary>
        CTRecordset GetQuantityPrecision(string Token);
        CTRecordset GetLocalCurrency(string Token);
        CTRecordset GetPriceFromOITT(String Token, String ItemCode);
        CTRecordset GetItemManageType(String Token, String ItemCode);
        CTRecordset GetFieldInfo(string token, string tableId, string aliasID);
        CTRecordset GetItemLastBinLocation(string Token, string itemCode, string whsCode, int a1, int a2,string isSystem);
        CTRecordset GetItemCurrentBinLocation(string Token, string ItemCode, string WhsCode);
        CTRecordset GetItemCurrentAndHistoricalBinLocation(string Token, string ItemCode, string WhsCode);
        CTRecordset GetItemLIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode);
        CTRecordset GetItemFIFOBinsWitnOnHandQty(string Token, string ItemCode, string WhsCode);
        /// <summary>
        /// This overload differs from the three-argument one only by batchCode inserted before
        /// WhsCode. All four parameters are strings, so swapping arguments compiles silently.
        /// </summary>
        CTRecordset GetItemLIFOBinsWitnOnHandQty(string Token, string ItemCode, string batchCode,string WhsCode);
        CTRecordset GetItemFIFOBinsWitnOnHandQty(string Token, string ItemCode, string batchCode, string WhsCode);
        CTRecordset GenerateCode(string token, string TableName);
        CTRecordset GenerateHolidayInfo(string token);
        void InstallSpecificView(string Token, string commandName, string ViewCommand, string dbType);
        void InstallSpecificProcedure(string Token, string commandName, string ViewCommand, string dbType);
        void InstallSpecificFunction(string Token, string commandName, string ViewCommand, string dbType);
        CTRecordset FormatedSerchExists(String token, String FormID, String ItemID, String ColID, String QName, String CatName);
        CTRecordset GetUserQueryKey(String token, String QName, String CatName);
        CTRecordset GetFileData(String token, int StartPos, String TableCode, String TableName);
        CTRecordset SaveBlob(String token, String Code, String TableCode, String TableName, String FileName, String FileData);
        CTRecordset DelBlob(String token, String TableCode, String TableName);
        CTRecordset GetItemsInformations(string token, IEnumerable<string> itemCodes);
        /// <summary>
        /// The result is a Dictionary, so each code can appear at most once as a key in it.
        /// </summary>
        Dictionary<string, string > GetAccocuntsNamesForCodes(String token, IEnumerable<string> accountCodes);
        Dictionary<string, string> GetBPNamesForCodes(String token, IEnumerable<string> bpCodes);
        Dictionary<string, string> GetOCRNamesForCodes(String token, IEnumerable<string> ocrCodes);
        CTRecordset GetDocumentAuthorizationsData(string token, string PermissionID);
        bool HasReadOnlyPerrmissionForForm(string token, int UserSign, string AuthID);
        CTRecordset GetNonStockAccts(string token, string ItemCode, string WhsCode);
        CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode);
        CTRecordset GetBranchData(string Token, string WhsCode);
        CTRecordset GetDfltBinForItem(string Token, string WhsCode, string ItemCode);
        string  GetSerialUniqueBy(string Token);
        int GetTimeZoneOffset(string Token);
        int GetWorkaroundSeriesNumber(string Token,string ObjType, string userName, int BPLID);
        int GetDefaultSeries(string Token, int userSignature, string documentType, string date, int branchID);
        int GetDefaultSeriesNextNumber(string Token, int series, string documentType);
        string GetOrderIntervalNameForItemCode(string Token, string ItemCode);
        bool IsStandardProductionEnabledSettingFromThreeLevels(string Token, int User);
        bool PostingPeriodDueDate(string Token, DateTime date);
        bool PostingPeriodDocDate(string Token,  DateTime date);
        bool PostingPeriodPeriodDate(string Token, DateTime date);
        CTRecordset GetUserAuthorization(string token, int userID, string PermissionID);
        string GetWhsForItems(string Token, string itemCodes);
        CTRecordset GetCommonUDFs(string token, string baseTable, string toCopyTable, string listOFUdfsNames);
        bool IsMRPItem(string Token, string ItemCode);
        string GetEmployeeName(string Token, int EmplID);
    }
}
namespace CylaLia.Core.DI.Setup.UDO.Model
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// GetType here hides object.GetType by signature and returns a field type, not the runtime
    /// Type. Calling GetType on a reference typed as object still gives the runtime Type.
    /// </summary>
    public interface ICustomField
    {
        void SetTableName(string name);
        string GetTableName();
        void SetName(string name);
        string GetName();
        void SetDescription(string description);
        string GetDescription();
        void SetType(SAPbobsCOM.BoFieldTypes type);
        SAPbobsCOM.BoFieldTypes GetType();
        void SetEditSize(int editSize);
        int GetEditSize();
        void SetSubType(SAPbobsCOM.BoFldSubTypes subType);
        SAPbobsCOM.BoFldSubTypes GetSubType();

        /// <summary>
        /// This dictionary has only a getter, so callers change the valid values in place.
        /// IUDOField exposes a setter for the same property, which allows the whole dictionary to
        /// be replaced.
        /// </summary>
        Dictionary<string, string> ValidValuesMD { get; }
        String DefaultValue { get; set; }
        int FieldID { get; set; }
    }

    public interface IUDOField
    {
        int FieldID { get; set; }
        void SetName(string name);
        string GetName();
        void SetDescription(string description);
        string GetDescription();
        void SetType(SAPbobsCOM.BoFieldTypes type);
        SAPbobsCOM.BoFieldTypes GetType();
        void SetEditSize(int editSize);
        int GetEditSize();
        void SetPrimaryKey(bool primaryKey);
        bool IsPrimaryKey();
        void SetSubType(SAPbobsCOM.BoFldSubTypes subType);
        SAPbobsCOM.BoFldSubTypes GetSubType();

        Dictionary<string, string> ValidValuesMD { get; set; }
        String DefaultValue { get; set; }
    }

    public interface IUDOFindColumn
    {
        void SetColumnAlias(string columnAlias);
        string GetColumnAlias();
        void SetColumnDescription(string columnDescription);
        string GetColumnDescription();
    }

    /// <summary>
    /// ChildTables holds more IUDOTable instances, so a table description forms a tree that code
    /// may walk recursively.
    /// </summary>
    public interface IUDOTable
    {
        AuthorizationUDO Authorizations { get; set; }
        ReportTypeUDO ReportType { get; set; }
        SAPbobsCOM.BoYesNoEnum CanArchive { get; set; }
        SAPbobsCOM.BoYesNoEnum CanCancel { get; set; }
        SAPbobsCOM.BoYesNoEnum CanClose { get; set; }
        SAPbobsCOM.BoYesNoEnum CanCreateDefaultForm { get; set; }
        SAPbobsCOM.BoYesNoEnum CanDelete { get; set; }
        SAPbobsCOM.BoYesNoEnum CanFind { get; set; }
        SAPbobsCOM.BoYesNoEnum CanLog { get; set; }
        SAPbobsCOM.BoYesNoEnum CanYearTransfer { get; set; }
        SAPbobsCOM.BoYesNoEnum ManageSeries { get; set; }
        /// <summary>
        /// The list properties have setters, so a caller can assign null; code that iterates them
        /// directly depends on the implementation never holding null.
        /// </summary>
        List<IUDOTable> ChildTables { get; set; }
        List<IUDOTableKey> Keys { get; set; }

        string Description { get; set; }
        bool HasChildTables();
        bool HasFindColumns();
        bool HasKeys();
        string ArchiveTableName { get; set; }
        string Name { get; set; }
        string RegisteredUDOCode { get; set; }
        string RegisteredUDOName { get; set; }
        SAPbobsCOM.BoUTBTableType Type { get; set; }
        List<IUDOField> UDOFields { get; set; }
        List<IUDOFindColumn> UDOFindColumns { get; set; }

    }
    public interface IUDOTableKey
    {
        string Keyname { get; set; }
        string TableName { get; set; }
        SAPbobsCOM.BoYesNoEnum Unique { get; set; }
        List<String> Fields { get; set; }

    }

    /// <summary>
    /// NoUpdate is 0, so default(UpdateType) means no update.
    /// </summary>
    public enum  UpdateType
    {
        NoUpdate,
        UpdateTable,
        UpdateFieldsDefaultValue,
        UpdateUDO,
        UpdateKeys,
        Install,
        DocumentLayoutInstall,
        DocumentLayoutUpdate,
        DocumentAuthorizationInstall,
        DocumentAuthorizationUpdate
    }
}
namespace CylaLia.Core.DI.Tools
{
    /// <summary>
    /// BatchNumber is 0, so an unassigned ItemManageType reads as BatchNumber, not None.
    /// </summary>
    public enum ItemManageType
    {
        BatchNumber,
        SerialNumber,
        None,
    }
    public enum SerialUniqueBy
    {
        None,
        MnfSerial,
        LotNumber,
        SerialNumber
    }
    public interface ICodeGenerator
    {
        /// <summary>
        /// This takes the same token and table name as IQueries.GenerateCode, but returns a string
        /// instead of a recordset.
        /// </summary>
        string GenerateCode(string Token, string TableName);
    }
}

/// <summary>
/// Values up to 1024 are single distinct bits, so they can be combined and tested with HasFlag.
/// None is 1 rather than 0, so a value of 0 matches no named member.
/// </summary>
[Flags]
public enum RequiredLicenceType
{
    None = 1,
    Any = 2,
    Professional = 4,
    LimitedCrm = 8,
    LimitedLogistics = 16,
    LimitedFinancial = 32,
    IndirectAccess = 64,
    AnyExceptIndirectAccess = 1024,
    /// <summary>
    /// The licence types named by the [RequireLicence] attributes of 088's objects: each one a type of its
    /// own, numbered on from 2048 (they are not combined).
    /// </summary>
    API = 2048,
    APIFiori = 2049,
    AT_LEAST_ONE_REQUIRED = 2050,
    AddOFF = 2051,
    Admin = 2052,
    Administration = 2053,
    All = 2054,
    BASIC = 2055,
    BOMBatch = 2056,
    Base = 2057,
    Basic = 2058,
    BusinessOne = 2059,
    CMMS = 2060,
    Core = 2061,
    Custom = 2062,
    Developer = 2063,
    Enterprise = 2064,
    ErrorIfNotValid = 2065,
    Extended = 2066,
    FREE = 2067,
    General = 2068,
    Licence = 2069,
    Licences = 2070,
    License = 2071,
    Light = 2072,
    Limited = 2073,
    LowVolume = 2074,
    Main = 2075,
    Maintenance = 2076,
    Manufacturing = 2077,
    Master = 2078,
    MasterData = 2079,
    One = 2080,
    OnlyCompaniesWithLicence = 2081,
    PF = 2082,
    PF_PLANT_MANAGEMENT = 2083,
    PP = 2084,
    PlantMaintenance = 2085,
    Plantmaintenance = 2086,
    Plus = 2087,
    Pro = 2088,
    ProPlanning = 2089,
    ProccessForce = 2090,
    ProcesForce = 2091,
    Process = 2092,
    ProcessForce = 2093,
    ProcessForceAPIFull = 2094,
    ProcessForceCorePlant = 2095,
    ProcessForceEssentials = 2096,
    ProcessForceModelUser = 2097,
    ProcessForceProModule = 2098,
    ProcessForceProduction = 2099,
    ProcessForceWithInspection = 2100,
    Processes = 2101,
    ProductStandard = 2102,
    Production = 2103,
    ProductionModule = 2104,
    ProductionPlanning = 2105,
    QualityControl = 2106,
    QualityControlAdministration = 2107,
    SAP = 2108,
    SAPDiAPI = 2109,
    SRE = 2110,
    ServicesOnly = 2111,
    Silver = 2112,
    SinglePlant = 2113,
    Standard = 2114,
    USER = 2115,
    pfBasicPremium = 2116,
    ptrPrPlus = 2117,
    uManager = 2118,
}

namespace CylaLia.Core.Licencing
{
    using System;
    /// <summary>
    /// The values are sequential, not bit flags, and None is 0, so default(MissingLicenseType) is
    /// None.
    /// </summary>
    public enum MissingLicenseType
    {
        None    = 0,
        NoPF    = 1,
        NoSAP   = 2
    }
}
namespace CylaLia.Core.Translations
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    /// <summary>
    /// The caller chooses the source for each category by returning a Stream for the
    /// TranslationsTypes value it receives.
    /// </summary>
    public delegate Stream TranslationStreamDelegate(TranslationsTypes translationsType);

    public enum TranslationsTypes
    {
        cfls,
        forms,
        formsColumnNames,
        messages,
        mobile,
        sapforms
    }
}
namespace CylaLia.Core.Diagnostics
{
    using System;
    public enum EventInfoType
    {
        Application,
        itemEvent,
        DataEvent,
        PrintEvent,
        MenuEvent,
        RightClick
    }
    /// <summary>
    /// NotInitialized is 0, so default(DebugStatus) is NotInitialized.
    /// </summary>
    public enum DebugStatus
    {
        NotInitialized,
        Collecting,
        Stoped,
    }

    public enum DebugMode
    {
        CollectingDebug,
        RunninDebug,
    }
}
