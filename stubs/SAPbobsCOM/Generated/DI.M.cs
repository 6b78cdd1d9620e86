// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface Manufacturers
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Code { get; }
        string ManufacturerName { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface MaterialGroup
    {
        int AbsEntry { get; }
        string MaterialGroupCode { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MaterialGroupParams
    {
        int AbsEntry { get; set; }
        string MaterialGroupCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MaterialGroupsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        MaterialGroupParams Item(object vtIndex);
        MaterialGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface MaterialGroupsService
    {
        dynamic GetDataInterface(MaterialGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        MaterialGroupParams AddMaterialGroup(MaterialGroup pIMaterialGroup);
        void UpdateMaterialGroup(MaterialGroup pIMaterialGroup);
        void DeleteMaterialGroup(MaterialGroupParams pIMaterialGroupParams);
        MaterialGroup GetMaterialGroup(MaterialGroupParams pIMaterialGroupParams);
        MaterialGroupsParams GetMaterialGroupList();
    }

    public partial interface MaterialRevaluation
    {
        MaterialRevaluation_lines Lines { get; }
        int DocNum { get; }
        DateTime DocDate { get; set; }
        string Reference1 { get; }
        string Reference2 { get; set; }
        string Comments { get; set; }
        string JournalMemo { get; set; }
        DateTime DocTime { get; }
        int Series { get; set; }
        DateTime TaxDate { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int DocEntry { get; }
        DateTime CreationDate { get; }
        DateTime UpdateDate { get; }
        int TransNum { get; }
        string RevalType { get; set; }
        string RevaluationIncomeAccount { get; set; }
        string RevaluationExpenseAccount { get; set; }
        string DataSource { get; }
        int UserSignature { get; }
        BoYesNoEnum InflationRevaluation { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        int Add();
        bool GetByKey(int AbsEntry);
        void SaveXML(ref string FileName);
        int Update();
        int Cancel();
        int Close();
        int Remove();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface MaterialRevaluation_lines
    {
        int LineNum { get; }
        string ItemCode { get; set; }
        string ItemDescription { get; }
        double Quantity { get; set; }
        double Price { get; set; }
        string WarehouseCode { get; set; }
        int Count { get; }
        UserFields UserFields { get; }
        double ActualPrice { get; }
        double OnHand { get; }
        double DebitCredit { get; set; }
        int DocEntry { get; }
        string RevaluationDecrementAccount { get; set; }
        string RevaluationIncrementAccount { get; set; }
        double RevalAmountToStock { get; }
        FIFOLayers FIFOLayers { get; }
        string Project { get; set; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        SNBLines SNBLines { get; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface MaterialRevaluationFIFO
    {
        Layers Layers { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MaterialRevaluationFIFOParams
    {
        string ItemCode { get; set; }
        string LocationType { get; set; }
        string LocationCode { get; set; }
        BoYesNoEnum ShowIssuedLayers { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MaterialRevaluationFIFOService
    {
        dynamic GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        MaterialRevaluationFIFO GetMaterialRevaluationFIFO(MaterialRevaluationFIFOParams pIMaterialRevaluationFIFOParams);
    }

    public partial interface MaterialRevaluationSNBParam
    {
        string ItemCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MaterialRevaluationSNBParams
    {
        int SnbAbsEntry { get; set; }
        double NewCost { get; set; }
        double DebitCredit { get; set; }
        int SystemNumber { get; }
        string LotNumber { get; }
        string ManufactureNumber { get; }
        DateTime AdmissionDate { get; }
        DateTime ExpirationDate { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MaterialRevaluationSNBParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        MaterialRevaluationSNBParams Item(object vtIndex);
        MaterialRevaluationSNBParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface MaterialRevaluationSNBService
    {
        dynamic GetDataInterface(MaterialRevaluationSNBServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        MaterialRevaluationSNBParams Add(MaterialRevaluationSNBParam pIMaterialRevaluationSNBParam);
        MaterialRevaluationSNBParamsCollection GetList(MaterialRevaluationSNBParam pIMaterialRevaluationSNBParam);
    }

    public partial interface Message
    {
        int User { get; set; }
        BoMsgPriorities Priority { get; set; }
        string Subject { get; set; }
        string Text { get; set; }
        int Attachment { get; set; }
        MessageDataColumns MessageDataColumns { get; set; }
        RecipientCollection RecipientCollection { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MessageDataColumn
    {
        string ColumnName { get; set; }
        BoYesNoEnum Link { get; set; }
        MessageDataLines MessageDataLines { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MessageDataColumns
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        MessageDataColumn Item(object vtIndex);
        MessageDataColumn Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface MessageDataLine
    {
        string Value { get; set; }
        string Object { get; set; }
        string ObjectKey { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MessageDataLines
    {
        int Count { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        System.Collections.IEnumerator GetEnumerator();
        MessageDataLine Item(object vtIndex);
        MessageDataLine Add();
    }

    public partial interface MessageHeader
    {
        int Code { get; set; }
        BoYesNoEnum Received { get; }
        BoYesNoEnum Read { get; }
        DateTime ReceivedDate { get; }
        DateTime ReceivedTime { get; }
        DateTime SentDate { get; }
        DateTime SentTime { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MessageHeaders
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        MessageHeader Item(object vtIndex);
        MessageHeader Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface Messages
    {
        BoMsgPriorities Priority { get; set; }
        string Subject { get; set; }
        string MessageText { get; set; }
        Attachments Attachments { get; }
        Recipients Recipients { get; }
        int AttachmentEntry { get; set; }
        int Add();
        void AddDataColumn(string Title, string Text, BoObjectTypes Object, string ObjectKey);
    }

    public partial interface MessagesService
    {
        dynamic GetDataInterface(MessagesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        MessageHeaders GetInbox();
        MessageHeaders GetOutbox();
        MessageHeaders GetSentMessages();
        Message GetMessage(MessageHeader pMessageHeader);
        MessageHeader SendMessage(Message pMessage);
    }

    public partial interface MobileAddOnSetting
    {
        string Code { get; set; }
        string Description { get; set; }
        string Url { get; set; }
        MobileAddonSettingTypeEnum Type { get; set; }
        string Provider { get; set; }
        ViewStyleTypeEnum ViewStyle { get; set; }
        LogonMethodEnum LogonMethod { get; set; }
        BoYesNoEnum Enable { get; set; }
        BoYesNoEnum B1MobileApp { get; set; }
        BoYesNoEnum B1SalesApp { get; set; }
        BoYesNoEnum B1ServiceApp { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MobileAddOnSettingParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MobileAddOnSettingParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        MobileAddOnSettingParams Item(object vtIndex);
        MobileAddOnSettingParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface MobileAddOnSettingService
    {
        dynamic GetDataInterface(MobileAddOnSettingServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        MobileAddOnSetting GetMobileAddOnSetting(MobileAddOnSettingParams pIMobileAddOnSettingParams);
        MobileAddOnSettingParams AddMobileAddOnSetting(MobileAddOnSetting pIMobileAddOnSetting);
        void UpdateMobileAddOnSetting(MobileAddOnSetting pIMobileAddOnSetting);
        void DeleteMobileAddOnSetting(MobileAddOnSettingParams pIMobileAddOnSettingParams);
        MobileAddOnSettingParamsCollection GetMobileAddOnSettingList();
    }

    public partial interface MobileAppService
    {
        dynamic GetDataInterface(MobileAppServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TechnicianSchedulingsCollection GetTechnicianSchedulings(TechnicianSchedulingsParams pITechnicianSchedulingsParams);
        EmployeeFullNamesParamsCollection GetEmployeeFullNames(EmployeeFullNamesParamsCollection pEmployeeFullNamesParamsCollection);
        TechnicianSettings GetTechnicianSettings(TechnicianSettingsParams pTechnicianSettingsParams);
        void UpdateTechnicianSettings(TechnicianSettings ppTechnicianSettings);
        TechnicianSettingsGroup GetTechnicianSettingsGroup(TechnicianSettingsGroupParams pTechnicianSettingsGroupParams);
        void UpdateTechnicianSettingsGroup(TechnicianSettingsGroup pTechnicianSettingsGroup);
        ServiceAppReport GetServiceAppReport(ServiceAppReportParams pServiceAppReportParams);
        void UpdateServiceAppReport(ServiceAppReport pServiceAppReport);
        ServiceAppReportContent GetServiceAppReportContent(ServiceAppReportParams pServiceAppReportParams);
        void UpdateServiceAppReportContent(ServiceAppReportParams pServiceAppReportParams, ServiceAppReportContent pServiceAppReportContent);
        DppChangeParams GetDppChangeParams(DppChangeParams pDppChangeParams);
        MobileServerDateTime GetCurrentServerDateTime();
        SalesAppSetting GetSalesAppSetting(SalesAppSettingParams pSalesAppSettingParams);
        void UpdateSalesAppSetting(SalesAppSetting pSalesAppSetting);
    }

    public partial interface MobileServerDateTime
    {
        DateTime Date { get; }
        DateTime Time { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MultiLanguageTranslations
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Numerator { get; }
        string TableName { get; set; }
        string FieldAlias { get; set; }
        string PrimaryKeyofobject { get; set; }
        TranslationsInUserLanguages TranslationsInUserLanguages { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsEntry);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface MultiplePayment
    {
        int BankStatmentLineID { get; }
        int ListLineID { get; }
        string DocumentIdentifier { get; set; }
        double AmountLC { get; set; }
        double AmountFC { get; set; }
        BoYesNoEnum IsDebit { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface MultiplePayments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        MultiplePayment Item(object vtIndex);
        MultiplePayment Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public enum MaterialGroupsServiceDataInterfaces
    {
        mgsMaterialGroup = 0,
        mgsMaterialGroupsParams = 1,
        mgsMaterialGroupParams = 2,
    }

    public enum MaterialRevaluationFIFOServiceDataInterfaces
    {
        mrfifosMaterialRevaluationFIFO = 0,
        mrfifosLayers = 1,
        mrfifosLayer = 2,
        mrfifosMaterialRevaluationFIFOParams = 3,
    }

    public enum MaterialRevaluationSNBServiceDataInterfaces
    {
        mrsnbsMaterialRevaluationSNBParam = 0,
        mrsnbsMaterialRevaluationSNBParamsCollection = 1,
        mrsnbsMaterialRevaluationSNBParams = 2,
    }

    public enum MessagesServiceDataInterfaces
    {
        msdiMessage,
        msdiMessageHeader,
        msdiMessageHeaders,
    }

    public enum MobileAddOnSettingServiceDataInterfaces
    {
        maossMobileAddOnSetting,
        maossMobileAddOnSettingParamsCollection,
        maossMobileAddOnSettingParams,
    }

    public enum MobileAddonSettingTypeEnum
    {
        mastModule,
        mastHome,
    }

    public enum MobileAppReportChoiceEnum
    {
        marSystemReport,
        marCustomizedReport,
    }

    public enum MobileAppServiceDataInterfaces
    {
        masTechnicianSchedulingsCollection,
        masTechnicianSchedulingsParams,
        masTechnicianSchedulings,
        masEmployeeFullNamesParamsCollection,
        masTechnicianSettings,
        masTechnicianSettingsParams,
        masTechnicianSettingsGroup,
        masTechnicianSettingsGroupParams,
        masServiceAppReport,
        masServiceAppReportContent,
        masServiceAppReportParams,
        masSalesAppSetting,
        masSalesAppSettingParams,
    }

    public enum MultipleCounterRoleEnum
    {
        mcrTeamCounter,
        mcrIndividualCounter,
        mcrPermanentCounter,
    }
}
