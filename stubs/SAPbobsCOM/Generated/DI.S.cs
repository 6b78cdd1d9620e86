// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface SalesAppSetting
    {
        int Code { get; }
        string Name { get; set; }
        int AdvancedDashBoard { get; set; }
        int CustomerAdvancedDashBoard { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesAppSettingParams
    {
        int Code { get; set; }
        string Name { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesForecast
    {
        System.DateTime ForecastStartDate { get; set; }
        System.DateTime ForecastEndDate { get; set; }
        string ForecastCode { get; set; }
        string ForecastName { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        SalesForecast_Lines Lines { get; }
        int Numerator { get; }
        ForecastViewTypeEnum View { get; set; }
        int Add();
        int Update();
        int Remove();
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface SalesForecast_Lines
    {
        double Quantity { get; set; }
        System.DateTime ForecastedDay { get; set; }
        string ItemNo { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        string Warehouse { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface SalesOpportunities
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int SequentialNo { get; }
        string CardCode { get; set; }
        int SalesPerson { get; set; }
        int ContactPerson { get; set; }
        int Source { get; set; }
        int InterestField1 { get; set; }
        int InterestField2 { get; set; }
        int InterestField3 { get; set; }
        int InterestLevel { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime PredictedClosingDate { get; set; }
        double MaxLocalTotal { get; }
        double MaxSystemTotal { get; }
        double WeightedSumLC { get; }
        double WeightedSumSC { get; }
        double GrossProfit { get; set; }
        double GrossProfitTotalLocal { get; set; }
        double GrossProfitTotalSystem { get; }
        string Remarks { get; set; }
        BoSoOsStatus Status { get; set; }
        int ReasonForClosing { get; set; }
        double TotalAmountLocal { get; set; }
        double TotalAmounSystem { get; }
        double ClosingGrossProfitLocal { get; }
        double ClosingGrossProfitSystem { get; }
        double ClosingPercentage { get; }
        double CurrentStageNo { get; }
        SalesOpportunitiesLines Lines { get; }
        SalesOpportunitiesCompetition Competition { get; }
        SalesOpportunitiesPartners Partners { get; }
        string OpportunityName { get; set; }
        int Industry { get; set; }
        int LinkedDocumentType { get; }
        int DataOwnershipfield { get; set; }
        string StatusRemarks { get; set; }
        string ProjectCode { get; set; }
        string BPChanelName { get; set; }
        int UserSignature { get; }
        string CustomerName { get; set; }
        string DocumentCheckbox { get; }
        string LinkedDocumentNumber { get; }
        int Territory { get; set; }
        System.DateTime ClosingDate { get; set; }
        int BPChannelContact { get; set; }
        string BPChanelCode { get; set; }
        BoSoClosedInTypes ClosingType { get; set; }
        SalesOpportunitiesInterests Interests { get; }
        SalesOpportunitiesReasons Reasons { get; }
        int AttachmentEntry { get; set; }
        int CurrentStageNumber { get; }
        OpportunityTypeEnum OpportunityType { get; set; }
        System.DateTime UpdateDate { get; }
        System.DateTime UpdateTime { get; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int OpprId);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface SalesOpportunitiesCompetition
    {
        UserFields UserFields { get; }
        int Count { get; }
        int RowNo { get; }
        int Competition { get; set; }
        string Details { get; set; }
        int SequenceNo { get; }
        string WonOrLost { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface SalesOpportunitiesInterests
    {
        int RowNo { get; }
        int SequenceNo { get; }
        BoYesNoEnum PrimaryInterest { get; set; }
        int InterestId { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface SalesOpportunitiesLines
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int SalesPerson { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime ClosingDate { get; set; }
        int StageKey { get; set; }
        double PercentageRate { get; set; }
        double MaxLocalTotal { get; set; }
        double MaxSystemTotal { get; }
        string Remarks { get; set; }
        BoYesNoEnum Contact { get; }
        BoSoStatus Status { get; }
        double WeightedAmountLocal { get; }
        double WeightedAmountSystem { get; }
        int DocumentNumber { get; set; }
        BoAPARDocumentTypes DocumentType { get; set; }
        BoYesNoEnum DocumentCheckbox { get; set; }
        int ContactPerson { get; set; }
        string BPChanelName { get; set; }
        string BPChanelCode { get; set; }
        int SequenceNo { get; }
        int DataOwnershipfield { get; set; }
        int BPChannelContact { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface SalesOpportunitiesPartners
    {
        UserFields UserFields { get; }
        int Count { get; }
        int RowNo { get; }
        int Partners { get; set; }
        string Details { get; set; }
        int RelationshipCode { get; set; }
        int SequenceNo { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface SalesOpportunitiesReasons
    {
        int RowNo { get; }
        int SequenceNo { get; }
        int Reason { get; set; }
        UserFields UserFields { get; }
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface SalesOpportunityCompetitorSetup
    {
        int SequenceNo { get; }
        string Name { get; set; }
        ThreatLevelEnum ThreatLevel { get; set; }
        string Details { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunityCompetitorSetupParams
    {
        int SequenceNo { get; set; }
        string Name { get; }
        ThreatLevelEnum ThreatLevel { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunityCompetitorSetupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunityCompetitorSetupParams Item(object vtIndex);
        SalesOpportunityCompetitorSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface SalesOpportunityCompetitorsSetupService
    {
        /// <summary>
        /// The GetDataInterface methods, including the XML-file and XML-string forms, return
        /// dynamic in this stub, while the SAPbobsCOM interop returns object. Code that reads
        /// members of the result without first casting it to the data interface compiles against
        /// this stub but not against the real library. This holds for every service interface in
        /// this file.
        /// </summary>
        dynamic GetDataInterface(SalesOpportunityCompetitorsSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunityCompetitorSetupParams AddSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetup pISalesOpportunityCompetitorSetup);
        void UpdateSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetup pISalesOpportunityCompetitorSetup);
        void DeleteSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetupParams pISalesOpportunityCompetitorSetupParams);
        SalesOpportunityCompetitorSetup GetSalesOpportunityCompetitorSetup(SalesOpportunityCompetitorSetupParams pISalesOpportunityCompetitorSetupParams);
        SalesOpportunityCompetitorSetupParamsCollection GetSalesOpportunityCompetitorSetupList();
    }

    public partial interface SalesOpportunityInterestSetup
    {
        int SequenceNo { get; }
        string Description { get; set; }
        int Sort { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunityInterestSetupParams
    {
        int SequenceNo { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunityInterestSetupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunityInterestSetupParams Item(object vtIndex);
        SalesOpportunityInterestSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface SalesOpportunityInterestsSetupService
    {
        dynamic GetDataInterface(SalesOpportunityInterestsSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunityInterestSetupParams AddSalesOpportunityInterestSetup(SalesOpportunityInterestSetup pISalesOpportunityInterestSetup);
        void UpdateSalesOpportunityInterestSetup(SalesOpportunityInterestSetup pISalesOpportunityInterestSetup);
        void DeleteSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams pISalesOpportunityInterestSetupParams);
        SalesOpportunityInterestSetup GetSalesOpportunityInterestSetup(SalesOpportunityInterestSetupParams pISalesOpportunityInterestSetupParams);
        SalesOpportunityInterestSetupParamsCollection GetSalesOpportunityInterestSetupList();
    }

    public partial interface SalesOpportunityReasonSetup
    {
        int SequenceNo { get; }
        string Description { get; set; }
        int Sort { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunityReasonSetupParams
    {
        int SequenceNo { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunityReasonSetupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunityReasonSetupParams Item(object vtIndex);
        SalesOpportunityReasonSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface SalesOpportunityReasonsSetupService
    {
        dynamic GetDataInterface(SalesOpportunityReasonsSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunityReasonSetupParams AddSalesOpportunityReasonSetup(SalesOpportunityReasonSetup pISalesOpportunityReasonSetup);
        void UpdateSalesOpportunityReasonSetup(SalesOpportunityReasonSetup pISalesOpportunityReasonSetup);
        void DeleteSalesOpportunityReasonSetup(SalesOpportunityReasonSetupParams pISalesOpportunityReasonSetupParams);
        SalesOpportunityReasonSetup GetSalesOpportunityReasonSetup(SalesOpportunityReasonSetupParams pISalesOpportunityReasonSetupParams);
        SalesOpportunityReasonSetupParamsCollection GetSalesOpportunityReasonSetupList();
    }

    public partial interface SalesOpportunitySourceSetup
    {
        int SequenceNo { get; }
        string Description { get; set; }
        int Sort { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunitySourceSetupParams
    {
        int SequenceNo { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SalesOpportunitySourceSetupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        SalesOpportunitySourceSetupParams Item(object vtIndex);
        SalesOpportunitySourceSetupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface SalesOpportunitySourcesSetupService
    {
        dynamic GetDataInterface(SalesOpportunitySourcesSetupServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SalesOpportunitySourceSetupParams AddSalesOpportunitySourceSetup(SalesOpportunitySourceSetup pISalesOpportunitySourceSetup);
        void UpdateSalesOpportunitySourceSetup(SalesOpportunitySourceSetup pISalesOpportunitySourceSetup);
        void DeleteSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams pISalesOpportunitySourceSetupParams);
        SalesOpportunitySourceSetup GetSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams pISalesOpportunitySourceSetupParams);
        SalesOpportunitySourceSetupParamsCollection GetSalesOpportunitySourceSetupList();
    }

    public partial interface SalesPersons
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int SalesEmployeeCode { get; }
        string SalesEmployeeName { get; set; }
        string Remarks { get; set; }
        double CommissionForSalesEmployee { get; set; }
        int CommissionGroup { get; set; }
        BoYesNoEnum Locked { get; }
        int EmployeeID { get; }
        BoYesNoEnum Active { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lSlpCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface SalesStages
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int SequenceNo { get; }
        string Name { get; set; }
        int Stageno { get; set; }
        double ClosingPercentage { get; set; }
        BoYesNoEnum Cancelled { get; set; }
        BoYesNoEnum IsSales { get; set; }
        BoYesNoEnum IsPurchasing { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lNum);
        int Add();
        int Update();
    }

    public partial interface SalesTaxAuthorities
    {
        string UseTaxAccount { get; set; }
        int UserSignature { get; }
        int Type { get; set; }
        string AOrRTaxAccount { get; set; }
        double Rate { get; set; }
        string AOrPTaxAccount { get; set; }
        double NonDeductiblePrecent { get; set; }
        string NonDeductibleAccount { get; set; }
        string Name { get; set; }
        string DeferredTaxAccount { get; set; }
        string Code { get; set; }
        int Add();
        bool GetByKey(string Code, int Type);
        void SaveXML(ref string FileName);
        int Update();
        string GetAsXML();
        void SaveToFile(string FileName);
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        double MinTaxableAmount { get; set; }
        double MaxTaxableAmount { get; set; }
        double FlatTaxAmount { get; set; }
        TaxDefinitions TaxDefinitions { get; }
        BoYesNoEnum InclInPrice { get; set; }
        BoYesNoEnum Exempt { get; set; }
        string APExpAccount { get; set; }
        string ARExpAccount { get; set; }
        BoYesNoEnum InclInGrossRevenue { get; set; }
        int TextCode { get; set; }
        double ReverseChargePercent { get; set; }
        string SalesTaxRCMAccount { get; set; }
        string SalesTaxRCMClrAccount { get; set; }
        BoYesNoEnum InclInFirstInstallment { get; set; }
    }

    public partial interface SalesTaxAuthoritiesTypes
    {
        int Add();
        bool GetByKey(int Key);
        void SaveXML(ref string FileName);
        int Update();
        int UserSignature { get; }
        string Name { get; set; }
        string GetAsXML();
        void SaveToFile(string FileName);
        BoYesNoEnum VAT { get; set; }
        int Numerator { get; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        BoYesNoEnum TaxCreditControl { get; set; }
        int NfTaxId { get; set; }
        int TaxParamSetId { get; set; }
    }

    public partial interface SalesTaxCodes
    {
        BoYesNoEnum ValidForAR { get; set; }
        BoYesNoEnum ValidForAP { get; set; }
        int UserSignature { get; }
        double Rate { get; }
        string Name { get; set; }
        BoYesNoEnum Freight { get; set; }
        string Code { get; set; }
        int Add();
        bool GetByKey(string Key);
        SalesTaxCodes_Lines Lines { get; }
        void SaveXML(ref string FileName);
        int Update();
        string GetAsXML();
        void SaveToFile(string FileName);
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        BoYesNoEnum IsItemLevel { get; set; }
        BoYesNoEnum Inactive { get; set; }
        BoYesNoEnum FADebit { get; set; }
        int TypeFormulaCombId { get; set; }
        string CFOPIn { get; set; }
        string CFOPOut { get; set; }
    }

    public partial interface SalesTaxCodes_Lines
    {
        int STATaxOnTaxType { get; set; }
        string STATaxonTaxCode { get; set; }
        string STCCode { get; }
        int STAType { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        string STACode { get; set; }
        int RowNumber { get; }
        double EffectiveRate { get; }
        UserFields UserFields { get; }
        int Count { get; }
        int FormulaId { get; set; }
        string CSTCodeIn { get; set; }
        string CSTSuffix { get; set; }
    }

    public partial interface ISBObob
    {
        Recordset GetBPList(BoCardTypes CardType);
        Recordset GetDueDate(string CardCode, System.DateTime refDate);
        Recordset GetSystemCurrency();
        Recordset GetLocalCurrency();
        Recordset GetCurrencyRate(string Currency, System.DateTime Date);
        Recordset GetIndexRate(string Index, System.DateTime Date);
        Recordset GetItemPrice(string CardCode, string ItemCode, double amount, System.DateTime Date);
        Recordset GetItemList();
        Recordset GetUserList();
        Recordset GetWareHouseList();
        void SetCurrencyRate(string Currency, System.DateTime Date, double Value, bool Update);
        Recordset GetContactEmployees(string CardCode);
        Recordset Format_DateToString(System.DateTime inDate);
        Recordset Format_StringToDate(string inStr);
        Recordset Format_MoneyToString(double inMoney, BoMoneyPrecisionTypes inPrecision);
        Recordset GetObjectKeyBySingleValue(BoObjectTypes ObjNum, string PropName, string Value, BoQueryConditions Condition);
        string ConvertEnumValueToValidValue(string enumName, int enumValue);
        int ConvertValidValueToEnumValue(string enumName, string ValidValue);
        string GetValidValueDescription(BoObjectTypes ObjNum, string ObjectName, string PropertyName, int enumValue);
        Recordset GetAccountSegmentsByCode(string AccountCode, bool AddSeperator);
        Recordset GetTableFieldList(string TableName);
        Recordset GetFieldValidValues(string TableName, string FieldName);
        Recordset GetObjectPermission(BoObjectTypes Object);
        Recordset GetTableList();
        Recordset GetSystemPermission(string UserName, string PermissionID);
        void SetSystemPermission(string UserName, string PermissionID, int Permission);
        void GetEwaParameters(string bstrKey, out string pbstrRsltEwaUserName, out string pbstrRsltEwaPassword);
        void PutEwaParameters(string bstrKey, string bstrEwaUserName, string bstrEwaPassword);
    }

    public partial interface Section
    {
        int AbsEntry { get; }
        string Code { get; set; }
        string Description { get; set; }
        string ECode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SectionParams
    {
        int AbsEntry { get; set; }
        string Code { get; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SectionsParams
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        SectionParams Item(object vtIndex);
        SectionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface SectionsService
    {
        dynamic GetDataInterface(SectionsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SectionParams AddSection(Section pISection);
        void UpdateSection(Section pISection);
        void DeleteSection(SectionParams pISectionParams);
        Section GetSection(SectionParams pISectionParams);
        SectionsParams GetSectionList();
    }

    public partial interface SensitiveDataAccess
    {
        string Table { get; set; }
        string Key1 { get; set; }
        string Key2 { get; set; }
        string Key3 { get; set; }
        string Key4 { get; set; }
        string PropertyName { get; set; }
        int PropertyID { get; set; }
        string PropertyValue { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SensitiveDataAccessService
    {
        dynamic GetDataInterface(SensitiveDataAccessServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SensitiveDataAccess Access(SensitiveDataAccess pISensitiveDataAccess);
        DataSensitiveStatus IsDataSensitive(SensitiveDataAccess pISensitiveDataAccess);
    }

    public partial interface SerialNumberDetail
    {
        int DocEntry { get; }
        string ItemCode { get; }
        string ItemDescription { get; }
        string MfrSerialNo { get; set; }
        string SerialNumber { get; set; }
        string LotNumber { get; set; }
        int SystemNumber { get; }
        DateTime AdmissionDate { get; set; }
        DateTime ManufacturingDate { get; set; }
        DateTime ExpirationDate { get; set; }
        DateTime MfrWarrantyStart { get; set; }
        DateTime MFrWarrantyEnd { get; set; }
        string Location { get; set; }
        string Details { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SerialNumberDetailParams
    {
        int DocEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SerialNumberDetailsService
    {
        dynamic GetDataInterface(SerialNumberDetailsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void Update(SerialNumberDetail pISerialNumberDetail);
        SerialNumberDetail Get(SerialNumberDetailParams pISerialNumberDetailParams);
    }

    public partial interface SerialNumbers
    {
        int Count { get; }
        void SetCurrentLine(int LineNum);
        void Add();
        string ManufacturerSerialNumber { get; set; }
        string InternalSerialNumber { get; set; }
        DateTime ExpiryDate { get; set; }
        DateTime ManufactureDate { get; set; }
        DateTime ReceptionDate { get; set; }
        DateTime WarrantyStart { get; set; }
        DateTime WarrantyEnd { get; set; }
        string Location { get; set; }
        string Notes { get; set; }
        string BatchID { get; set; }
        int SystemSerialNumber { get; set; }
        int BaseLineNumber { get; set; }
        UserFields UserFields { get; }
        double Quantity { get; set; }
        int TrackingNote { get; set; }
        int TrackingNoteLine { get; set; }
    }

    public partial interface Series
    {
        string Document { get; set; }
        int InitialNumber { get; set; }
        int Series { get; }
        int LastNumber { get; set; }
        string Name { get; set; }
        int NextNumber { get; set; }
        string Prefix { get; set; }
        string Remarks { get; set; }
        string Suffix { get; set; }
        BoSeriesGroupEnum GroupCode { get; set; }
        BoYesNoEnum Locked { get; set; }
        string PeriodIndicator { get; set; }
        string DocumentSubType { get; set; }
        BoYesNoEnum IsDigitalSeries { get; set; }
        int DigitNumber { get; set; }
        BoSeriesTypeEnum SeriesType { get; set; }
        int BPLID { get; set; }
        string ATDocumentType { get; set; }
        BoYesNoEnum IsElectronicCommEnabled { get; set; }
        BoYesNoEnum IsManual { get; }
        BoYesNoEnum CostAccountOnly { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SeriesCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        Series Item(object vtIndex);
        Series Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface SeriesLine
    {
        int Series { get; }
        string Prefix { get; set; }
        int FirstNum { get; set; }
        int NextNum { get; }
        int LastNum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SeriesLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        SeriesLine Item(object vtIndex);
        SeriesLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface SeriesParams
    {
        int Series { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SeriesService
    {
        dynamic GetDataInterface(SeriesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SeriesParams AddSeries(Series pISeries);
        void RemoveSeries(SeriesParams pISeriesParam);
        void AttachSeriesToDocument(DocumentSeriesParams pIDocumentSeriesParams);
        void UnattachSeriesFromDocument(DocumentSeriesParams pIDocumentSeriesParams);
        void SetDefaultSeriesForAllUsers(DocumentSeriesParams pIDocumentSeriesParams);
        void SetDefaultSeriesForCurrentUser(DocumentSeriesParams pIDocumentSeriesParams);
        void SetDefaultSeriesForUser(DocumentSeriesUserParams pIDocumentSeriesUserParams);
        void UpdateSeries(Series pISeries);
        Series GetDefaultSeries(DocumentTypeParams pIDocumentTypeParams);
        SeriesCollection GetDocumentSeries(DocumentTypeParams pIDocumentTypeParams);
        Series GetSeries(SeriesParams pSeriesParams);
        DocumentChangeMenuName GetDocumentChangedMenuName(DocumentTypeParams pIDocumentTypeParams);
        void ChangeDocumentMenuName(DocumentChangeMenuName pIDocumentChangeMenuName);
        ElectronicSeries GetElectronicSeries(ElectronicSeriesParams pElectronicSeriesParams);
        ElectronicSeriesParams AddElectronicSeries(ElectronicSeries pIElectronicSeries);
        void RemoveElectronicSeries(ElectronicSeriesParams pIElectronicSeriesParam);
        void UpdateElectronicSeries(ElectronicSeries pIElectronicSeries);
        ElectronicSeriesParams GetDefaultElectronicSeries(SeriesParams pISeriesParams);
        void SetDefaultElectronicSeries(DefaultElectronicSeriesParams pIDefaultElectronicSeriesParams);
    }

    public partial interface ServiceAppReport
    {
        int Code { get; }
        string SystemReportName { get; set; }
        string CustomizedReportName { get; set; }
        MobileAppReportChoiceEnum ReportChoice { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceAppReportContent
    {
        string ReportContent { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceAppReportParams
    {
        int Code { get; set; }
        MobileAppReportChoiceEnum ReportChoice { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallActivities
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int ActivityCode { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ServiceCallBPAddressComponents
    {
        string ShipToStreet { get; set; }
        string ShipToStreetNo { get; set; }
        string ShipToBlock { get; set; }
        string ShipToBuilding { get; set; }
        string ShipToCity { get; set; }
        string ShipToZipCode { get; set; }
        string ShipToState { get; set; }
        string ShipToCounty { get; set; }
        string ShipToCountry { get; set; }
        string ShipToAddressType { get; set; }
        string ShipToAddress2 { get; set; }
        string ShipToAddress3 { get; set; }
        string ShipToGlobalLocationNumber { get; set; }
        string BillToStreet { get; set; }
        string BillToStreetNo { get; set; }
        string BillToBlock { get; set; }
        string BillToBuilding { get; set; }
        string BillToCity { get; set; }
        string BillToZipCode { get; set; }
        string BillToState { get; set; }
        string BillToCounty { get; set; }
        string BillToCountry { get; set; }
        string BillToAddressType { get; set; }
        string BillToAddress2 { get; set; }
        string BillToAddress3 { get; set; }
        string BillToGlobalLocationNumber { get; set; }
    }

    public partial interface ServiceCallInventoryExpenses
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        BoSvcExpPartTypes PartType { get; }
        BoSvcEpxDocTypes DocumentType { get; set; }
        DateTime DocumentPostingDate { get; }
        int DocumentNumber { get; set; }
        BoStckTrnDir StockTransferDirection { get; set; }
        int DocEntry { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }

    public partial interface ServiceCallOrigin
    {
        int OriginID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallOriginParams
    {
        int OriginID { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallOriginParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ServiceCallOriginParams Item(object vtIndex);
        ServiceCallOriginParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ServiceCallOriginsService
    {
        dynamic GetDataInterface(ServiceCallOriginsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ServiceCallOriginParams AddServiceCallOrigin(ServiceCallOrigin pIServiceCallOrigin);
        void UpdateServiceCallOrigin(ServiceCallOrigin pIServiceCallOrigin);
        void DeleteServiceCallOrigin(ServiceCallOriginParams pIServiceCallOriginParams);
        ServiceCallOrigin GetServiceCallOrigin(ServiceCallOriginParams pIServiceCallOriginParams);
        ServiceCallOriginParamsCollection GetServiceCallOriginList();
    }

    public partial interface ServiceCallProblemSubType
    {
        int ProblemSubTypeID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallProblemSubTypeParams
    {
        int ProblemSubTypeID { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallProblemSubTypeParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ServiceCallProblemSubTypeParams Item(object vtIndex);
        ServiceCallProblemSubTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ServiceCallProblemSubTypesService
    {
        dynamic GetDataInterface(ServiceCallProblemSubTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ServiceCallProblemSubType GetServiceCallProblemSubType(ServiceCallProblemSubTypeParams pIServiceCallProblemSubTypeParams);
        ServiceCallProblemSubTypeParams AddServiceCallProblemSubType(ServiceCallProblemSubType pIServiceCallProblemSubType);
        void UpdateServiceCallProblemSubType(ServiceCallProblemSubType pIServiceCallProblemSubType);
        void DeleteServiceCallProblemSubType(ServiceCallProblemSubTypeParams pIServiceCallProblemSubTypeParams);
        ServiceCallProblemSubTypeParamsCollection GetServiceCallProblemSubTypeList();
    }

    public partial interface ServiceCallProblemType
    {
        int ProblemTypeID { get; }
        string Name { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallProblemTypeParams
    {
        int ProblemTypeID { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallProblemTypeParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ServiceCallProblemTypeParams Item(object vtIndex);
        ServiceCallProblemTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ServiceCallProblemTypesService
    {
        dynamic GetDataInterface(ServiceCallProblemTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ServiceCallProblemTypeParams AddServiceCallProblemType(ServiceCallProblemType pIServiceCallProblemType);
        void UpdateServiceCallProblemType(ServiceCallProblemType pIServiceCallProblemType);
        void DeleteServiceCallProblemType(ServiceCallProblemTypeParams pIServiceCallProblemTypeParams);
        ServiceCallProblemType GetServiceCallProblemType(ServiceCallProblemTypeParams pIServiceCallProblemTypeParams);
        ServiceCallProblemTypeParamsCollection GetServiceCallProblemTypeList();
    }

    public partial interface ServiceCalls
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        Int32 ServiceCallID { get; }
        String Subject { get; set; }
        String CustomerCode { get; set; }
        String CustomerName { get; set; }
        Int32 ContactCode { get; set; }
        String ManufacturerSerialNum { get; set; }
        String InternalSerialNum { get; set; }
        Int32 ContractID { get; set; }
        DateTime ContractEndDate { get; }
        DateTime ResolutionDate { get; set; }
        DateTime ResolutionTime { get; set; }
        Int32 Origin { get; set; }
        String ItemCode { get; set; }
        String ItemDescription { get; set; }
        Int32 ItemGroupCode { get; }
        Int32 Status { get; set; }
        BoSvcCallPriorities Priority { get; set; }
        Int32 CallType { get; set; }
        Int32 ProblemType { get; set; }
        Int32 AssigneeCode { get; set; }
        String Description { get; set; }
        Int32 TechnicianCode { get; set; }
        String Resolution { get; set; }
        ServiceCallActivities Activities { get; }
        ServiceCallInventoryExpenses Expenses { get; }
        ServiceCallSolutions Solutions { get; }
        DateTime CreationDate { get; set; }
        DateTime CreationTime { get; set; }
        Int32 Responder { get; }
        Int32 UpdatedTime { get; }
        BoYesNoEnum BelongsToAQueue { get; set; }
        Int32 ResponseByTime { get; }
        DateTime ResponseByDate { get; }
        DateTime ResolutionOnDate { get; }
        Int32 ResponseOnTime { get; }
        DateTime ResponseOnDate { get; }
        Int32 ClosingTime { get; set; }
        DateTime AssignedDate { get; }
        String Queue { get; set; }
        Int32 ResponseAssignee { get; }
        BoYesNoEnum EntitledforService { get; }
        Int32 ResolutionOnTime { get; }
        Int32 AssignedTime { get; }
        DateTime ClosingDate { get; set; }
        Int32 Series { get; set; }
        Int32 DocNum { get; set; }
        BoYesNoEnum HandWritten { get; set; }
        String PeriodIndicator { get; }
        DateTime StartDate { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndDuedate { get; set; }
        DateTime EndTime { get; set; }
        Double Duration { get; set; }
        BoDurations DurationType { get; set; }
        BoYesNoEnum Reminder { get; set; }
        Double ReminderPeriod { get; set; }
        BoDurations ReminderType { get; set; }
        Int32 Location { get; set; }
        String AddressName { get; set; }
        BoAddressType AddressType { get; set; }
        String Street { get; set; }
        String City { get; set; }
        String Room { get; set; }
        String State { get; set; }
        String Country { get; set; }
        BoYesNoEnum DisplayInCalendar { get; set; }
        String CustomerRefNo { get; set; }
        Int32 ProblemSubType { get; set; }
        Int32 AttachmentEntry { get; set; }
        DateTime ClosingTimeEx { get; set; }
        ServiceCallSchedulings Schedulings { get; }
        ServiceTypeEnum ServiceBPType { get; set; }
        String BPContactPerson { get; set; }
        String BPPhone1 { get; set; }
        String BPPhone2 { get; set; }
        String BPCellular { get; set; }
        String BPFax { get; set; }
        String BPeMail { get; set; }
        String BPProjectCode { get; set; }
        Int32 BPTerritory { get; set; }
        String BPShipToCode { get; set; }
        String BPShipToAddress { get; set; }
        String BPBillToCode { get; set; }
        String BPBillToAddress { get; set; }
        ServiceCallBPAddressComponents BPAddressComponents { get; }
        String Telephone { get; set; }
        DateTime UpdateDate { get; }
        String SupplementaryCode { get; }
        Int32 Add();
        void SaveXML(ref String FileName);
        Int32 Update();
        Int32 Remove();
        Boolean GetByKey(Int32 ServiceCallID);
        Int32 Close();
        String GetAsXML();
        void SaveToFile(String FileName);
    }

    public partial interface ServiceCallSchedulings
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int Technician { get; set; }
        int HandledBy { get; set; }
        DateTime StartDate { get; set; }
        DateTime StartTime { get; set; }
        DateTime EndDate { get; set; }
        DateTime EndTime { get; set; }
        double Duration { get; set; }
        double ActualDuration { get; set; }
        BoDurations DurationType { get; set; }
        BoYesNoEnum Reminder { get; set; }
        double ReminderPeriod { get; set; }
        BoDurations ReminderType { get; set; }
        BoYesNoEnum ReminderSent { get; }
        DateTime ReminderDate { get; }
        DateTime ReminderTime { get; }
        BoYesNoEnum DisplayInCalendar { get; set; }
        BoYesNoEnum IsUnscheduled { get; set; }
        int Location { get; set; }
        string AddressName { get; set; }
        string AddressText { get; set; }
        string Street { get; set; }
        string City { get; set; }
        string Room { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string Address2 { get; set; }
        string Address3 { get; set; }
        string AddressType { get; set; }
        string StreetNo { get; set; }
        string ZipCode { get; set; }
        string Block { get; set; }
        string County { get; set; }
        string TaxOffice { get; set; }
        string GlobalLocNum { get; set; }
        BoYesNoEnum IsClosed { get; set; }
        string Remark { get; set; }
        BoAddressType AddressTypeBS { get; set; }
        string SignatureName { get; set; }
        string SalesOrders { get; set; }
        DateTime CheckInDate { get; set; }
        DateTime CheckInTime { get; set; }
        string CheckInLocation { get; set; }
        string CheckInLatitude { get; set; }
        string CheckInLongitude { get; set; }
        DateTime CheckOutDate { get; set; }
        DateTime CheckOutTime { get; set; }
        BoDurations ActualDurationType { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface ServiceCallSolutions
    {
        UserFields UserFields { get; }
        Int32 Count { get; }
        Int32 LineNum { get; }
        Int32 SolutionID { get; set; }
        void SetCurrentLine(Int32 LineNum);
        void Add();
        void Delete();
    }

    public partial interface ServiceCallSolutionStatus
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

    public partial interface ServiceCallSolutionStatusParams
    {
        int StatusId { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ServiceCallSolutionStatusParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ServiceCallSolutionStatusParams Item(object vtIndex);
        ServiceCallSolutionStatusParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ServiceCallSolutionStatusService
    {
        dynamic GetDataInterface(ServiceCallSolutionStatusServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ServiceCallSolutionStatusParams AddServiceCallSolutionStatus(ServiceCallSolutionStatus pIServiceCallSolutionStatus);
        void UpdateServiceCallSolutionStatus(ServiceCallSolutionStatus pIServiceCallSolutionStatus);
        void DeleteServiceCallSolutionStatus(ServiceCallSolutionStatusParams pIServiceCallSolutionStatusParams);
        ServiceCallSolutionStatus GetServiceCallSolutionStatus(ServiceCallSolutionStatusParams pIServiceCallSolutionStatusParams);
        ServiceCallSolutionStatusParamsCollection GetServiceCallSolutionStatusList();
    }

    public partial interface ServiceCallStatus
    {
        Int32 StatusId { get; }
        String Name { get; set; }
        String Description { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceCallStatusParams
    {
        Int32 StatusId { get; set; }
        String Name { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceCallStatusParamsCollection
    {
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ServiceCallStatusParams Item(Object vtIndex);
        ServiceCallStatusParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface ServiceCallStatusService
    {
        dynamic GetDataInterface(ServiceCallStatusServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        ServiceCallStatusParams AddServiceCallStatus(ServiceCallStatus pIServiceCallStatus);
        void UpdateServiceCallStatus(ServiceCallStatus pIServiceCallStatus);
        void DeleteServiceCallStatus(ServiceCallStatusParams pIServiceCallStatusParams);
        ServiceCallStatus GetServiceCallStatus(ServiceCallStatusParams pIServiceCallStatusParams);
        ServiceCallStatusParamsCollection GetServiceCallStatusList();
    }

    public partial interface ServiceCallType
    {
        Int32 CallTypeID { get; }
        String Name { get; set; }
        String Description { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceCallTypeParams
    {
        Int32 CallTypeID { get; set; }
        String Name { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceCallTypeParamsCollection
    {
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ServiceCallTypeParams Item(Object vtIndex);
        ServiceCallTypeParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface ServiceCallTypesService
    {
        dynamic GetDataInterface(ServiceCallTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        ServiceCallTypeParams AddServiceCallType(ServiceCallType pIServiceCallType);
        void UpdateServiceCallType(ServiceCallType pIServiceCallType);
        void DeleteServiceCallType(ServiceCallTypeParams pIServiceCallTypeParams);
        ServiceCallType GetServiceCallType(ServiceCallTypeParams pIServiceCallTypeParams);
        ServiceCallTypeParamsCollection GetServiceCallTypeList();
    }

    public partial interface ServiceContract_Lines
    {
        UserFields UserFields { get; }
        Int32 Count { get; }
        Int32 LineNum { get; }
        String ManufacturerSerialNum { get; set; }
        String InternalSerialNum { get; set; }
        String ItemCode { get; set; }
        String ItemName { get; set; }
        Int32 ItemGroup { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        String ItemGroupName { get; }
        DateTime TerminationDate { get; set; }
        void SetCurrentLine(Int32 LineNum);
        void Add();
    }

    public partial interface ServiceContracts
    {
        UserFields UserFields { get; }
        Int32 ContractID { get; }
        String CustomerCode { get; set; }
        String CustomerName { get; set; }
        Int32 ContactCode { get; set; }
        Int32 Owner { get; set; }
        BoSvcContractStatus Status { get; set; }
        String ContractTemplate { get; set; }
        BoContractTypes ContractType { get; set; }
        BoYesNoEnum Renewal { get; set; }
        Int32 ReminderTime { get; set; }
        BoRemindUnits RemindUnit { get; set; }
        Int32 DurationOfCoverage { get; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        Int32 ResolutionTime { get; set; }
        BoResolutionUnits ResolutionUnit { get; set; }
        String Description { get; set; }
        BoYesNoEnum MondayEnabled { get; set; }
        BoYesNoEnum TuesdayEnabled { get; set; }
        BoYesNoEnum WednesdayEnabled { get; set; }
        BoYesNoEnum ThursdayEnabled { get; set; }
        BoYesNoEnum FridayEnabled { get; set; }
        BoYesNoEnum SaturdayEnabled { get; set; }
        BoYesNoEnum SundayEnabled { get; set; }
        DateTime MondayStart { get; set; }
        DateTime MondayEnd { get; set; }
        DateTime TuesdayStart { get; set; }
        DateTime TuesdayEnd { get; set; }
        DateTime WednesdayStart { get; set; }
        DateTime WednesdayEnd { get; set; }
        DateTime ThursdayStart { get; set; }
        DateTime ThursdayEnd { get; set; }
        DateTime FridayStart { get; set; }
        DateTime FridayEnd { get; set; }
        DateTime SaturdayStart { get; set; }
        DateTime SaturdayEnd { get; set; }
        DateTime SundayStart { get; set; }
        DateTime SundayEnd { get; set; }
        BoYesNoEnum IncludeParts { get; set; }
        BoYesNoEnum IncludeLabor { get; set; }
        BoYesNoEnum IncludeTravel { get; set; }
        Attachments Attachments { get; }
        String TemplateRemarks { get; }
        String Remarks { get; set; }
        DataBrowser Browser { get; }
        ServiceContract_Lines Lines { get; }
        BoYesNoEnum IncludeHolidays { get; set; }
        BoServiceTypes ServiceType { get; set; }
        BoResponseUnit ResponseUnit { get; set; }
        Int32 ResponseTime { get; set; }
        DateTime TerminationDate { get; set; }
        Int32 AttachmentEntry { get; set; }
        ServiceTypeEnum ServiceBPType { get; set; }
        Int32 Add();
        void SaveXML(ref String FileName);
        Int32 Update();
        Int32 Remove();
        Boolean GetByKey(Int32 ContractID);
        Int32 Close();
        String GetAsXML();
        void SaveToFile(String FileName);
    }

    public partial interface ServiceGroup
    {
        Int32 AbsEntry { get; }
        String ServiceGroupCode { get; set; }
        String Description { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceGroupParams
    {
        Int32 AbsEntry { get; set; }
        String ServiceGroupCode { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceGroupsParams
    {
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ServiceGroupParams Item(Object vtIndex);
        ServiceGroupParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface ServiceGroupsService
    {
        dynamic GetDataInterface(ServiceGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        ServiceGroupParams AddServiceGroup(ServiceGroup pIServiceGroup);
        void UpdateServiceGroup(ServiceGroup pIServiceGroup);
        void DeleteServiceGroup(ServiceGroupParams pIServiceGroupParams);
        ServiceGroup GetServiceGroup(ServiceGroupParams pIServiceGroupParams);
        ServiceGroupsParams GetServiceGroupList();
    }

    public partial interface ServiceTaxPostingParams
    {
        Int32 DocEntry { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface ServiceTaxPostingParamsCollection
    {
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ServiceTaxPostingParams Item(Object vtIndex);
        ServiceTaxPostingParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface ServiceTaxPostingService
    {
        dynamic GetDataInterface(ServiceTaxPostingServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        void PostServiceTax(ServiceTaxPostingParams pIServiceTaxPostingParams);
        ServiceTaxPostingParamsCollection GetTaxableDeliveries();
    }

    public partial interface ShippingTypes
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        Int32 Code { get; }
        String Name { get; set; }
        String Website { get; set; }
        void SaveToFile(String bstrFileName);
        void SaveXML(ref String pbstrFileName);
        String GetAsXML();
        Boolean GetByKey(Int32 lCode);
        Int32 Add();
        Int32 Update();
        Int32 Remove();
    }

    public partial interface ShowDifferenceParams
    {
        String PrimaryKey { get; set; }
        BoChangeLogEnum Object { get; set; }
        Int32 LogInstance2 { get; set; }
        Int32 LogInstance { get; set; }
        String UDOObjectCode { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface SingleUserConnection
    {
        int Code { get; }
        SingleUserConnectionActionEnum Action { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SingleUserConnectionParams
    {
        int Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface SingleUserConnectionService
    {
        dynamic GetDataInterface(SingleUserConnectionServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        SingleUserConnection Get(SingleUserConnectionParams pISingleUserConnectioParams);
        void Update(SingleUserConnection pISingleUserConnection);
    }

    public partial interface SNBLines
    {
        int Count { get; }
        int SnbAbsEntry { get; set; }
        double NewCost { get; set; }
        double DebitCredit { get; set; }
        int SystemNumber { get; }
        string LotNumber { get; }
        string ManufactureNumber { get; }
        System.DateTime AdmissionDate { get; }
        System.DateTime ExpirationDate { get; }
        int BaseLine { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface SpecialPrices
    {
        String ItemCode { get; set; }
        String CardCode { get; set; }
        Double Price { get; set; }
        String Currency { get; set; }
        Double DiscountPercent { get; set; }
        Int32 PriceListNum { get; set; }
        BoYesNoEnum AutoUpdate { get; set; }
        SpecialPricesDataAreas SpecialPricesDataAreas { get; }
        DataBrowser Browser { get; }
        SourceCurrencyEnum SourcePrice { get; set; }
        UserFields UserFields { get; }
        BoYesNoEnum Valid { get; set; }
        DateTime ValidFrom { get; set; }
        DateTime ValidTo { get; set; }
        Int32 Add();
        Int32 Update();
        Int32 Remove();
        Boolean GetByKey(String ItemCode, String CardCode);
        void SaveXML(ref String FileName);
        String GetAsXML();
        void SaveToFile(String FileName);
        Boolean GetByKeyDiscounts(String ItemCode, Int32 PriceListNum);
    }

    public partial interface SpecialPricesDataAreas
    {
        String PriceCurrency { get; set; }
        BoYesNoEnum AutoUpdate { get; set; }
        DateTime Dateto { get; set; }
        Double Discount { get; set; }
        Double SpecialPrice { get; set; }
        DateTime DateFrom { get; set; }
        String BPCode { get; }
        Int32 PriceListNo { get; set; }
        String ItemNo { get; }
        Int32 RowNumber { get; }
        UserFields UserFields { get; }
        Int32 Count { get; }
        SpecialPricesQuantityAreas SpecialPricesQuantityAreas { get; }
        void SetCurrentLine(Int32 LineNum);
        void Add();
        void Delete();
    }

    public partial interface SpecialPricesQuantityAreas
    {
        Double Quantity { get; set; }
        Int32 SPDARowNumber { get; }
        Double SpecialPrice { get; set; }
        String ItemNo { get; }
        String BPCode { get; }
        Int32 RowNumber { get; }
        String PriceCurrency { get; set; }
        Double Discountin { get; set; }
        UserFields UserFields { get; }
        Int32 Count { get; }
        Int32 UoMEntry { get; set; }
        void SetCurrentLine(Int32 LineNum);
        void Add();
        void Delete();
    }

    public partial interface State
    {
        String Code { get; set; }
        String Country { get; set; }
        String Name { get; set; }
        String GSTCode { get; set; }
        BoYesNoEnum IsUnionTerritory { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface StateParams
    {
        String Code { get; set; }
        String Country { get; set; }
        String Name { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }

    public partial interface StatesParams
    {
        Int32 Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        StateParams Item(Object vtIndex);
        StateParams Add();
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
    }

    public partial interface StatesService
    {
        dynamic GetDataInterface(StatesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(String bstrFileName);
        dynamic GetDataInterfaceFromXMLString(String bstrXMLString);
        StateParams AddState(State pIState);
        void UpdateState(State pIState);
        void DeleteState(StateParams pIStateParams);
        State GetState(StateParams pIStateParams);
        StatesParams GetStateList();
    }

    public partial interface StockTaking
    {
        string ItemCode { get; set; }
        string WarehouseCode { get; set; }
        double Counted { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        bool GetByKey(string bstrItemCode, string bstrWhsCode);
    }

    public partial interface IStockTransfer
    {
        StockTransfer_Lines Lines { get; }
        int Series { get; set; }
        BoYesNoEnum Printed { get; }
        DateTime DocDate { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string Address { get; set; }
        string Reference1 { get; set; }
        string Reference2 { get; set; }
        string Comments { get; set; }
        string JournalMemo { get; set; }
        int PriceList { get; set; }
        int SalesPersonCode { get; set; }
        string FromWarehouse { get; set; }
        DataBrowser Browser { get; }
        int DocEntry { get; }
        DateTime CreationDate { get; }
        DateTime UpdateDate { get; }
        int FinancialPeriod { get; }
        int TransNum { get; }
        int DocNum { get; }
        DateTime TaxDate { get; set; }
        int ContactPerson { get; set; }
        UserFields UserFields { get; }
        string FolioPrefixString { get; set; }
        int FolioNumber { get; set; }
        StockTransfer_TaxExtension TaxExtension { get; }
        BoObjectTypes DocObjectCode { get; set; }
        DateTime DueDate { get; set; }
        StockTransfer_ApprovalRequests StockTransfer_ApprovalRequests { get; }
        StockTransferAuthorizationStatusEnum AuthorizationStatus { get; }
        int BPLID { get; }
        string BPLName { get; }
        string VATRegNum { get; }
        string ToWarehouse { get; set; }
        string AuthorizationCode { get; set; }
        DateTime StartDeliveryDate { get; set; }
        DateTime StartDeliveryTime { get; set; }
        DateTime EndDeliveryDate { get; set; }
        DateTime EndDeliveryTime { get; set; }
        string VehiclePlate { get; set; }
        string ATDocumentType { get; set; }
        int EDocExportFormat { get; set; }
        ElecCommStatusEnum ElecCommStatus { get; set; }
        string ElecCommMessage { get; }
        string PointOfIssueCode { get; set; }
        FolioLetterEnum Letter { get; set; }
        int FolioNumberFrom { get; set; }
        int FolioNumberTo { get; set; }
        int AttachmentEntry { get; set; }
        BoStatus DocumentStatus { get; }
        string ShipToCode { get; set; }
        string SAPPassport { get; }
        ElectronicProtocols ElectronicProtocols { get; }
        int Add();
        bool GetByKey(int AbsEntry);
        int Update();
        int Remove();
        int Cancel();
        int Close();
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        int GetApprovalTemplates();
        int SaveDraftToDocument();
        int HandleApprovalRequest();
    }

    public partial interface StockTransfer_ApprovalRequests
    {
        int Count { get; }
        int ApprovalTemplatesID { get; }
        string Remarks { get; set; }
        string ApprovalTemplatesName { get; }
        BoYesNoEnum ActiveForUpdate { get; }
        void SetCurrentLine(int LineNum);
    }

    public partial interface IStockTransfer_Lines
    {
        int Count { get; }
        int LineNum { get; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        double Quantity { get; set; }
        double Price { get; set; }
        string Currency { get; set; }
        double Rate { get; set; }
        double DiscountPercent { get; set; }
        string VendorNum { get; set; }
        string SerialNumber { get; set; }
        string WarehouseCode { get; set; }
        string ProjectCode { get; set; }
        double Factor { get; set; }
        double Factor2 { get; set; }
        double Factor3 { get; set; }
        double Factor4 { get; set; }
        SerialNumbers SerialNumbers { get; }
        BatchNumbers BatchNumbers { get; }
        UserFields UserFields { get; }
        string DistributionRule { get; set; }
        BoYesNoEnum UseBaseUnits { get; set; }
        string MeasureUnit { get; set; }
        double UnitsOfMeasurment { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        InvBaseDocTypeEnum BaseType { get; set; }
        int BaseLine { get; set; }
        int BaseEntry { get; set; }
        int DocEntry { get; }
        double UnitPrice { get; set; }
        string FromWarehouseCode { get; set; }
        StockTransferLinesBinAllocations BinAllocations { get; }
        int UoMEntry { get; set; }
        string UoMCode { get; }
        double InventoryQuantity { get; set; }
        double RemainingOpenQuantity { get; }
        double RemainingOpenInventoryQuantity { get; }
        BoStatus LineStatus { get; }
        CCDNumbers CCDNumbers { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    public partial interface StockTransfer_TaxExtension
    {
        BoYesNoEnum SupportVAT { get; set; }
        string FormNumber { get; set; }
        string TransactionCategory { get; set; }
        UserFields UserFields { get; }
    }

    public partial interface StockTransferLinesBinAllocations
    {
        int Count { get; }
        int BinAbsEntry { get; set; }
        double Quantity { get; set; }
        BoYesNoEnum AllowNegativeQuantity { get; set; }
        int SerialAndBatchNumbersBaseLine { get; set; }
        BinActionTypeEnum BinActionType { get; set; }
        int BaseLineNumber { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public enum SalesOpportunityCompetitorsSetupServiceDataInterfaces
    {
        socssSalesOpportunityCompetitorSetup = 0,
        socssSalesOpportunityCompetitorSetupParamsCollection = 1,
        socssSalesOpportunityCompetitorSetupParams = 2,
    }

    public enum SalesOpportunityInterestsSetupServiceDataInterfaces
    {
        soissSalesOpportunityInterestSetup = 0,
        soissSalesOpportunityInterestSetupParamsCollection = 1,
        soissSalesOpportunityInterestSetupParams = 2,
    }

    public enum SalesOpportunityReasonsSetupServiceDataInterfaces
    {
        sorssSalesOpportunityReasonSetup = 0,
        sorssSalesOpportunityReasonSetupParamsCollection = 1,
        sorssSalesOpportunityReasonSetupParams = 2,
    }

    public enum SalesOpportunitySourcesSetupServiceDataInterfaces
    {
        sosssSalesOpportunitySourceSetup = 0,
        sosssSalesOpportunitySourceSetupParamsCollection = 1,
        sosssSalesOpportunitySourceSetupParams = 2,
    }

    public enum SectionsServiceDataInterfaces
    {
        ssSection = 0x0,
        ssSectionsParams = 0x1,
        ssSectionParams = 0x2,
    }

    public enum SensitiveDataAccessServiceDataInterfaces
    {
        sdasSensitiveDataAccess = 0x0,
        sdasDataSensitiveStatus = 0x1,
    }

    public enum SEPASequenceTypeEnum
    {
        sstOOFF = 0,
        sstFRST = 1,
        sstRCUR = 2,
        sstFNAL = 3,
    }

    public enum SerialNumberDetailsServiceDataInterfaces
    {
        sndsSerialNumberDetail = 0x0,
        sndsSerialNumberDetailParams = 0x1,
    }

    public enum SeriesServiceDataInterfaces
    {
        ssdiSeries = 0x0,
        ssdiSeriesCollection = 0x1,
        ssdiSeriesParams = 0x2,
        ssdiDocumentSeriesParams = 0x3,
        ssdiDocumentSeriesUserParams = 0x4,
        ssdiDocumentTypeParams = 0x5,
        ssdiDocumentChangeMenuName = 0x6,
        ssdiElectronicSeries = 0x7,
        ssdiElectronicSeriesCollection = 0x8,
        ssdiElectronicSeriesParams = 0x9,
        ssdiDefaultElectronicSeriesParams = 0xA,
    }

    public enum ServiceCallOriginsServiceDataInterfaces
    {
        scosServiceCallOrigin = 0x0,
        scosServiceCallOriginParamsCollection = 0x1,
        scosServiceCallOriginParams = 0x2,
    }

    public enum ServiceCallProblemSubTypesServiceDataInterfaces
    {
        scpstsServiceCallProblemSubType = 0x0,
        scpstsServiceCallProblemSubTypeParamsCollection = 0x1,
        scpstsServiceCallProblemSubTypeParams = 0x2,
    }

    public enum ServiceCallProblemTypesServiceDataInterfaces
    {
        scptsServiceCallProblemType = 0x0,
        scptsServiceCallProblemTypeParamsCollection = 0x1,
        scptsServiceCallProblemTypeParams = 0x2,
    }

    public enum ServiceCallSolutionStatusServiceDataInterfaces
    {
        sscssServiceCallSolutionStatus = 0x0,
        sscssServiceCallSolutionStatusParamsCollection = 0x1,
        sscssServiceCallSolutionStatusParams = 0x2,
    }

    public enum ServiceCallStatusServiceDataInterfaces
    {
        scssServiceCallStatus,
        scssServiceCallStatusParamsCollection,
        scssServiceCallStatusParams,
    }

    public enum ServiceCallTypesServiceDataInterfaces
    {
        sctsServiceCallType,
        sctsServiceCallTypeParamsCollection,
        sctsServiceCallTypeParams,
    }

    public enum ServiceGroupsServiceDataInterfaces
    {
        sgsServiceGroup,
        sgsServiceGroupsParams,
        sgsServiceGroupParams,
    }

    public enum ServiceTaxPostingServiceDataInterfaces
    {
        stpsServiceTaxPostingParamsCollection,
        stpsServiceTaxPostingParams,
    }

    public enum ServiceTypeEnum
    {
        srvcSales = 1,
        srvcPurchasing,
        DATA_BOTH,
    }

    public enum ServiceTypes
    {
        AccountCategoryService = 238,
        AccountsService = 1001,
        AccrualTypesService = 540000048,
        ActivitiesService = 1007,
        ActivityRecipientListsService = 234000033,
        EWBTransporterService = 256000020,
        AlertManagementService = 80,
        AlternativeItemsService = 107,
        ApprovalRequestsService = 122,
        ApprovalStagesService = 120,
        ApprovalTemplatesService = 121,
        AssetCapitalizationService = 1470000049,
        AssetCapitalizationCreditMemoService = 1470000060,
        AssetClassesService = 1470000032,
        AssetDepreciationGroupsService = 1470000220,
        FixedAssetItemsService = 1470000074,
        AssetGroupsService = 1470000046,
        AssetManualDepreciationService = 1470000075,
        AssetRetirementService = 1470000094,
        AssetTransferService = 1470000090,
        AttributeGroupsService = 1470000226,
        BankChargesAllocationCodesService = 239,
        BankStatementsService = 10000003,
        BarCodesService = 1470000062,
        BatchNumberDetailsService = 10000044,
        BinLocationAttributesService = 10000204,
        BinLocationFieldsService = 10000203,
        BinLocationsService = 10000206,
        BlanketAgreementsService = 1250000025,
        BOEDocumentTypesService = 267,
        BOELinesService = 181,
        BOEInstructionsService = 269,
        BOEPortfoliosService = 268,
        BrazilBeverageIndexersService = 540000068,
        BrazilFuelIndexersService = 540000067,
        BrazilMultiIndexersService = 1720000001,
        BrazilNumericIndexersService = 540000066,
        BrazilStringIndexersService = 540000065,
        BranchesService = 118,
        BusinessPartnerPropertiesService = 44,
        BusinessPartnersService = 1002,
        CampaignResponseTypeService = 242000000,
        CampaignsService = 1320000012,
        CashDiscountsService = 133,
        CashFlowLineItemsService = 242,
        CertificateSeriesService = 10000075,
        ChangeLogsService = 130000000,
        CheckLinesService = 27,
        CockpitsService = 1210000000,
        CostCenterTypesService = 540000042,
        CostElementService = 256000006,
        CountriesService = 129,
        CreditLinesService = 72,
        CustomsDeclarationService = 283,
        CycleCountDeterminationsService = 1470000092,
        DashboardPackagesService = 1210000008,
        DeductionTaxSubGroupsService = 530000000,
        DefaultElementsforCRService = 256000023,
        DepartmentsService = 119,
        DepositsService = 25,
        DepreciationAreasService = 1470000003,
        DepreciationTypePoolsService = 1470000004,
        DepreciationTypesService = 1470000000,
        DeterminationCriteriasService = 1470000048,
        DimensionsService = 251,
        DistributionRulesService = 62,
        DNFCodeSetupService = 140000041,
        DunningTermsService = 196,
        ElectronicCommunicationActionService = 1470000073,
        ElectronicCommunicationActionsService = 1730000002,
        ElectronicFileFormatsService = 410000005,
        EmailGroupsService = 234000004,
        EmployeePositionService = 210,
        EmployeeRolesSetupService = 172,
        EmployeeStatusService = 173,
        EmployeeTransfersService = 480000001,
        EnhancedDiscountGroupsService = 1470000077,
        ExpenseTypeService = 242000007,
        ExtendedTranslationsService = 1320000005,
        ExternalCallsService = 10000020,
        ExternalReconciliationsService = 26,
        FAAccountDeterminationsService = 1470000002,
        FinancialYearsService = 10000073,
        FiscalPrinterService = 541,
        FormPreferencesService = 41,
        GLAccountAdvancedRulesService = 1470000057,
        GovPayCodesService = 243000001,
        GTIsService = 1230000004,
        IndiaSacCodeService = 254000014,
        IntegrationPackagesConfigureService = 1470000264,
        InternalReconciliationsService = 1004,
        IntrastatConfigurationService = 1470000035,
        InventoryCountingsService = 1470000065,
        InventoryOpeningBalancesService = 310000001,
        InventoryPostingsService = 10000071,
        JournalEntryDocumentTypeService = 1560000001,
        KPIsService = 1320000000,
        LandedCostsService = 69,
        LegalDataService = 540000073,
        MaterialGroupsService = 256,
        MaterialRevaluationFIFOService = 1006,
        MaterialRevaluationSNBService = 1980000001,
        MessagesService = 81,
        MobileAddOnSettingService = 480000003,
        MobileAppService = 242000018,
        NatureOfAssesseesService = 10000077,
        NCMCodesSetupService = 257,
        NFModelsService = 540000056,
        NFTaxCategoriesService = 264,
        OccurrenceCodesService = 1320000032,
        PartnersSetupsService = 108,
        PaymentBlocksService = 159,
        PaymentCalculationService = 1470000079,
        POSDailySummaryService = 231000008,
        PredefinedTextsService = 215,
        ProfitCentersService = 61,
        ProjectManagementConfigurationService = 234000026,
        ProjectManagementService = 234000021,
        ProjectManagementTimeSheetService = 234000024,
        ProjectsService = 63,
        QueryAuthGroupService = 410000341,
        RecurringTransactionService = 540000043,
        RetornoCodesService = 1320000028,
        ReportFilterService = 180,
        ReportLayoutsService = 232,
        ReportTypesService = 10000196,
        ResourcePropertiesService = 291,
        ResourcesService = 290,
        ResourceGroupsService = 292,
        ResourceCapacitiesService = 1350000008,
        RoutingDateCalculationService = 256007001,
        RouteStagesService = 296,
        SalesOpportunityCompetitorsSetupService = 109,
        SalesOpportunityInterestsSetupService = 98,
        SalesOpportunityReasonsSetupService = 102,
        SalesOpportunitySourcesSetupService = 100,
        SeriesService = 35,
        SectionsService = 10000074,
        SensitiveDataAccessService = 256000009,
        SerialNumberDetailsService = 10000045,
        ServiceCallOriginsService = 192,
        ServiceCallProblemSubTypesService = 234000015,
        ServiceCallProblemTypesService = 169,
        ServiceCallSolutionStatusService = 188,
        ServiceCallStatusService = 167,
        ServiceCallTypesService = 168,
        ServiceGroupsService = 255,
        ServiceTaxPostingService = 1520000001,
        StatesService = 130,
        TargetGroupsService = 1320000002,
        TaxCodeDeterminationsService = 540000005,
        TaxCodeDeterminationsTCDService = 266,
        TaxInvoiceReportService = 245,
        TaxWebSitesService = 1160000000,
        TerminationReasonService = 174,
        TrackingNotesService = 1980000009,
        TransactionCodesService = 45,
        TransportationDocumentService = 254000017,
        UnitOfMeasurementsService = 10000199,
        UnitOfMeasurementGroupsService = 10000197,
        UserGroupService = 231000000,
        UserMenuService = 2002,
        ValueMappingCommunicationService = 254000010,
        ValueMappingService = 254000008,
        WarehouseSublevelCodesService =10000205,
        WebClientBookmarkTileService =234000038,
        WebClientDashboardService =234000043,
        WebClientLaunchpadService =234000037,
        WebClientListviewFilterService =234000039,
        WebClientNotificationService =234000042,
        WebClientRecentActivityService =234000044,
        WebClientFormSettingService =234000041,
        WebClientPreferenceService =234000045,
        WebClientVariantGroupService =234000047,
        WebClientVariantService =234000046,
        WitholdingTaxDefinitionService =234000019,
        WorkflowTaskService =1620000000,
        EmployeeIDTypeService =1560000000,
    }

    public enum ShaamGroupEnum
    {
        sgServicesAndAsset,
        sgAgriculturalProducts,
        sgInsuranceCommissions,
        sgWHTaxInstructions,
        sgInterestExchangeRateDiffs,
    }

    public enum SingleUserConnectionActionEnum
    {
        sucaWarning = 0,
        sucaBlock = (sucaWarning + 1),
    }

    public enum SingleUserConnectionServiceDataInterfaces
    {
        sucsSingleUserConnectionParams = 0,
        sucsSingleUserConnection = (sucsSingleUserConnectionParams + 1),
    }

    public enum SOIExcisableTypeEnum
    {
        se_Excisable = 1,
        se_Exemption = 2,
        se_PaidToOther = 3,
        se_NotExcisable = 4,
    }

    public enum SortOrderEnum
    {
        soAscending,
        soDescending,
    }

    public enum SourceCurrencyEnum
    {
        sc_PrimaryCurrency,
        sc_AdditionalCurrency1,
        sc_AdditionalCurrency2,
    }

    public enum SpecialDepreciationCalculationMethodEnum
    {
        spcmAdditional,
        spcmAlternative,
    }

    public enum SpecialDepreciationMaximumFlagEnum
    {
        spmfPercentage,
        spmfAmount,
    }

    public enum SpecialProductTypeEnum
    {
        sptMT,
        sptIO,
    }

    public enum SPEDContabilAccountPurposeCode
    {
        spedContasDeAtivo = 0,
        spedContasDePassivo = 1,
        spedPatrimonioLiquido = 2,
        spedContasDeResultado = 3,
        spedContasDeCompensacao = 4,
        spedOutras = 5,
    }

    public enum SPEDContabilQualificationCodeEnum
    {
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
        spedOutros = 16,
    }

    public enum StageDepTypeEnum
    {
        sdt_Project,
        sdt_Subproject,
    }

    public enum StatesServiceDataInterfaces
    {
        ssState,
        ssStatesParams,
        ssStateParams,
    }

    public enum StockTransferAuthorizationStatusEnum
    {
        sasWithout,
        sasPending,
        sasApproved,
        sasRejected,
        sasGenerated,
        sasGeneratedbyAuthorizer,
        sasCancelled,
    }

    public enum StraightLineCalculationMethodEnum
    {
        slcmAuquisitionValueDividedByTotalUsefulLife,
        slcmPercentageOfAcquisitionValue,
        slcmNetBookValueDividedByRemainingLife,
    }

    public enum StraightLinePeriodControlDepreciationPeriodsEnum
    {
        slpcdpStandard,
        slpcdpIndividual,
    }

    public enum SubprojectStatusTypeEnum
    {
        sst_Open,
        sst_Closed,
    }

    public enum SubsequentAcquisitionPeriodControlEnum
    {
        sapcProRataTemporis,
        sapcHalfYearConvention,
        sapcFullYear,
    }

    public enum SubsequentAcquisitionProRataTypeEnum
    {
        saprtExactlyDailyBase,
        saprtFirstDayOfCurrentPeriod,
        saprtFirstDayOfNextPeriod,
    }
}
