// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface UnitOfMeasurement
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; }
        string Code { get; set; }
        string Name { get; set; }
        double Length1 { get; set; }
        int Length1Unit { get; set; }
        double Length2 { get; set; }
        int Length2Unit { get; set; }
        double Width1 { get; set; }
        int Width1Unit { get; set; }
        double Width2 { get; set; }
        int Width2Unit { get; set; }
        double Height1 { get; set; }
        int Height1Unit { get; set; }
        double Height2 { get; set; }
        int Height2Unit { get; set; }
        double Volume { get; set; }
        int VolumeUnit { get; set; }
        double Weight1 { get; set; }
        int Weight1Unit { get; set; }
        double Weight2 { get; set; }
        int Weight2Unit { get; set; }
        string InternationalSymbol { get; set; }
        int EWBUnitEntry { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UnitOfMeasurementGroup
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; }
        string Code { get; set; }
        string Name { get; set; }
        int BaseUoM { get; set; }
        UoMGroupDefinitionCollection GroupDefinitions { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UnitOfMeasurementGroupParams
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; set; }
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UnitOfMeasurementGroupParamsCollection
    {
        int Count { get; }
        UnitOfMeasurementGroupParams Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        UnitOfMeasurementGroupParams Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UnitOfMeasurementGroupsService
    {
        UnitOfMeasurementGroupParams Add(UnitOfMeasurementGroup pIUnitOfMeasurementGroup);
        void Delete(UnitOfMeasurementGroupParams pIUnitOfMeasurementGroupParams);
        UnitOfMeasurementGroupParamsCollection GetList();
        dynamic GetDataInterface(UnitOfMeasurementGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        UnitOfMeasurementGroup Get(UnitOfMeasurementGroupParams pIUnitOfMeasurementGroupParams);
        void Update(UnitOfMeasurementGroup pIUnitOfMeasurementGroup);
    }

    public partial interface UnitOfMeasurementParams
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; set; }
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UnitOfMeasurementParamsCollection
    {
        int Count { get; }
        UnitOfMeasurementParams Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        UnitOfMeasurementParams Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UnitOfMeasurementsService
    {
        UnitOfMeasurementParams Add(UnitOfMeasurement pIUnitOfMeasurement);
        void Delete(UnitOfMeasurementParams pIUnitOfMeasurementParams);
        UnitOfMeasurementParamsCollection GetList();
        dynamic GetDataInterface(UnitOfMeasurementsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        UnitOfMeasurement Get(UnitOfMeasurementParams pIUnitOfMeasurementParams);
        void Update(UnitOfMeasurement pIUnitOfMeasurement);
    }

    public partial interface UoMGroupDefinition
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AlternateUoM { get; set; }
        double AlternateQuantity { get; set; }
        double BaseQuantity { get; set; }
        int WeightFactor { get; set; }
        int UdfFactor { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UoMGroupDefinitionCollection
    {
        int Count { get; }
        UoMGroupDefinition Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        UoMGroupDefinition Item(object vtIndex);
        void Remove(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UoMPrices
    {
        int Count { get; }
        int PriceList { get; set; }
        int UoMEntry { get; set; }
        double ReduceBy { get; set; }
        double Price { get; set; }
        string Currency { get; set; }
        double AdditionalReduceBy1 { get; set; }
        double AdditionalPrice1 { get; set; }
        string AdditionalCurrency1 { get; set; }
        double AdditionalReduceBy2 { get; set; }
        double AdditionalPrice2 { get; set; }
        string AdditionalCurrency2 { get; set; }
        BoYesNoEnum Auto { get; set; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface UserActionRecord
    {
        string UserCode { get; }
        UserActionTypeEnum Action { get; }
        string ActionBy { get; }
        string ClientIP { get; }
        string ClientName { get; }
        int AliveDuration { get; }
        DateTime ActionDate { get; }
        DateTime ActionTime { get; }
        UserFields UserFields { get; }
        int Count { get; }
        string WindowsUser { get; }
        int WindowsSession { get; }
        string ProcessName { get; }
        int ProcessID { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface UserBranchAssignment
    {
        void Add();
        int Count { get; }
        int BPLID { get; set; }
        string UserCode { get; }
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface UserDefaultGroups
    {
        int Add();
        int Update();
        int Remove();
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        string Code { get; set; }
        string Name { get; set; }
        BoYesNoEnum AssetInDoc { get; set; }
        DataBrowser Browser { get; }
        string BPforInvoicePayment { get; set; }
        string CashAccount { get; set; }
        string CheckingAcct { get; set; }
        BoPrintReceiptEnum PrintReceipt { get; set; }
        BoYesNoEnum PrintInvoiceandPaymentinS { get; set; }
        string Address { get; set; }
        string Country { get; set; }
        string AdditionalIdNumber { get; set; }
        BoYesNoEnum UseTax { get; set; }
        string DefaultPTICode { get; set; }
        string PhoneNumber1 { get; set; }
        string PhoneNumber2 { get; set; }
        string FaxNumber { get; set; }
        string eMail { get; set; }
        string AddressinForeignLanguage { get; set; }
        string PrintingHeaderInForeignLangu { get; set; }
        string PhoneNumber1ForeignLang { get; set; }
        string PhoneNumber2ForeignLang { get; set; }
        string FaxNumberForeignLang { get; set; }
        string DefaultTaxCode { get; set; }
        DefaultCreditCards DefaultCreditCards { get; }
        DefaultDocuments DefaultDocuments { get; }
        DefaultPTICodes DefaultPTICodes { get; }
        int SalesEmployee { get; set; }
        string PrintingHeader { get; set; }
        string Warehouse { get; set; }
        BoYesNoEnum UseWarehouseAddressinAPD { get; set; }
        int WindowsColor { get; set; }
        int BPLID { get; set; }
        BoSuppLangs LanguageCode { get; set; }
        UserFields UserFields { get; }
        int UserSignature { get; }
    }

    public partial interface IUserFields
    {
        Fields Fields { get; }
    }

    public partial interface IUserFieldsMD
    {
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        DataBrowser Browser { get; }
        int Size { get; set; }
        string Description { get; set; }
        string DefaultValue { get; set; }
        BoYesNoEnum Mandatory { get; set; }
        int EditSize { get; set; }
        bool GetByKey(string TableName, int FieldID);
        string GetAsXML();
        BoFldSubTypes SubType { get; set; }
        string LinkedTable { get; set; }
        UDFLinkedSystemObjectTypesEnum LinkedSystemObject { get; set; }
        string LinkedUDO { get; set; }
        string Name { get; set; }
        BoFieldTypes Type { get; set; }
        void SaveToFile(string FileName);
        string TableName { get; set; }
        int FieldID { get; }
        ValidValuesMD ValidValues { get; }
    }

    public partial interface UserGroup
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string UserGroupDec { get; set; }
        string UserGroupName { get; set; }
        int UserGroupId { get; }
        DateTime StartDate { get; set; }
        DateTime DueDate { get; set; }
        UserGroupCategoryEnum UserGroupType { get; set; }
        int TPLId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UserGroupByUser
    {
        void Add();
        int Count { get; }
        DateTime DueDate { get; set; }
        int GroupId { get; set; }
        DateTime StartDate { get; set; }
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface UserGroupParams
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int UserGroupId { get; set; }
        string UserGroupName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UserGroupService
    {
        UserGroupParams AddUserGroup(UserGroup pIUserGroup);
        void DeleteUserGroup(UserGroupParams pIUserGroupParams);
        UserGroupsParams GetUserGroupList();
        dynamic GetDataInterface(UserGroupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        UserGroup GetUserGroup(UserGroupParams pIUserGroupParams);
        void UpdateUserGroup(UserGroup pIUserGroup);
    }

    public partial interface UserGroupsParams
    {
        int Count { get; }
        UserGroupParams Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        UserGroupParams Item(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface IUserKeysMD
    {
        int Add();
        void SaveXML(ref string FileName);
        int Remove();
        DataBrowser Browser { get; }
        UserKeysMD_Elements Elements { get; }
        BoYesNoEnum Unique { get; set; }
        string TableName { get; set; }
        bool GetByKey(string TableName, int KeyIndex);
        string GetAsXML();
        int KeyIndex { get; }
        void SaveToFile(string FileName);
        string KeyName { get; set; }
    }

    public partial interface IUserKeysMD_Elements
    {
        void Add();
        int Count { get; }
        string ColumnAlias { get; set; }
        int SubKeyIndex { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface UserLanguages
    {
        int Add();
        int Update();
        int Remove();
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        DataBrowser Browser { get; }
        int Code { get; }
        string LanguageShortName { get; set; }
        string LanguageFullName { get; set; }
        int RelatedSystemLanguage { get; set; }
        UserFields UserFields { get; }
        bool GetByKey(int lCode);
        string GetAsXML();
    }

    public partial interface UserLicenseParams
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        LicenseTypeEnum LicenseType { get; set; }
        LicenseUpdateTypeEnum LicenseUpdateType { get; set; }
        string UserName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UserMenuItem
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string Name { get; set; }
        int Position { get; set; }
        UserMenuItemTypeEnum Type { get; set; }
        string LinkedObjType { get; set; }
        string LinkedObjKey { get; set; }
        int LinkedFormMenuID { get; set; }
        int LinkedFormNum { get; set; }
        string ReportPath { get; set; }
        UserMenuItems UserMenuItems { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UserMenuItems
    {
        int Count { get; }
        UserMenuItem Add();
        IEnumerator GetEnumerator();
        string GetXMLSchema();
        UserMenuItem Item(object vtIndex);
        void Remove(object vtIndex);
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UserMenuParams
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int UserID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }

    public partial interface UserMenuService
    {
        UserMenuItems GetCurrentUserMenu();
        dynamic GetDataInterface(UserMenuServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        UserMenuItems GetUserMenu(UserMenuParams pIUserMenuParams);
        void UpdateCurrentUserMenu(UserMenuItems pIUserMenuItems);
        void UpdateUserMenu(UserMenuParams pIUserMenuParams, UserMenuItems pIUserMenuItems);
    }

    public partial interface IUserObjectMD_ChildTables
    {
        void Add();
        int SonNumber { get; }
        int Count { get; }
        string Code { get; }
        string TableName { get; set; }
        string LogTableName { get; set; }
        string ObjectName { get; set; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface IUserObjectMD_EnhancedFormColumns
    {
        void Add();
        string Code { get; }
        int ColumnNumber { get; set; }
        int ChildNumber { get; set; }
        string ColumnAlias { get; set; }
        string ColumnDescription { get; set; }
        BoYesNoEnum ColumnIsUsed { get; set; }
        int Count { get; }
        BoYesNoEnum Editable { get; set; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface IUserObjectMD_FindColumns
    {
        void Add();
        string Code { get; }
        int ColumnNumber { get; }
        string ColumnAlias { get; set; }
        string ColumnDescription { get; set; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface IUserObjectMD_FormColumns
    {
        void Add();
        string FormColumnAlias { get; set; }
        string FormColumnDescription { get; set; }
        int FormColumnNumber { get; }
        int SonNumber { get; set; }
        int Count { get; }
        string Code { get; }
        BoYesNoEnum Editable { get; set; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface IUserObjectsMD
    {
        BoYesNoEnum CanClose { get; set; }
        UserObjectMD_FindColumns FindColumns { get; }
        UserObjectMD_FormColumns FormColumns { get; }
        UserObjectMD_ChildTables ChildTables { get; }
        BoYesNoEnum OverwriteDllfile { get; set; }
        DataBrowser Browser { get; }
        BoYesNoEnum UseUniqueFormType { get; set; }
        BoYesNoEnum CanArchive { get; set; }
        BoYesNoEnum CanCreateDefaultForm { get; set; }
        BoUDOObjType ObjectType { get; set; }
        string ExtensionName { get; set; }
        BoYesNoEnum CanCancel { get; set; }
        BoYesNoEnum CanDelete { get; set; }
        BoYesNoEnum MenuItem { get; set; }
        string MenuCaption { get; set; }
        int FatherMenuID { get; set; }
        int Position { get; set; }
        string MenuUID { get; set; }
        BoYesNoEnum EnableEnhancedForm { get; set; }
        BoYesNoEnum RebuildEnhancedForm { get; set; }
        string FormSRF { get; set; }
        UserObjectMD_EnhancedFormColumns EnhancedFormColumns { get; }
        BoYesNoEnum CanApprove { get; set; }
        string TemplateID { get; set; }
        int Add();
        BoYesNoEnum CanLog { get; set; }
        BoYesNoEnum ManageSeries { get; set; }
        BoYesNoEnum CanFind { get; set; }
        BoYesNoEnum CanYearTransfer { get; set; }
        string Name { get; set; }
        bool GetByKey(string Code);
        int Update();
        int Remove();
        void SaveXML(ref string FileName);
        string GetAsXML();
        string TableName { get; set; }
        string Code { get; set; }
        string LogTableName { get; set; }
    }

    public partial interface IUserPermission
    {
        int UserCode { get; }
        string PermissionID { get; set; }
        BoPermission Permission { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface IUserPermissionForms
    {
        string FormType { get; set; }
        int DisplayOrder { get; set; }
        string PermissionID { get; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface IUserPermissionTree
    {
        int UserSignature { get; set; }
        int DisplayOrder { get; }
        string PermissionID { get; set; }
        BoUPTOptions Options { get; set; }
        string Name { get; set; }
        int Levels { get; }
        BoYesNoEnum IsItem { get; set; }
        string ParentID { get; set; }
        UserPermissionForms UserPermissionForms { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        bool GetByKey(string PermissionID);
        void SaveXML(ref string FileName);
        int Update();
        string GetAsXML();
        void SaveToFile(string FileName);
        int Remove();
    }

    public partial interface UserQueries
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int InternalKey { get; }
        int QueryCategory { get; set; }
        string QueryDescription { get; set; }
        string Query { get; set; }
        string ProcedureAlias { get; set; }
        string ProcedureName { get; set; }
        UserQueryTypeEnum QueryType { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lInternalKey, int lQcategory);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface IUsers
    {
        DataBrowser Browser { get; }
        int InternalKey { get; }
        string UserPassword { get; set; }
        string UserCode { get; set; }
        string UserName { get; set; }
        BoYesNoEnum Superuser { get; set; }
        string eMail { get; set; }
        string MobilePhoneNumber { get; set; }
        string Defaults { get; set; }
        string FaxNumber { get; set; }
        int Branch { get; set; }
        int Department { get; set; }
        UserFields UserFields { get; }
        UserPermission UserPermission { get; }
        BoYesNoEnum Locked { get; set; }
        BoUserGroup Group { get; }
        double MaxDiscountGeneral { get; set; }
        double MaxDiscountSales { get; set; }
        double MaxDiscountPurchase { get; set; }
        BoYesNoEnum CashLimit { get; set; }
        double MaxCashAmtForIncmngPayts { get; set; }
        DateTime LastLogoutDate { get; }
        DateTime LastLoginTime { get; }
        DateTime LastLogoutTime { get; }
        DateTime LastPasswordChangeTime { get; }
        string LastPasswordChangedBy { get; }
        UserActionRecord UserActionRecord { get; }
        UserBranchAssignment UserBranchAssignment { get; }
        UserGroupByUser UserGroupByUser { get; }
        BoSuppLangs LanguageCode { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int InternalKey);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface IUserTable
    {
        UserFields UserFields { get; }
        string TableName { get; }
        string TableDescription { get; }
        string Code { get; set; }
        string Name { get; set; }
        DateTime ArchiveDate { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(string Key);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface IUserTables
    {
        int Count { get; }
        UserTable Item(object Index);
    }

    public partial interface IUserTablesMD
    {
        string TableName { get; set; }
        string TableDescription { get; set; }
        BoUTBTableType TableType { get; set; }
        DataBrowser Browser { get; }
        BoYesNoEnum Archivable { get; set; }
        string ArchiveDateField { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(string TableName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface UserValidValues
    {
        int Count { get; }
        UserFields UserFields { get; }
        string FieldValue { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public enum UDFLinkedSystemObjectTypesEnum
    {
        ulNone,
        ulChartOfAccounts,
        ulBusinessPartners,
        ulBanks,
        ulItems,
        ulUsers = 12,
        ulInvoices,
        ulCreditNotes,
        ulDeliveryNotes,
        ulReturns,
        ulOrders,
        ulPurchaseInvoices,
        ulPurchaseCreditNotes,
        ulPurchaseDeliveryNotes,
        ulPurchaseReturns,
        ulPurchaseOrders,
        ulQuotations,
        ulIncomingPayments,
        ulDepositsService,
        ulJournalEntries = 30,
        ulContacts = 33,
        ulVendorPayments = 46,
        ulChecksforPayment = 0x39,
        ulInventoryGenEntry = 0x3b,
        ulInventoryGenExit = 60,
        ulWarehouses = 0x40,
        ulProductTrees = 0x42,
        ulStockTransfer = 0x43,
        ulSalesOpportunities = 0x61,
        ulDrafts = 0x70,
        ulMaterialRevaluation = 0xa2,
        ulEmployeesInfo = 0xab,
        ulCustomerEquipmentCards = 0xb0,
        ulServiceContracts = 190,
        ulServiceCalls = 0xbf,
        ulProductionOrders = 0xca,
        ulProjectManagementService = 234000021,
        ulReturnRequest = 234000031,
        ulGoodsReturnRequest = 234000032,
        ulInventoryTransferRequest = 0x4a817c81,
        ulBlanketAgreementsService = 0x4a817c99,
    }

    public enum UnitOfMeasurementGroupsServiceDataInterfaces
    {
        uomgsUnitOfMeasurementGroup,
        uomgsUnitOfMeasurementGroupParamsCollection,
        uomgsUnitOfMeasurementGroupParams,
    }

    public enum UnitOfMeasurementsServiceDataInterfaces
    {
        uomsUnitOfMeasurement,
        uomsUnitOfMeasurementParamsCollection,
        uomsUnitOfMeasurementParams,
    }

    public enum UserActionTypeEnum
    {
        actionLogin,
        actionLoginFail,
        actionLogoff,
        actionCreateUser,
        actionRemoveUser,
        actionSelectSU,
        actionDeselectSU,
        actionLock,
        actionUnlock,
        actionChPasswd,
        actionUnlockFail,
    }

    public enum UserGroupCategoryEnum
    {
        gc_Authorization,
        gc_Formsetting,
        gc_Alert,
        gc_UITmplate,
        gc_All,
    }

    public enum UserGroupServiceDataInterfaces
    {
        ugsUserGroup,
        ugsUserGroupsParams,
        ugsUserGroupParams,
    }

    public enum UserMenuItemTypeEnum
    {
        umitForm,
        umitQuery,
        umitFolder,
        umitReport,
        umitLink,
    }

    public enum UserMenuServiceDataInterfaces
    {
        umsdiUserMenuParams,
        umsdiUserMenuItem,
        umsdiUserMenuItems,
    }

    public enum UserQueryTypeEnum
    {
        uqtRegular = 0,
        uqtWizard = 1,
        uqtGenerator = 2,
        uqtStoredProcedure = 3,
    }
}
