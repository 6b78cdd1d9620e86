// Stand-in for SAP Business One's DI API (SAPbobsCOM): generated remainder of the concrete classes.
// Each member that the hand-written part does not hold keeps its value in the object (properties)
// or reports that the stand-in does not offer it (methods).
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial class ColumnPreferences : StandInObject, IColumnPreferences
    {
        public string FormID { get => Get<string>("FormID"); set => Set("FormID", value); }
        public string ItemNumber { get => Get<string>("ItemNumber"); set => Set("ItemNumber", value); }
        public string Column { get => Get<string>("Column"); set => Set("Column", value); }
        public int Width { get => Get<int>("Width"); set => Set("Width", value); }
        public BoYesNoEnum VisibleInForm { get => Get<BoYesNoEnum>("VisibleInForm"); set => Set("VisibleInForm", value); }
        public int TabsLayout { get => Get<int>("TabsLayout"); set => Set("TabsLayout", value); }
        public BoYesNoEnum EditableInForm { get => Get<BoYesNoEnum>("EditableInForm"); set => Set("EditableInForm", value); }
        public BoYesNoEnum VisibleInExpanded { get => Get<BoYesNoEnum>("VisibleInExpanded"); set => Set("VisibleInExpanded", value); }
        public int ExpandedIndex { get => Get<int>("ExpandedIndex"); set => Set("ExpandedIndex", value); }
        public BoYesNoEnum EditableInExpanded { get => Get<BoYesNoEnum>("EditableInExpanded"); set => Set("EditableInExpanded", value); }
        public int User { get => Get<int>("User"); set => Set("User", value); }
        /// <summary>
        /// This stub throws instead of writing the XML file; the DI API writes the object's data to
        /// it.
        /// </summary>
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        /// <summary>
        /// This stub throws instead of loading the object from XML, which the DI API does.
        /// </summary>
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class ColumnsPreferences : StandInObject, IColumnsPreferences
    {
        public void ToXMLFile(String bstrFileName) => throw NotOffered("ToXMLFile");
        public String ToXMLString() => throw NotOffered("ToXMLString");
        public String GetXMLSchema() => throw NotOffered("GetXMLSchema");
    }

    public partial class ColumnsPreferencesParams : StandInObject, IColumnsPreferencesParams
    {
        public int User { get => Get<int>("User"); set => Set("User", value); }
        public String FormID { get => Get<String>("FormID"); set => Set("FormID", value); }
        public void ToXMLFile(String bstrFileName) => throw NotOffered("ToXMLFile");
        public String ToXMLString() => throw NotOffered("ToXMLString");
        public String GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(String bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(String bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class Company : StandInObject, ICompany
    {
        public String Server { get => Get<String>("Server"); set => Set("Server", value); }
        public String CompanyDB { get => Get<String>("CompanyDB"); set => Set("CompanyDB", value); }
        public String WordDocsPath => Get<String>("WordDocsPath");
        public String BitMapPath => Get<String>("BitMapPath");
        public String ExcelDocsPath => Get<String>("ExcelDocsPath");
        public String UserName { get => Get<String>("UserName"); set => Set("UserName", value); }
        public String Password { get => Get<String>("Password"); set => Set("Password", value); }
        public String AttachMentPath => Get<String>("AttachMentPath");
        public BoSuppLangs language { get => Get<BoSuppLangs>("language"); set => Set("language", value); }
        public bool UseTrusted { get => Get<bool>("UseTrusted"); set => Set("UseTrusted", value); }
        public bool XMLAsString { get => Get<bool>("XMLAsString"); set => Set("XMLAsString", value); }
        public BoXmlExportTypes XmlExportType { get => Get<BoXmlExportTypes>("XmlExportType"); set => Set("XmlExportType", value); }
        public String DbUserName { get => Get<String>("DbUserName"); set => Set("DbUserName", value); }
        public String DbPassword { get => Get<String>("DbPassword"); set => Set("DbPassword", value); }
        public String AddonIdentifier { get => Get<String>("AddonIdentifier"); set => Set("AddonIdentifier", value); }
        public String LicenseServer { get => Get<String>("LicenseServer"); set => Set("LicenseServer", value); }
        public int MinimalSupportedVersion => Get<int>("MinimalSupportedVersion");
        public dynamic DTCTransactionObject { get => Get<object>("DTCTransactionObject"); set => Set("DTCTransactionObject", value); }
        public dynamic Application { get => Get<object>("Application"); set => Set("Application", value); }
        public String SLDServer { get => Get<String>("SLDServer"); set => Set("SLDServer", value); }
        public String SecurityCode { get => Get<String>("SecurityCode"); set => Set("SecurityCode", value); }
        /// <summary>
        /// This stub throws instead of building a business object from the XML file, which the DI
        /// API does.
        /// </summary>
        public dynamic GetBusinessObjectFromXML(String FileName, int Index) => throw NotOffered("GetBusinessObjectFromXML");
        /// <summary>
        /// This stub throws instead of reading the object type from the XML file; the DI API
        /// returns it.
        /// </summary>
        public BoObjectTypes GetXMLobjectType(String FileName, int Index) => throw NotOffered("GetXMLobjectType");
        /// <summary>
        /// This stub throws instead of counting the XML file's elements; the DI API returns the
        /// count.
        /// </summary>
        public int GetXMLelementCount(String FileName) => throw NotOffered("GetXMLelementCount");
        public String GetBusinessObjectXmlSchema(BoObjectTypes Object) => throw NotOffered("GetBusinessObjectXmlSchema");
        /// <summary>
        /// This stub throws instead of returning the context cookie that the DI API gives for
        /// single sign-on.
        /// </summary>
        public String GetContextCookie() => throw NotOffered("GetContextCookie");
        public int SetSboLoginContext(String conStr) => throw NotOffered("SetSboLoginContext");
        public bool IsDTCTransactionObjectSet() => throw NotOffered("IsDTCTransactionObjectSet");
        /// <summary>
        /// This stub throws; the DI API changes the connected user's password and returns a result
        /// code.
        /// </summary>
        public int ChangePassword(String NewPassword) => throw NotOffered("ChangePassword");
        public int InvalidateCache(String TableName) => throw NotOffered("InvalidateCache");
        /// <summary>
        /// This stub throws instead of returning a Recordset of the registered servers, as the DI
        /// API does.
        /// </summary>
        public Recordset GetRegisteredServersList() => throw NotOffered("GetRegisteredServersList");
        public dynamic GetCompany() => throw NotOffered("GetCompany");
        /// <summary>
        /// This stub throws; the DI API returns the database server's current date.
        /// </summary>
        public DateTime GetDBServerDate() => throw NotOffered("GetDBServerDate");
        public String GetCompanyTime() => throw NotOffered("GetCompanyTime");
        /// <summary>
        /// This stub throws; the DI API returns the database server's time as a string.
        /// </summary>
        public String GetDBServerTime() => throw NotOffered("GetDBServerTime");
    }

    public partial class CompanyService : StandInObject, ICompanyService
    {
        public dynamic GetDataInterfaceFromXMLFile(String bstrFileName) => throw NotOffered("GetDataInterfaceFromXMLFile");
        public dynamic GetDataInterfaceFromXMLString(String bstrXMLString) => throw NotOffered("GetDataInterfaceFromXMLString");
        /// <summary>
        /// This stub throws instead of returning the company's information object, which the DI API
        /// does.
        /// </summary>
        public CompanyInfo GetCompanyInfo() => throw NotOffered("GetCompanyInfo");
        public void UpdateCompanyInfo(CompanyInfo pICompanyInfo) => throw NotOffered("UpdateCompanyInfo");
        public void UpdateAdminInfo(AdminInfo pIAdminInfo) => throw NotOffered("UpdateAdminInfo");
        public PeriodCategoryParams CreatePeriod(PeriodCategory pIPeriodCategory) => throw NotOffered("CreatePeriod");
        /// <summary>
        /// This stub throws instead of listing the posting period categories, which the DI API
        /// does.
        /// </summary>
        public PeriodCategoryParamsCollection GetPeriods() => throw NotOffered("GetPeriods");
        public PeriodCategory GetPeriod(PeriodCategoryParams pIPeriodCategoryParams) => throw NotOffered("GetPeriod");
        public void UpdatePeriod(PeriodCategory pIPeriodCategory) => throw NotOffered("UpdatePeriod");
        public FinancePeriods GetFinancePeriods(PeriodCategoryParams pIPeriodCategoryParams) => throw NotOffered("GetFinancePeriods");
        public FinancePeriod GetFinancePeriod(FinancePeriodParams pIFinancePeriodParams) => throw NotOffered("GetFinancePeriod");
        public void UpdateFinancePeriod(FinancePeriod pIFinancePeriod) => throw NotOffered("UpdateFinancePeriod");
        public PeriodCategoryParams CreatePeriodWithFinanceParams(PeriodCategory pIPeriodCategory, FinancePeriodParams pIFinancePeriodParams) => throw NotOffered("CreatePeriodWithFinanceParams");
        public FeatureStatusCollection GetFeaturesStatus() => throw NotOffered("GetFeaturesStatus");
        public void SetBlob(BlobParams pIBlobParams, Blob pIBlob) => throw NotOffered("SetBlob");
        public void UpdatePathAdmin(PathAdmin pIPathAdmin) => throw NotOffered("UpdatePathAdmin");
        public void UpdateUserLicense(UserLicenseParams pIUserLicenseParams) => throw NotOffered("UpdateUserLicense");
        /// <summary>
        /// This stub throws instead of loading a blob field from a file; the DI API reads the file
        /// into the field.
        /// </summary>
        public void LoadBlobFromFile(BlobParams pIBlobParams) => throw NotOffered("LoadBlobFromFile");
        /// <summary>
        /// This stub throws instead of saving a blob field to a file; the DI API writes it out.
        /// </summary>
        public void SaveBlobToFile(BlobParams pIBlobParams) => throw NotOffered("SaveBlobToFile");
        public bool IsUserLicensed(String bstrUserName, String bstrLicType) => throw NotOffered("IsUserLicensed");
        public String GetServiceMetaData(ServiceTypes ServiceCode) => throw NotOffered("GetServiceMetaData");
        /// <summary>
        /// This stub throws; the DI API rounds the value by the company's decimal settings.
        /// </summary>
        public RoundedData RoundDecimal(DecimalData pIDecimalData) => throw NotOffered("RoundDecimal");
        public AdvancedGLAccountReturnParams GetAdvancedGLAccount(AdvancedGLAccountParams pIAdvancedGLAccountParams) => throw NotOffered("GetAdvancedGLAccount");
    }

    public partial class Document_Lines : IDocument_Lines
    {
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public string ItemDescription { get => Get<string>("ItemDescription"); set => Set("ItemDescription", value); }
        public double Quantity { get => Get<double>("Quantity"); set => Set("Quantity", value); }
        public System.DateTime ShipDate { get => Get<System.DateTime>("ShipDate"); set => Set("ShipDate", value); }
        public double Price { get => Get<double>("Price"); set => Set("Price", value); }
        public double PriceAfterVAT { get => Get<double>("PriceAfterVAT"); set => Set("PriceAfterVAT", value); }
        public string Currency { get => Get<string>("Currency"); set => Set("Currency", value); }
        public double Rate { get => Get<double>("Rate"); set => Set("Rate", value); }
        public double DiscountPercent { get => Get<double>("DiscountPercent"); set => Set("DiscountPercent", value); }
        public string VendorNum { get => Get<string>("VendorNum"); set => Set("VendorNum", value); }
        public string SerialNum { get => Get<string>("SerialNum"); set => Set("SerialNum", value); }
        public string WarehouseCode { get => Get<string>("WarehouseCode"); set => Set("WarehouseCode", value); }
        public int SalesPersonCode { get => Get<int>("SalesPersonCode"); set => Set("SalesPersonCode", value); }
        public double CommisionPercent { get => Get<double>("CommisionPercent"); set => Set("CommisionPercent", value); }
        public BoItemTreeTypes TreeType => Get<BoItemTreeTypes>("TreeType");
        public string AccountCode { get => Get<string>("AccountCode"); set => Set("AccountCode", value); }
        public BoYesNoEnum UseBaseUnits { get => Get<BoYesNoEnum>("UseBaseUnits"); set => Set("UseBaseUnits", value); }
        public string SupplierCatNum { get => Get<string>("SupplierCatNum"); set => Set("SupplierCatNum", value); }
        public string CostingCode { get => Get<string>("CostingCode"); set => Set("CostingCode", value); }
        public string ProjectCode { get => Get<string>("ProjectCode"); set => Set("ProjectCode", value); }
        public string BarCode { get => Get<string>("BarCode"); set => Set("BarCode", value); }
        public string VatGroup { get => Get<string>("VatGroup"); set => Set("VatGroup", value); }
        public double Height1 { get => Get<double>("Height1"); set => Set("Height1", value); }
        public int Hight1Unit { get => Get<int>("Hight1Unit"); set => Set("Hight1Unit", value); }
        public double Height2 { get => Get<double>("Height2"); set => Set("Height2", value); }
        public int Height2Unit { get => Get<int>("Height2Unit"); set => Set("Height2Unit", value); }
        public double Lengh1 { get => Get<double>("Lengh1"); set => Set("Lengh1", value); }
        public int Lengh1Unit { get => Get<int>("Lengh1Unit"); set => Set("Lengh1Unit", value); }
        public double Lengh2 { get => Get<double>("Lengh2"); set => Set("Lengh2", value); }
        public int Lengh2Unit { get => Get<int>("Lengh2Unit"); set => Set("Lengh2Unit", value); }
        public double Weight1 { get => Get<double>("Weight1"); set => Set("Weight1", value); }
        public int Weight1Unit { get => Get<int>("Weight1Unit"); set => Set("Weight1Unit", value); }
        public double Weight2 { get => Get<double>("Weight2"); set => Set("Weight2", value); }
        public int Weight2Unit { get => Get<int>("Weight2Unit"); set => Set("Weight2Unit", value); }
        public double Factor1 { get => Get<double>("Factor1"); set => Set("Factor1", value); }
        public double Factor2 { get => Get<double>("Factor2"); set => Set("Factor2", value); }
        public double Factor3 { get => Get<double>("Factor3"); set => Set("Factor3", value); }
        public double Factor4 { get => Get<double>("Factor4"); set => Set("Factor4", value); }
        public int BaseType { get => Get<int>("BaseType"); set => Set("BaseType", value); }
        public int BaseEntry { get => Get<int>("BaseEntry"); set => Set("BaseEntry", value); }
        public int BaseLine { get => Get<int>("BaseLine"); set => Set("BaseLine", value); }
        public double Volume { get => Get<double>("Volume"); set => Set("Volume", value); }
        public int VolumeUnit { get => Get<int>("VolumeUnit"); set => Set("VolumeUnit", value); }
        public double Width1 { get => Get<double>("Width1"); set => Set("Width1", value); }
        public int Width1Unit { get => Get<int>("Width1Unit"); set => Set("Width1Unit", value); }
        public double Width2 { get => Get<double>("Width2"); set => Set("Width2", value); }
        public int Width2Unit { get => Get<int>("Width2Unit"); set => Set("Width2Unit", value); }
        public string Address { get => Get<string>("Address"); set => Set("Address", value); }
        public string TaxCode { get => Get<string>("TaxCode"); set => Set("TaxCode", value); }
        public BoTaxTypes TaxType { get => Get<BoTaxTypes>("TaxType"); set => Set("TaxType", value); }
        public BoYesNoEnum TaxLiable { get => Get<BoYesNoEnum>("TaxLiable"); set => Set("TaxLiable", value); }
        public BoYesNoEnum PickStatus => Get<BoYesNoEnum>("PickStatus");
        public double PickQuantity => Get<double>("PickQuantity");
        public int PickListIdNumber => Get<int>("PickListIdNumber");
        public string OriginalItem => Get<string>("OriginalItem");
        public BoYesNoEnum BackOrder { get => Get<BoYesNoEnum>("BackOrder"); set => Set("BackOrder", value); }
        public string FreeText { get => Get<string>("FreeText"); set => Set("FreeText", value); }
        public int ShippingMethod { get => Get<int>("ShippingMethod"); set => Set("ShippingMethod", value); }
        public int POTargetNum => Get<int>("POTargetNum");
        public string POTargetEntry => Get<string>("POTargetEntry");
        public string POTargetRowNum => Get<string>("POTargetRowNum");
        public SerialNumbers SerialNumbers => Get<SerialNumbers>("SerialNumbers");
        public Document_LinesAdditionalExpenses Expenses => Get<Document_LinesAdditionalExpenses>("Expenses");
        public BoCorInvItemStatus CorrectionInvoiceItem { get => Get<BoCorInvItemStatus>("CorrectionInvoiceItem"); set => Set("CorrectionInvoiceItem", value); }
        public double CorrInvAmountToStock { get => Get<double>("CorrInvAmountToStock"); set => Set("CorrInvAmountToStock", value); }
        public double CorrInvAmountToDiffAcct { get => Get<double>("CorrInvAmountToDiffAcct"); set => Set("CorrInvAmountToDiffAcct", value); }
        public double AppliedTax => Get<double>("AppliedTax");
        public double AppliedTaxFC => Get<double>("AppliedTaxFC");
        public double AppliedTaxSC => Get<double>("AppliedTaxSC");
        public BoYesNoEnum WTLiable { get => Get<BoYesNoEnum>("WTLiable"); set => Set("WTLiable", value); }
        public double EqualizationTaxPercent => Get<double>("EqualizationTaxPercent");
        public double TotalEqualizationTaxFC => Get<double>("TotalEqualizationTaxFC");
        public double TotalEqualizationTaxSC => Get<double>("TotalEqualizationTaxSC");
        public double NetTaxAmount { get => Get<double>("NetTaxAmount"); set => Set("NetTaxAmount", value); }
        public double NetTaxAmountFC { get => Get<double>("NetTaxAmountFC"); set => Set("NetTaxAmountFC", value); }
        public double NetTaxAmountSC => Get<double>("NetTaxAmountSC");
        public double LineTotal { get => Get<double>("LineTotal"); set => Set("LineTotal", value); }
        public double TaxPercentagePerRow { get => Get<double>("TaxPercentagePerRow"); set => Set("TaxPercentagePerRow", value); }
        public double TaxTotal { get => Get<double>("TaxTotal"); set => Set("TaxTotal", value); }
        public BoYesNoEnum DeferredTax { get => Get<BoYesNoEnum>("DeferredTax"); set => Set("DeferredTax", value); }
        public double TotalEqualizationTax => Get<double>("TotalEqualizationTax");
        public string MeasureUnit { get => Get<string>("MeasureUnit"); set => Set("MeasureUnit", value); }
        public double UnitsOfMeasurment { get => Get<double>("UnitsOfMeasurment"); set => Set("UnitsOfMeasurment", value); }
        public double ExciseAmount { get => Get<double>("ExciseAmount"); set => Set("ExciseAmount", value); }
        public double TaxPerUnit => Get<double>("TaxPerUnit");
        public double TotalInclTax => Get<double>("TotalInclTax");
        public string CountryOrg { get => Get<string>("CountryOrg"); set => Set("CountryOrg", value); }
        public string SWW { get => Get<string>("SWW"); set => Set("SWW", value); }
        public BoYesNoEnum ConsumerSalesForecast { get => Get<BoYesNoEnum>("ConsumerSalesForecast"); set => Set("ConsumerSalesForecast", value); }
        public WithholdingTaxLines WithholdingTaxLines => Get<WithholdingTaxLines>("WithholdingTaxLines");
        public string CFOPCode { get => Get<string>("CFOPCode"); set => Set("CFOPCode", value); }
        public string CSTCode { get => Get<string>("CSTCode"); set => Set("CSTCode", value); }
        public string Usage { get => Get<string>("Usage"); set => Set("Usage", value); }
        public BoYesNoEnum TaxOnly { get => Get<BoYesNoEnum>("TaxOnly"); set => Set("TaxOnly", value); }
        public double TaxBeforeDPM => Get<double>("TaxBeforeDPM");
        public double TaxBeforeDPMFC => Get<double>("TaxBeforeDPMFC");
        public double TaxBeforeDPMSC => Get<double>("TaxBeforeDPMSC");
        public BoTransactionTypeEnum TransactionType { get => Get<BoTransactionTypeEnum>("TransactionType"); set => Set("TransactionType", value); }
        public BoYesNoEnum DistributeExpense { get => Get<BoYesNoEnum>("DistributeExpense"); set => Set("DistributeExpense", value); }
        public string ShipToCode { get => Get<string>("ShipToCode"); set => Set("ShipToCode", value); }
        public double RowTotalFC { get => Get<double>("RowTotalFC"); set => Set("RowTotalFC", value); }
        public double RowTotalSC => Get<double>("RowTotalSC");
        public double LastBuyInmPrice => Get<double>("LastBuyInmPrice");
        public double LastBuyDistributeSumFc => Get<double>("LastBuyDistributeSumFc");
        public double LastBuyDistributeSumSc => Get<double>("LastBuyDistributeSumSc");
        public double LastBuyDistributeSum => Get<double>("LastBuyDistributeSum");
        public double StockDistributesumForeign => Get<double>("StockDistributesumForeign");
        public double StockDistributesumSystem => Get<double>("StockDistributesumSystem");
        public double StockDistributesum => Get<double>("StockDistributesum");
        public double StockInmPrice => Get<double>("StockInmPrice");
        public BoDocumentLinePickStatus PickStatusEx => Get<BoDocumentLinePickStatus>("PickStatusEx");
        public int VisualOrder => Get<int>("VisualOrder");
        public double BaseOpenQuantity => Get<double>("BaseOpenQuantity");
        public double UnitPrice { get => Get<double>("UnitPrice"); set => Set("UnitPrice", value); }
        public BoStatus LineStatus { get => Get<BoStatus>("LineStatus"); set => Set("LineStatus", value); }
        public double PackageQuantity { get => Get<double>("PackageQuantity"); set => Set("PackageQuantity", value); }
        public string Text => Get<string>("Text");
        public BoDocLineType LineType { get => Get<BoDocLineType>("LineType"); set => Set("LineType", value); }
        public string COGSCostingCode { get => Get<string>("COGSCostingCode"); set => Set("COGSCostingCode", value); }
        public string COGSAccountCode { get => Get<string>("COGSAccountCode"); set => Set("COGSAccountCode", value); }
        public string ChangeAssemlyBoMWarehouse { get => Get<string>("ChangeAssemlyBoMWarehouse"); set => Set("ChangeAssemlyBoMWarehouse", value); }
        public string ItemDetails { get => Get<string>("ItemDetails"); set => Set("ItemDetails", value); }
        public System.DateTime ActualDeliveryDate { get => Get<System.DateTime>("ActualDeliveryDate"); set => Set("ActualDeliveryDate", value); }
        public int LocationCode { get => Get<int>("LocationCode"); set => Set("LocationCode", value); }
        public string CostingCode2 { get => Get<string>("CostingCode2"); set => Set("CostingCode2", value); }
        public string CostingCode3 { get => Get<string>("CostingCode3"); set => Set("CostingCode3", value); }
        public string CostingCode4 { get => Get<string>("CostingCode4"); set => Set("CostingCode4", value); }
        public string CostingCode5 { get => Get<string>("CostingCode5"); set => Set("CostingCode5", value); }
        public double RemainingOpenQuantity => Get<double>("RemainingOpenQuantity");
        public double OpenAmount => Get<double>("OpenAmount");
        public double OpenAmountFC => Get<double>("OpenAmountFC");
        public double OpenAmountSC => Get<double>("OpenAmountSC");
        public double GrossBuyPrice { get => Get<double>("GrossBuyPrice"); set => Set("GrossBuyPrice", value); }
        public int GrossBase { get => Get<int>("GrossBase"); set => Set("GrossBase", value); }
        public double GrossProfitTotalBasePrice { get => Get<double>("GrossProfitTotalBasePrice"); set => Set("GrossProfitTotalBasePrice", value); }
        public string ExLineNo { get => Get<string>("ExLineNo"); set => Set("ExLineNo", value); }
        public TaxJurisdictions TaxJurisdictions => Get<TaxJurisdictions>("TaxJurisdictions");
        public System.DateTime RequiredDate { get => Get<System.DateTime>("RequiredDate"); set => Set("RequiredDate", value); }
        public double RequiredQuantity { get => Get<double>("RequiredQuantity"); set => Set("RequiredQuantity", value); }
        public string COGSCostingCode2 { get => Get<string>("COGSCostingCode2"); set => Set("COGSCostingCode2", value); }
        public string COGSCostingCode3 { get => Get<string>("COGSCostingCode3"); set => Set("COGSCostingCode3", value); }
        public string COGSCostingCode4 { get => Get<string>("COGSCostingCode4"); set => Set("COGSCostingCode4", value); }
        public string COGSCostingCode5 { get => Get<string>("COGSCostingCode5"); set => Set("COGSCostingCode5", value); }
        public string CSTforIPI { get => Get<string>("CSTforIPI"); set => Set("CSTforIPI", value); }
        public string CSTforPIS { get => Get<string>("CSTforPIS"); set => Set("CSTforPIS", value); }
        public string CSTforCOFINS { get => Get<string>("CSTforCOFINS"); set => Set("CSTforCOFINS", value); }
        public string CreditOriginCode { get => Get<string>("CreditOriginCode"); set => Set("CreditOriginCode", value); }
        public BoYesNoEnum WithoutInventoryMovement { get => Get<BoYesNoEnum>("WithoutInventoryMovement"); set => Set("WithoutInventoryMovement", value); }
        public int AgreementNo { get => Get<int>("AgreementNo"); set => Set("AgreementNo", value); }
        public int AgreementRowNumber { get => Get<int>("AgreementRowNumber"); set => Set("AgreementRowNumber", value); }
        public string ShipToDescription { get => Get<string>("ShipToDescription"); set => Set("ShipToDescription", value); }
        public int ActualBaseEntry { get => Get<int>("ActualBaseEntry"); set => Set("ActualBaseEntry", value); }
        public int ActualBaseLine { get => Get<int>("ActualBaseLine"); set => Set("ActualBaseLine", value); }
        public int DocEntry => Get<int>("DocEntry");
        public ImportProcesses ImportProcesses => Get<ImportProcesses>("ImportProcesses");
        public ExportProcesses ExportProcesses => Get<ExportProcesses>("ExportProcesses");
        public double Surpluses { get => Get<double>("Surpluses"); set => Set("Surpluses", value); }
        public double DefectAndBreakup { get => Get<double>("DefectAndBreakup"); set => Set("DefectAndBreakup", value); }
        public double Shortages { get => Get<double>("Shortages"); set => Set("Shortages", value); }
        public BoYesNoEnum ConsiderQuantity { get => Get<BoYesNoEnum>("ConsiderQuantity"); set => Set("ConsiderQuantity", value); }
        public BoYesNoEnum PartialRetirement { get => Get<BoYesNoEnum>("PartialRetirement"); set => Set("PartialRetirement", value); }
        public double RetirementQuantity { get => Get<double>("RetirementQuantity"); set => Set("RetirementQuantity", value); }
        public double RetirementAPC { get => Get<double>("RetirementAPC"); set => Set("RetirementAPC", value); }
        public BoYesNoEnum EnableReturnCost { get => Get<BoYesNoEnum>("EnableReturnCost"); set => Set("EnableReturnCost", value); }
        public double ReturnCost { get => Get<double>("ReturnCost"); set => Set("ReturnCost", value); }
        public int UoMEntry { get => Get<int>("UoMEntry"); set => Set("UoMEntry", value); }
        public string UoMCode => Get<string>("UoMCode");
        public double InventoryQuantity { get => Get<double>("InventoryQuantity"); set => Set("InventoryQuantity", value); }
        public double RemainingOpenInventoryQuantity => Get<double>("RemainingOpenInventoryQuantity");
        public string LineVendor { get => Get<string>("LineVendor"); set => Set("LineVendor", value); }
        public int Incoterms { get => Get<int>("Incoterms"); set => Set("Incoterms", value); }
        public int TransportMode { get => Get<int>("TransportMode"); set => Set("TransportMode", value); }
        public int ParentLineNum { get => Get<int>("ParentLineNum"); set => Set("ParentLineNum", value); }
        public BoDocItemType ItemType => Get<BoDocItemType>("ItemType");
        public BoYesNoEnum ThirdParty { get => Get<BoYesNoEnum>("ThirdParty"); set => Set("ThirdParty", value); }
        public BoYesNoEnum ChangeInventoryQuantityIndependently { get => Get<BoYesNoEnum>("ChangeInventoryQuantityIndependently"); set => Set("ChangeInventoryQuantityIndependently", value); }
        public BoYesNoEnum FreeOfChargeBP { get => Get<BoYesNoEnum>("FreeOfChargeBP"); set => Set("FreeOfChargeBP", value); }
        public GeneratedAssets GeneratedAssets => Get<GeneratedAssets>("GeneratedAssets");
        public string ExpenseType { get => Get<string>("ExpenseType"); set => Set("ExpenseType", value); }
        public string ReceiptNumber { get => Get<string>("ReceiptNumber"); set => Set("ReceiptNumber", value); }
        public BoExpenseOperationTypeEnum ExpenseOperationType { get => Get<BoExpenseOperationTypeEnum>("ExpenseOperationType"); set => Set("ExpenseOperationType", value); }
        public string FederalTaxID { get => Get<string>("FederalTaxID"); set => Set("FederalTaxID", value); }
        public int SACEntry { get => Get<int>("SACEntry"); set => Set("SACEntry", value); }
        public int HSNEntry { get => Get<int>("HSNEntry"); set => Set("HSNEntry", value); }
        public double GrossPrice { get => Get<double>("GrossPrice"); set => Set("GrossPrice", value); }
        public double GrossTotal { get => Get<double>("GrossTotal"); set => Set("GrossTotal", value); }
        public double GrossTotalFC { get => Get<double>("GrossTotalFC"); set => Set("GrossTotalFC", value); }
        public double GrossTotalSC => Get<double>("GrossTotalSC");
        public int ReturnAction { get => Get<int>("ReturnAction"); set => Set("ReturnAction", value); }
        public int ReturnReason { get => Get<int>("ReturnReason"); set => Set("ReturnReason", value); }
        public int StgSeqNum => Get<int>("StgSeqNum");
        public int StgEntry => Get<int>("StgEntry");
        public string StgDesc => Get<string>("StgDesc");
        public int NCMCode { get => Get<int>("NCMCode"); set => Set("NCMCode", value); }
        public CCDNumbers CCDNumbers => Get<CCDNumbers>("CCDNumbers");
        public string ShipFromCode { get => Get<string>("ShipFromCode"); set => Set("ShipFromCode", value); }
        public string ShipFromDescription { get => Get<string>("ShipFromDescription"); set => Set("ShipFromDescription", value); }
        public double GrossProfit => Get<double>("GrossProfit");
        public double GrossProfitFC => Get<double>("GrossProfitFC");
        public double GrossProfitSC => Get<double>("GrossProfitSC");
        public int OwnerCode { get => Get<int>("OwnerCode"); set => Set("OwnerCode", value); }
    }

    public partial class Documents : IDocuments
    {
        public int DocNum { get => Get<int>("DocNum"); set => Set("DocNum", value); }
        public BoDocumentTypes DocType { get => Get<BoDocumentTypes>("DocType"); set => Set("DocType", value); }
        public BoYesNoEnum HandWritten { get => Get<BoYesNoEnum>("HandWritten"); set => Set("HandWritten", value); }
        public PrintStatusEnum Printed { get => Get<PrintStatusEnum>("Printed"); set => Set("Printed", value); }
        public System.DateTime DocDate { get => Get<System.DateTime>("DocDate"); set => Set("DocDate", value); }
        public System.DateTime DocDueDate { get => Get<System.DateTime>("DocDueDate"); set => Set("DocDueDate", value); }
        public string CardCode { get => Get<string>("CardCode"); set => Set("CardCode", value); }
        public string CardName { get => Get<string>("CardName"); set => Set("CardName", value); }
        public string Address { get => Get<string>("Address"); set => Set("Address", value); }
        public string NumAtCard { get => Get<string>("NumAtCard"); set => Set("NumAtCard", value); }
        public string DocCurrency { get => Get<string>("DocCurrency"); set => Set("DocCurrency", value); }
        public double DocRate { get => Get<double>("DocRate"); set => Set("DocRate", value); }
        public double DocTotal { get => Get<double>("DocTotal"); set => Set("DocTotal", value); }
        public string Reference1 { get => Get<string>("Reference1"); set => Set("Reference1", value); }
        public string Reference2 { get => Get<string>("Reference2"); set => Set("Reference2", value); }
        public string Comments { get => Get<string>("Comments"); set => Set("Comments", value); }
        public string JournalMemo { get => Get<string>("JournalMemo"); set => Set("JournalMemo", value); }
        public int PaymentGroupCode { get => Get<int>("PaymentGroupCode"); set => Set("PaymentGroupCode", value); }
        public System.DateTime DocTime { get => Get<System.DateTime>("DocTime"); set => Set("DocTime", value); }
        public int SalesPersonCode { get => Get<int>("SalesPersonCode"); set => Set("SalesPersonCode", value); }
        public int TransportationCode { get => Get<int>("TransportationCode"); set => Set("TransportationCode", value); }
        public BoYesNoEnum Confirmed { get => Get<BoYesNoEnum>("Confirmed"); set => Set("Confirmed", value); }
        public int ImportFileNum { get => Get<int>("ImportFileNum"); set => Set("ImportFileNum", value); }
        public BoDocSummaryTypes SummeryType { get => Get<BoDocSummaryTypes>("SummeryType"); set => Set("SummeryType", value); }
        public int ContactPersonCode { get => Get<int>("ContactPersonCode"); set => Set("ContactPersonCode", value); }
        public BoYesNoEnum ShowSCN { get => Get<BoYesNoEnum>("ShowSCN"); set => Set("ShowSCN", value); }
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public System.DateTime TaxDate { get => Get<System.DateTime>("TaxDate"); set => Set("TaxDate", value); }
        public BoYesNoEnum PartialSupply { get => Get<BoYesNoEnum>("PartialSupply"); set => Set("PartialSupply", value); }
        public string ShipToCode { get => Get<string>("ShipToCode"); set => Set("ShipToCode", value); }
        public string Indicator { get => Get<string>("Indicator"); set => Set("Indicator", value); }
        public string FederalTaxID { get => Get<string>("FederalTaxID"); set => Set("FederalTaxID", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public double DiscountPercent { get => Get<double>("DiscountPercent"); set => Set("DiscountPercent", value); }
        public string PaymentReference { get => Get<string>("PaymentReference"); set => Set("PaymentReference", value); }
        public System.DateTime CreationDate => Get<System.DateTime>("CreationDate");
        public System.DateTime UpdateDate => Get<System.DateTime>("UpdateDate");
        public int FinancialPeriod => Get<int>("FinancialPeriod");
        public int TransNum => Get<int>("TransNum");
        public double VatSum => Get<double>("VatSum");
        public double VatSumSys => Get<double>("VatSumSys");
        public double VatSumFc => Get<double>("VatSumFc");
        public BoYesNoEnum NetProcedure => Get<BoYesNoEnum>("NetProcedure");
        public double DocTotalFc { get => Get<double>("DocTotalFc"); set => Set("DocTotalFc", value); }
        public double DocTotalSys => Get<double>("DocTotalSys");
        public int Form1099 { get => Get<int>("Form1099"); set => Set("Form1099", value); }
        public string Box1099 { get => Get<string>("Box1099"); set => Set("Box1099", value); }
        public BoYesNoEnum RevisionPo { get => Get<BoYesNoEnum>("RevisionPo"); set => Set("RevisionPo", value); }
        public System.DateTime RequriedDate { get => Get<System.DateTime>("RequriedDate"); set => Set("RequriedDate", value); }
        public System.DateTime CancelDate { get => Get<System.DateTime>("CancelDate"); set => Set("CancelDate", value); }
        public BoYesNoEnum BlockDunning { get => Get<BoYesNoEnum>("BlockDunning"); set => Set("BlockDunning", value); }
        public BoYesNoEnum Submitted => Get<BoYesNoEnum>("Submitted");
        public int Segment => Get<int>("Segment");
        public BoYesNoEnum PickStatus => Get<BoYesNoEnum>("PickStatus");
        public BoYesNoEnum Pick { get => Get<BoYesNoEnum>("Pick"); set => Set("Pick", value); }
        public string PaymentMethod { get => Get<string>("PaymentMethod"); set => Set("PaymentMethod", value); }
        public BoYesNoEnum PaymentBlock { get => Get<BoYesNoEnum>("PaymentBlock"); set => Set("PaymentBlock", value); }
        public int PaymentBlockEntry { get => Get<int>("PaymentBlockEntry"); set => Set("PaymentBlockEntry", value); }
        public string CentralBankIndicator { get => Get<string>("CentralBankIndicator"); set => Set("CentralBankIndicator", value); }
        public BoYesNoEnum MaximumCashDiscount { get => Get<BoYesNoEnum>("MaximumCashDiscount"); set => Set("MaximumCashDiscount", value); }
        public BoYesNoEnum Reserve => Get<BoYesNoEnum>("Reserve");
        public string Project { get => Get<string>("Project"); set => Set("Project", value); }
        public System.DateTime ExemptionValidityDateFrom { get => Get<System.DateTime>("ExemptionValidityDateFrom"); set => Set("ExemptionValidityDateFrom", value); }
        public System.DateTime ExemptionValidityDateTo { get => Get<System.DateTime>("ExemptionValidityDateTo"); set => Set("ExemptionValidityDateTo", value); }
        public BoDocWhsUpdateTypes WareHouseUpdateType { get => Get<BoDocWhsUpdateTypes>("WareHouseUpdateType"); set => Set("WareHouseUpdateType", value); }
        public DocumentsAdditionalExpenses Expenses => Get<DocumentsAdditionalExpenses>("Expenses");
        public BoYesNoEnum Rounding { get => Get<BoYesNoEnum>("Rounding"); set => Set("Rounding", value); }
        public string ExternalCorrectedDocNum { get => Get<string>("ExternalCorrectedDocNum"); set => Set("ExternalCorrectedDocNum", value); }
        public int InternalCorrectedDocNum { get => Get<int>("InternalCorrectedDocNum"); set => Set("InternalCorrectedDocNum", value); }
        public int NextCorrectingDocument => Get<int>("NextCorrectingDocument");
        public BoYesNoEnum DeferredTax { get => Get<BoYesNoEnum>("DeferredTax"); set => Set("DeferredTax", value); }
        public string TaxExemptionLetterNum { get => Get<string>("TaxExemptionLetterNum"); set => Set("TaxExemptionLetterNum", value); }
        public double WTApplied => Get<double>("WTApplied");
        public double WTAppliedFC => Get<double>("WTAppliedFC");
        public BoYesNoEnum BillOfExchangeReserved => Get<BoYesNoEnum>("BillOfExchangeReserved");
        public string AgentCode { get => Get<string>("AgentCode"); set => Set("AgentCode", value); }
        public double WTAppliedSC => Get<double>("WTAppliedSC");
        public double TotalEqualizationTax => Get<double>("TotalEqualizationTax");
        public double TotalEqualizationTaxFC => Get<double>("TotalEqualizationTaxFC");
        public double TotalEqualizationTaxSC => Get<double>("TotalEqualizationTaxSC");
        public int NumberOfInstallments { get => Get<int>("NumberOfInstallments"); set => Set("NumberOfInstallments", value); }
        public BoYesNoEnum ApplyTaxOnFirstInstallment { get => Get<BoYesNoEnum>("ApplyTaxOnFirstInstallment"); set => Set("ApplyTaxOnFirstInstallment", value); }
        public double WTNonSubjectAmount => Get<double>("WTNonSubjectAmount");
        public double WTNonSubjectAmountSC => Get<double>("WTNonSubjectAmountSC");
        public double WTNonSubjectAmountFC => Get<double>("WTNonSubjectAmountFC");
        public double WTExemptedAmount => Get<double>("WTExemptedAmount");
        public double WTExemptedAmountSC => Get<double>("WTExemptedAmountSC");
        public double WTExemptedAmountFC => Get<double>("WTExemptedAmountFC");
        public double BaseAmountSC => Get<double>("BaseAmountSC");
        public double BaseAmountFC => Get<double>("BaseAmountFC");
        public double WTAmountFC => Get<double>("WTAmountFC");
        public double WTAmountSC => Get<double>("WTAmountSC");
        public double BaseAmount => Get<double>("BaseAmount");
        public double WTAmount => Get<double>("WTAmount");
        public System.DateTime VatDate { get => Get<System.DateTime>("VatDate"); set => Set("VatDate", value); }
        public string ManualNumber { get => Get<string>("ManualNumber"); set => Set("ManualNumber", value); }
        public BoYesNoEnum UseShpdGoodsAct { get => Get<BoYesNoEnum>("UseShpdGoodsAct"); set => Set("UseShpdGoodsAct", value); }
        public int FolioNumber { get => Get<int>("FolioNumber"); set => Set("FolioNumber", value); }
        public BoDocumentSubType DocumentSubType { get => Get<BoDocumentSubType>("DocumentSubType"); set => Set("DocumentSubType", value); }
        public string BPChannelCode { get => Get<string>("BPChannelCode"); set => Set("BPChannelCode", value); }
        public int BPChannelContact { get => Get<int>("BPChannelContact"); set => Set("BPChannelContact", value); }
        public WithholdingTaxData WithholdingTaxData => Get<WithholdingTaxData>("WithholdingTaxData");
        public string DocObjectCodeEx { get => Get<string>("DocObjectCodeEx"); set => Set("DocObjectCodeEx", value); }
        public string Address2 { get => Get<string>("Address2"); set => Set("Address2", value); }
        public BoStatus DocumentStatus => Get<BoStatus>("DocumentStatus");
        public string PeriodIndicator => Get<string>("PeriodIndicator");
        public string PayToCode { get => Get<string>("PayToCode"); set => Set("PayToCode", value); }
        public int DocumentsOwner { get => Get<int>("DocumentsOwner"); set => Set("DocumentsOwner", value); }
        public string FolioPrefixString { get => Get<string>("FolioPrefixString"); set => Set("FolioPrefixString", value); }
        public BoYesNoEnum IsPayToBank { get => Get<BoYesNoEnum>("IsPayToBank"); set => Set("IsPayToBank", value); }
        public string PayToBankCountry { get => Get<string>("PayToBankCountry"); set => Set("PayToBankCountry", value); }
        public string PayToBankCode { get => Get<string>("PayToBankCode"); set => Set("PayToBankCode", value); }
        public string PayToBankAccountNo { get => Get<string>("PayToBankAccountNo"); set => Set("PayToBankAccountNo", value); }
        public string PayToBankBranch { get => Get<string>("PayToBankBranch"); set => Set("PayToBankBranch", value); }
        public int BPL_IDAssignedToInvoice { get => Get<int>("BPL_IDAssignedToInvoice"); set => Set("BPL_IDAssignedToInvoice", value); }
        public System.DateTime ClosingDate { get => Get<System.DateTime>("ClosingDate"); set => Set("ClosingDate", value); }
        public int SequenceSerial { get => Get<int>("SequenceSerial"); set => Set("SequenceSerial", value); }
        public int SequenceCode { get => Get<int>("SequenceCode"); set => Set("SequenceCode", value); }
        public string SeriesString { get => Get<string>("SeriesString"); set => Set("SeriesString", value); }
        public string SubSeriesString { get => Get<string>("SubSeriesString"); set => Set("SubSeriesString", value); }
        public string SequenceModel { get => Get<string>("SequenceModel"); set => Set("SequenceModel", value); }
        public TaxExtension TaxExtension => Get<TaxExtension>("TaxExtension");
        public double DownPayment { get => Get<double>("DownPayment"); set => Set("DownPayment", value); }
        public BoYesNoEnum ReserveInvoice { get => Get<BoYesNoEnum>("ReserveInvoice"); set => Set("ReserveInvoice", value); }
        public int LanguageCode { get => Get<int>("LanguageCode"); set => Set("LanguageCode", value); }
        public string TrackingNumber { get => Get<string>("TrackingNumber"); set => Set("TrackingNumber", value); }
        public string PickRemark { get => Get<string>("PickRemark"); set => Set("PickRemark", value); }
        public BoYesNoEnum UseCorrectionVATGroup { get => Get<BoYesNoEnum>("UseCorrectionVATGroup"); set => Set("UseCorrectionVATGroup", value); }
        public double TotalDiscount => Get<double>("TotalDiscount");
        public double VatPercent { get => Get<double>("VatPercent"); set => Set("VatPercent", value); }
        public DocumentPackages Packages => Get<DocumentPackages>("Packages");
        public Document_Installments Installments => Get<Document_Installments>("Installments");
        public Document_SpecialLines SpecialLines => Get<Document_SpecialLines>("SpecialLines");
        public double DownPaymentAmount { get => Get<double>("DownPaymentAmount"); set => Set("DownPaymentAmount", value); }
        public double DownPaymentPercentage { get => Get<double>("DownPaymentPercentage"); set => Set("DownPaymentPercentage", value); }
        public DownPaymentTypeEnum DownPaymentType { get => Get<DownPaymentTypeEnum>("DownPaymentType"); set => Set("DownPaymentType", value); }
        public DownPaymentsToDraw DownPaymentsToDraw => Get<DownPaymentsToDraw>("DownPaymentsToDraw");
        public double DownPaymentAmountFC { get => Get<double>("DownPaymentAmountFC"); set => Set("DownPaymentAmountFC", value); }
        public double DownPaymentAmountSC { get => Get<double>("DownPaymentAmountSC"); set => Set("DownPaymentAmountSC", value); }
        public string OpeningRemarks { get => Get<string>("OpeningRemarks"); set => Set("OpeningRemarks", value); }
        public string ClosingRemarks { get => Get<string>("ClosingRemarks"); set => Set("ClosingRemarks", value); }
        public double RoundingDiffAmount { get => Get<double>("RoundingDiffAmount"); set => Set("RoundingDiffAmount", value); }
        public double RoundingDiffAmountFC => Get<double>("RoundingDiffAmountFC");
        public double RoundingDiffAmountSC => Get<double>("RoundingDiffAmountSC");
        public BoYesNoEnum Cancelled => Get<BoYesNoEnum>("Cancelled");
        public BoYesNoEnum InsuranceOperation347 { get => Get<BoYesNoEnum>("InsuranceOperation347"); set => Set("InsuranceOperation347", value); }
        public double ServiceGrossProfitPercent { get => Get<double>("ServiceGrossProfitPercent"); set => Set("ServiceGrossProfitPercent", value); }
        public AddressExtension AddressExtension => Get<AddressExtension>("AddressExtension");
        public string ControlAccount { get => Get<string>("ControlAccount"); set => Set("ControlAccount", value); }
        public BoYesNoEnum ArchiveNonremovableSalesQuotation { get => Get<BoYesNoEnum>("ArchiveNonremovableSalesQuotation"); set => Set("ArchiveNonremovableSalesQuotation", value); }
        public int GTSChecker { get => Get<int>("GTSChecker"); set => Set("GTSChecker", value); }
        public int GTSPayee { get => Get<int>("GTSPayee"); set => Set("GTSPayee", value); }
        public int ExtraMonth { get => Get<int>("ExtraMonth"); set => Set("ExtraMonth", value); }
        public int ExtraDays { get => Get<int>("ExtraDays"); set => Set("ExtraDays", value); }
        public int CashDiscountDateOffset { get => Get<int>("CashDiscountDateOffset"); set => Set("CashDiscountDateOffset", value); }
        public BoPayTermDueTypes StartFrom { get => Get<BoPayTermDueTypes>("StartFrom"); set => Set("StartFrom", value); }
        public BoYesNoEnum NTSApproved { get => Get<BoYesNoEnum>("NTSApproved"); set => Set("NTSApproved", value); }
        public int ETaxWebSite { get => Get<int>("ETaxWebSite"); set => Set("ETaxWebSite", value); }
        public string ETaxNumber { get => Get<string>("ETaxNumber"); set => Set("ETaxNumber", value); }
        public string NTSApprovedNumber { get => Get<string>("NTSApprovedNumber"); set => Set("NTSApprovedNumber", value); }
        public string SignatureInputMessage => Get<string>("SignatureInputMessage");
        public string SignatureDigest => Get<string>("SignatureDigest");
        public string CertificationNumber => Get<string>("CertificationNumber");
        public int PrivateKeyVersion => Get<int>("PrivateKeyVersion");
        public int GroupSeries { get => Get<int>("GroupSeries"); set => Set("GroupSeries", value); }
        public int GroupNumber { get => Get<int>("GroupNumber"); set => Set("GroupNumber", value); }
        public BoYesNoEnum GroupHandWritten { get => Get<BoYesNoEnum>("GroupHandWritten"); set => Set("GroupHandWritten", value); }
        public BoYesNoEnum ReopenOriginalDocument { get => Get<BoYesNoEnum>("ReopenOriginalDocument"); set => Set("ReopenOriginalDocument", value); }
        public BoYesNoEnum ReopenManuallyClosedOrCanceledDocument { get => Get<BoYesNoEnum>("ReopenManuallyClosedOrCanceledDocument"); set => Set("ReopenManuallyClosedOrCanceledDocument", value); }
        public EDocGenerationTypeEnum EDocGenerationType { get => Get<EDocGenerationTypeEnum>("EDocGenerationType"); set => Set("EDocGenerationType", value); }
        public int EDocSeries { get => Get<int>("EDocSeries"); set => Set("EDocSeries", value); }
        public string EDocNum { get => Get<string>("EDocNum"); set => Set("EDocNum", value); }
        public int EDocExportFormat { get => Get<int>("EDocExportFormat"); set => Set("EDocExportFormat", value); }
        public BoSoStatus DownPaymentStatus { get => Get<BoSoStatus>("DownPaymentStatus"); set => Set("DownPaymentStatus", value); }
        public BoYesNoEnum CreateOnlineQuotation { get => Get<BoYesNoEnum>("CreateOnlineQuotation"); set => Set("CreateOnlineQuotation", value); }
        public string POSEquipmentNumber { get => Get<string>("POSEquipmentNumber"); set => Set("POSEquipmentNumber", value); }
        public string POSManufacturerSerialNumber { get => Get<string>("POSManufacturerSerialNumber"); set => Set("POSManufacturerSerialNumber", value); }
        public int POSCashierNumber { get => Get<int>("POSCashierNumber"); set => Set("POSCashierNumber", value); }
        public BoYesNoEnum ApplyCurrentVATRatesForDownPaymentsToDraw { get => Get<BoYesNoEnum>("ApplyCurrentVATRatesForDownPaymentsToDraw"); set => Set("ApplyCurrentVATRatesForDownPaymentsToDraw", value); }
        public ClosingOptionEnum ClosingOption { get => Get<ClosingOptionEnum>("ClosingOption"); set => Set("ClosingOption", value); }
        public System.DateTime SpecifiedClosingDate { get => Get<System.DateTime>("SpecifiedClosingDate"); set => Set("SpecifiedClosingDate", value); }
        public BoYesNoEnum OpenForLandedCosts { get => Get<BoYesNoEnum>("OpenForLandedCosts"); set => Set("OpenForLandedCosts", value); }
        public Document_ApprovalRequests Document_ApprovalRequests => Get<Document_ApprovalRequests>("Document_ApprovalRequests");
        public DocumentAuthorizationStatusEnum AuthorizationStatus => Get<DocumentAuthorizationStatusEnum>("AuthorizationStatus");
        public double TotalDiscountFC => Get<double>("TotalDiscountFC");
        public double TotalDiscountSC => Get<double>("TotalDiscountSC");
        public BoYesNoEnum RelevantToGTS { get => Get<BoYesNoEnum>("RelevantToGTS"); set => Set("RelevantToGTS", value); }
        public EDocStatusEnum EDocStatus { get => Get<EDocStatusEnum>("EDocStatus"); set => Set("EDocStatus", value); }
        public string EDocErrorCode { get => Get<string>("EDocErrorCode"); set => Set("EDocErrorCode", value); }
        public string EDocErrorMessage { get => Get<string>("EDocErrorMessage"); set => Set("EDocErrorMessage", value); }
        public string BPLName => Get<string>("BPLName");
        public string VATRegNum => Get<string>("VATRegNum");
        public int AnnualInvoiceDeclarationReference { get => Get<int>("AnnualInvoiceDeclarationReference"); set => Set("AnnualInvoiceDeclarationReference", value); }
        public string Supplier { get => Get<string>("Supplier"); set => Set("Supplier", value); }
        public int Releaser { get => Get<int>("Releaser"); set => Set("Releaser", value); }
        public int Receiver { get => Get<int>("Receiver"); set => Set("Receiver", value); }
        public int BlanketAgreementNumber { get => Get<int>("BlanketAgreementNumber"); set => Set("BlanketAgreementNumber", value); }
        public BoYesNoEnum IsAlteration { get => Get<BoYesNoEnum>("IsAlteration"); set => Set("IsAlteration", value); }
        public System.DateTime AssetValueDate { get => Get<System.DateTime>("AssetValueDate"); set => Set("AssetValueDate", value); }
        public string Requester { get => Get<string>("Requester"); set => Set("Requester", value); }
        public string RequesterName { get => Get<string>("RequesterName"); set => Set("RequesterName", value); }
        public int RequesterBranch { get => Get<int>("RequesterBranch"); set => Set("RequesterBranch", value); }
        public int RequesterDepartment { get => Get<int>("RequesterDepartment"); set => Set("RequesterDepartment", value); }
        public string RequesterEmail { get => Get<string>("RequesterEmail"); set => Set("RequesterEmail", value); }
        public BoYesNoEnum SendNotification { get => Get<BoYesNoEnum>("SendNotification"); set => Set("SendNotification", value); }
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        public int ReqType { get => Get<int>("ReqType"); set => Set("ReqType", value); }
        public CancelStatusEnum CancelStatus => Get<CancelStatusEnum>("CancelStatus");
        public DocumentDeliveryTypeEnum DocumentDelivery { get => Get<DocumentDeliveryTypeEnum>("DocumentDelivery"); set => Set("DocumentDelivery", value); }
        public BoYesNoEnum ReuseDocumentNum { get => Get<BoYesNoEnum>("ReuseDocumentNum"); set => Set("ReuseDocumentNum", value); }
        public BoYesNoEnum ReuseNotaFiscalNum { get => Get<BoYesNoEnum>("ReuseNotaFiscalNum"); set => Set("ReuseNotaFiscalNum", value); }
        public string AuthorizationCode { get => Get<string>("AuthorizationCode"); set => Set("AuthorizationCode", value); }
        public System.DateTime StartDeliveryDate { get => Get<System.DateTime>("StartDeliveryDate"); set => Set("StartDeliveryDate", value); }
        public System.DateTime StartDeliveryTime { get => Get<System.DateTime>("StartDeliveryTime"); set => Set("StartDeliveryTime", value); }
        public System.DateTime EndDeliveryDate { get => Get<System.DateTime>("EndDeliveryDate"); set => Set("EndDeliveryDate", value); }
        public System.DateTime EndDeliveryTime { get => Get<System.DateTime>("EndDeliveryTime"); set => Set("EndDeliveryTime", value); }
        public string VehiclePlate { get => Get<string>("VehiclePlate"); set => Set("VehiclePlate", value); }
        public string ATDocumentType { get => Get<string>("ATDocumentType"); set => Set("ATDocumentType", value); }
        public ElecCommStatusEnum ElecCommStatus { get => Get<ElecCommStatusEnum>("ElecCommStatus"); set => Set("ElecCommStatus", value); }
        public string ElecCommMessage => Get<string>("ElecCommMessage");
        public BoYesNoEnum PrintSEPADirect { get => Get<BoYesNoEnum>("PrintSEPADirect"); set => Set("PrintSEPADirect", value); }
        public string FiscalDocNum { get => Get<string>("FiscalDocNum"); set => Set("FiscalDocNum", value); }
        public int POSDailySummaryNo { get => Get<int>("POSDailySummaryNo"); set => Set("POSDailySummaryNo", value); }
        public int POSReceiptNo { get => Get<int>("POSReceiptNo"); set => Set("POSReceiptNo", value); }
        public string PointOfIssueCode { get => Get<string>("PointOfIssueCode"); set => Set("PointOfIssueCode", value); }
        public FolioLetterEnum Letter { get => Get<FolioLetterEnum>("Letter"); set => Set("Letter", value); }
        public int FolioNumberFrom { get => Get<int>("FolioNumberFrom"); set => Set("FolioNumberFrom", value); }
        public int FolioNumberTo { get => Get<int>("FolioNumberTo"); set => Set("FolioNumberTo", value); }
        public BoInterimDocTypes InterimType { get => Get<BoInterimDocTypes>("InterimType"); set => Set("InterimType", value); }
        public int RelatedType { get => Get<int>("RelatedType"); set => Set("RelatedType", value); }
        public int RelatedEntry { get => Get<int>("RelatedEntry"); set => Set("RelatedEntry", value); }
        public WithholdingTaxDataWTX WithholdingTaxDataWTX => Get<WithholdingTaxDataWTX>("WithholdingTaxDataWTX");
        public string DocumentTaxID { get => Get<string>("DocumentTaxID"); set => Set("DocumentTaxID", value); }
        public System.DateTime DateOfReportingControlStatementVAT { get => Get<System.DateTime>("DateOfReportingControlStatementVAT"); set => Set("DateOfReportingControlStatementVAT", value); }
        public string ReportingSectionControlStatementVAT { get => Get<string>("ReportingSectionControlStatementVAT"); set => Set("ReportingSectionControlStatementVAT", value); }
        public BoYesNoEnum ExcludeFromTaxReportControlStatementVAT { get => Get<BoYesNoEnum>("ExcludeFromTaxReportControlStatementVAT"); set => Set("ExcludeFromTaxReportControlStatementVAT", value); }
        public int POS_CashRegister { get => Get<int>("POS_CashRegister"); set => Set("POS_CashRegister", value); }
        public System.DateTime UpdateTime => Get<System.DateTime>("UpdateTime");
        public string DownPaymentTrasactionID { get => Get<string>("DownPaymentTrasactionID"); set => Set("DownPaymentTrasactionID", value); }
        public GSTTransactionTypeEnum GSTTransactionType { get => Get<GSTTransactionTypeEnum>("GSTTransactionType"); set => Set("GSTTransactionType", value); }
        public BoYesNoEnum Revision { get => Get<BoYesNoEnum>("Revision"); set => Set("Revision", value); }
        public string OriginalRefNo { get => Get<string>("OriginalRefNo"); set => Set("OriginalRefNo", value); }
        public System.DateTime OriginalRefDate { get => Get<System.DateTime>("OriginalRefDate"); set => Set("OriginalRefDate", value); }
        public string OriginalCreditOrDebitNo { get => Get<string>("OriginalCreditOrDebitNo"); set => Set("OriginalCreditOrDebitNo", value); }
        public System.DateTime OriginalCreditOrDebitDate { get => Get<System.DateTime>("OriginalCreditOrDebitDate"); set => Set("OriginalCreditOrDebitDate", value); }
        public string ECommerceOperator { get => Get<string>("ECommerceOperator"); set => Set("ECommerceOperator", value); }
        public string ECommerceGSTIN { get => Get<string>("ECommerceGSTIN"); set => Set("ECommerceGSTIN", value); }
        public string TaxInvoiceNo { get => Get<string>("TaxInvoiceNo"); set => Set("TaxInvoiceNo", value); }
        public System.DateTime TaxInvoiceDate { get => Get<System.DateTime>("TaxInvoiceDate"); set => Set("TaxInvoiceDate", value); }
        public string ShipFrom { get => Get<string>("ShipFrom"); set => Set("ShipFrom", value); }
        public BoYesNoEnum UseBillToAddrToDetermineTax { get => Get<BoYesNoEnum>("UseBillToAddrToDetermineTax"); set => Set("UseBillToAddrToDetermineTax", value); }
        public PriceModeDocumentEnum PriceMode { get => Get<PriceModeDocumentEnum>("PriceMode"); set => Set("PriceMode", value); }
        public CommissionTradeTypeEnum CommissionTrade { get => Get<CommissionTradeTypeEnum>("CommissionTrade"); set => Set("CommissionTrade", value); }
        public BoYesNoEnum CommissionTradeReturn { get => Get<BoYesNoEnum>("CommissionTradeReturn"); set => Set("CommissionTradeReturn", value); }
        public int IssuingReason { get => Get<int>("IssuingReason"); set => Set("IssuingReason", value); }
        public int SOIWizardId => Get<int>("SOIWizardId");
        public ElectronicProtocols ElectronicProtocols => Get<ElectronicProtocols>("ElectronicProtocols");
        public Document_EWayBillDetails EWayBillDetails => Get<Document_EWayBillDetails>("EWayBillDetails");
        public string SAPPassport => Get<string>("SAPPassport");
        public int Cig { get => Get<int>("Cig"); set => Set("Cig", value); }
        public int Cup { get => Get<int>("Cup"); set => Set("Cup", value); }
        public EDocTypeEnum EDocType { get => Get<EDocTypeEnum>("EDocType"); set => Set("EDocType", value); }
        /// <summary>
        /// This stub throws instead of processing the document's approval request, which the DI API
        /// does.
        /// </summary>
        public int HandleApprovalRequest() => throw NotOffered("HandleApprovalRequest");
        public int ExportEWayBill() => throw NotOffered("ExportEWayBill");
        public int RequestApproveCancellation() => throw NotOffered("RequestApproveCancellation");
        /// <summary>
        /// This stub throws instead of turning the draft into a real document, which the DI API
        /// does.
        /// </summary>
        public int SaveDraftToDocument() => throw NotOffered("SaveDraftToDocument");
        public int GetApprovalTemplates() => throw NotOffered("GetApprovalTemplates");
        public int UpdateFromXML(string FileName) => throw NotOffered("UpdateFromXML");
        /// <summary>
        /// This stub throws instead of returning the cancellation document that the DI API creates
        /// for this one.
        /// </summary>
        public Documents CreateCancellationDocument() => throw NotOffered("CreateCancellationDocument");
        /// <summary>
        /// This stub throws; the DI API returns the document as an XML string.
        /// </summary>
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        /// <summary>
        /// This stub throws instead of reopening the closed document; the DI API reopens it and
        /// returns a result code.
        /// </summary>
        public int Reopen() => throw NotOffered("Reopen");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
    }

    public partial class Field : StandInObject, IField
    {
        public string ValidValue { get => Get<string>("ValidValue"); set => Set("ValidValue", value); }
        public ValidValues ValidValues => Get<ValidValues>("ValidValues");
        public BoFldSubTypes SubType => Get<BoFldSubTypes>("SubType");
        public string LinkedTable => Get<string>("LinkedTable");
        public string DefaultValue => Get<string>("DefaultValue");
        public BoYesNoEnum Mandatory => Get<BoYesNoEnum>("Mandatory");
        public int FieldID => Get<int>("FieldID");
        public string Table => Get<string>("Table");
    }

    public partial class Fields : StandInObject, IFields
    {
    }

    public partial class FormPreferencesService : StandInObject, IFormPreferencesService
    {
        public dynamic GetDataInterfaceFromXMLFile(string bstrFileName) => throw NotOffered("GetDataInterfaceFromXMLFile");
        public dynamic GetDataInterfaceFromXMLString(string bstrXMLString) => throw NotOffered("GetDataInterfaceFromXMLString");
    }

    public partial class GeneralData : StandInObject, IGeneralData
    {
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
    }

    public partial class GeneralDataCollection : StandInObject, IGeneralDataCollection
    {
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
    }

    public partial class GeneralDataParams : StandInObject, IGeneralDataParams
    {
    }

    public partial class GeneralService : StandInObject, IGeneralService
    {
        public dynamic GetDataInterfaceFromXMLFile(string bstrFileName) => throw NotOffered("GetDataInterfaceFromXMLFile");
        public dynamic GetDataInterfaceFromXMLString(string bstrXMLString) => throw NotOffered("GetDataInterfaceFromXMLString");
        /// <summary>
        /// This stub throws instead of returning the list of records, which the DI API's general
        /// service does.
        /// </summary>
        public GeneralCollectionParams GetList() => throw NotOffered("GetList");
        public InvokeParams InvokeMethod(InvokeParams pIInvokeParams, GeneralData pIGeneralData) => throw NotOffered("InvokeMethod");
        /// <summary>
        /// This stub throws instead of running the named command on the data, which the DI API
        /// does.
        /// </summary>
        public GeneralData DoCommand(GeneralData pGeneralData, string Command_Name) => throw NotOffered("DoCommand");
        /// <summary>
        /// This stub throws; the DI API cancels the record that the parameters point to.
        /// </summary>
        public void Cancel(GeneralDataParams pIGeneralDataParams) => throw NotOffered("Cancel");
        /// <summary>
        /// This stub throws; the DI API closes the record that the parameters point to.
        /// </summary>
        public void Close(GeneralDataParams pIGeneralDataParams) => throw NotOffered("Close");
    }

    public partial class IItems : Items
    {
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public string ItemName { get => Get<string>("ItemName"); set => Set("ItemName", value); }
        public string ForeignName { get => Get<string>("ForeignName"); set => Set("ForeignName", value); }
        public int ItemsGroupCode { get => Get<int>("ItemsGroupCode"); set => Set("ItemsGroupCode", value); }
        public int CustomsGroupCode { get => Get<int>("CustomsGroupCode"); set => Set("CustomsGroupCode", value); }
        public string SalesVATGroup { get => Get<string>("SalesVATGroup"); set => Set("SalesVATGroup", value); }
        public string BarCode { get => Get<string>("BarCode"); set => Set("BarCode", value); }
        public BoYesNoEnum VatLiable { get => Get<BoYesNoEnum>("VatLiable"); set => Set("VatLiable", value); }
        public BoYesNoEnum PurchaseItem { get => Get<BoYesNoEnum>("PurchaseItem"); set => Set("PurchaseItem", value); }
        public BoYesNoEnum SalesItem { get => Get<BoYesNoEnum>("SalesItem"); set => Set("SalesItem", value); }
        public BoYesNoEnum InventoryItem { get => Get<BoYesNoEnum>("InventoryItem"); set => Set("InventoryItem", value); }
        public string IncomeAccount { get => Get<string>("IncomeAccount"); set => Set("IncomeAccount", value); }
        public string ExemptIncomeAccount { get => Get<string>("ExemptIncomeAccount"); set => Set("ExemptIncomeAccount", value); }
        public string ExpanseAccount { get => Get<string>("ExpanseAccount"); set => Set("ExpanseAccount", value); }
        public string Mainsupplier { get => Get<string>("Mainsupplier"); set => Set("Mainsupplier", value); }
        public string SupplierCatalogNo { get => Get<string>("SupplierCatalogNo"); set => Set("SupplierCatalogNo", value); }
        public string PurchaseUnit { get => Get<string>("PurchaseUnit"); set => Set("PurchaseUnit", value); }
        public double PurchaseItemsPerUnit { get => Get<double>("PurchaseItemsPerUnit"); set => Set("PurchaseItemsPerUnit", value); }
        public double DesiredInventory { get => Get<double>("DesiredInventory"); set => Set("DesiredInventory", value); }
        public double MinInventory { get => Get<double>("MinInventory"); set => Set("MinInventory", value); }
        public string SalesUnit { get => Get<string>("SalesUnit"); set => Set("SalesUnit", value); }
        public double SalesItemsPerUnit { get => Get<double>("SalesItemsPerUnit"); set => Set("SalesItemsPerUnit", value); }
        public string Picture { get => Get<string>("Picture"); set => Set("Picture", value); }
        public string User_Text { get => Get<string>("User_Text"); set => Set("User_Text", value); }
        public string SerialNum { get => Get<string>("SerialNum"); set => Set("SerialNum", value); }
        public double CommissionPercent { get => Get<double>("CommissionPercent"); set => Set("CommissionPercent", value); }
        public double CommissionSum { get => Get<double>("CommissionSum"); set => Set("CommissionSum", value); }
        public int CommissionGroup { get => Get<int>("CommissionGroup"); set => Set("CommissionGroup", value); }
        public BoItemTreeTypes TreeType => Get<BoItemTreeTypes>("TreeType");
        public BoYesNoEnum AssetItem { get => Get<BoYesNoEnum>("AssetItem"); set => Set("AssetItem", value); }
        public double SalesUnitHeight { get => Get<double>("SalesUnitHeight"); set => Set("SalesUnitHeight", value); }
        public double SalesUnitVolume { get => Get<double>("SalesUnitVolume"); set => Set("SalesUnitVolume", value); }
        public string DataExportCode { get => Get<string>("DataExportCode"); set => Set("DataExportCode", value); }
        /// <summary>
        /// Both reading and writing throw here. In the DI API an item's numbered property flags can
        /// be read and set through this index.
        /// </summary>
        public BoYesNoEnum this[int Index] { get => throw NotOffered("this[]"); set => throw NotOffered("this[]"); }
        public Items_Prices PriceList => Get<Items_Prices>("PriceList");
        public int Manufacturer { get => Get<int>("Manufacturer"); set => Set("Manufacturer", value); }
        public double QuantityOnStock => Get<double>("QuantityOnStock");
        public double QuantityOrderedFromVendors => Get<double>("QuantityOrderedFromVendors");
        public double QuantityOrderedByCustomers => Get<double>("QuantityOrderedByCustomers");
        public BoYesNoEnum ManageSerialNumbers { get => Get<BoYesNoEnum>("ManageSerialNumbers"); set => Set("ManageSerialNumbers", value); }
        public BoYesNoEnum ManageBatchNumbers { get => Get<BoYesNoEnum>("ManageBatchNumbers"); set => Set("ManageBatchNumbers", value); }
        public BoYesNoEnum Valid { get => Get<BoYesNoEnum>("Valid"); set => Set("Valid", value); }
        public DateTime ValidFrom { get => Get<DateTime>("ValidFrom"); set => Set("ValidFrom", value); }
        public DateTime ValidTo { get => Get<DateTime>("ValidTo"); set => Set("ValidTo", value); }
        public string ValidRemarks { get => Get<string>("ValidRemarks"); set => Set("ValidRemarks", value); }
        public BoYesNoEnum Frozen { get => Get<BoYesNoEnum>("Frozen"); set => Set("Frozen", value); }
        public DateTime FrozenFrom { get => Get<DateTime>("FrozenFrom"); set => Set("FrozenFrom", value); }
        public DateTime FrozenTo { get => Get<DateTime>("FrozenTo"); set => Set("FrozenTo", value); }
        public string FrozenRemarks { get => Get<string>("FrozenRemarks"); set => Set("FrozenRemarks", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public string SalesPackagingUnit { get => Get<string>("SalesPackagingUnit"); set => Set("SalesPackagingUnit", value); }
        public double SalesQtyPerPackUnit { get => Get<double>("SalesQtyPerPackUnit"); set => Set("SalesQtyPerPackUnit", value); }
        public double SalesUnitLength { get => Get<double>("SalesUnitLength"); set => Set("SalesUnitLength", value); }
        public double SalesUnitWidth { get => Get<double>("SalesUnitWidth"); set => Set("SalesUnitWidth", value); }
        public int SalesVolumeUnit { get => Get<int>("SalesVolumeUnit"); set => Set("SalesVolumeUnit", value); }
        public double SalesUnitWeight { get => Get<double>("SalesUnitWeight"); set => Set("SalesUnitWeight", value); }
        public string PurchasePackagingUnit { get => Get<string>("PurchasePackagingUnit"); set => Set("PurchasePackagingUnit", value); }
        public double PurchaseQtyPerPackUnit { get => Get<double>("PurchaseQtyPerPackUnit"); set => Set("PurchaseQtyPerPackUnit", value); }
        public double PurchaseUnitLength { get => Get<double>("PurchaseUnitLength"); set => Set("PurchaseUnitLength", value); }
        public double PurchaseUnitWidth { get => Get<double>("PurchaseUnitWidth"); set => Set("PurchaseUnitWidth", value); }
        public double PurchaseUnitHeight { get => Get<double>("PurchaseUnitHeight"); set => Set("PurchaseUnitHeight", value); }
        public double PurchaseUnitVolume { get => Get<double>("PurchaseUnitVolume"); set => Set("PurchaseUnitVolume", value); }
        public int PurchaseVolumeUnit { get => Get<int>("PurchaseVolumeUnit"); set => Set("PurchaseVolumeUnit", value); }
        public double PurchaseUnitWeight { get => Get<double>("PurchaseUnitWeight"); set => Set("PurchaseUnitWeight", value); }
        public string PurchaseVATGroup { get => Get<string>("PurchaseVATGroup"); set => Set("PurchaseVATGroup", value); }
        public double SalesFactor1 { get => Get<double>("SalesFactor1"); set => Set("SalesFactor1", value); }
        public double SalesFactor2 { get => Get<double>("SalesFactor2"); set => Set("SalesFactor2", value); }
        public double SalesFactor3 { get => Get<double>("SalesFactor3"); set => Set("SalesFactor3", value); }
        public double SalesFactor4 { get => Get<double>("SalesFactor4"); set => Set("SalesFactor4", value); }
        public double PurchaseFactor1 { get => Get<double>("PurchaseFactor1"); set => Set("PurchaseFactor1", value); }
        public double PurchaseFactor2 { get => Get<double>("PurchaseFactor2"); set => Set("PurchaseFactor2", value); }
        public double PurchaseFactor3 { get => Get<double>("PurchaseFactor3"); set => Set("PurchaseFactor3", value); }
        public double PurchaseFactor4 { get => Get<double>("PurchaseFactor4"); set => Set("PurchaseFactor4", value); }
        public double MovingAveragePrice => Get<double>("MovingAveragePrice");
        public int SalesLengthUnit { get => Get<int>("SalesLengthUnit"); set => Set("SalesLengthUnit", value); }
        public int SalesWidthUnit { get => Get<int>("SalesWidthUnit"); set => Set("SalesWidthUnit", value); }
        public int SalesHeightUnit { get => Get<int>("SalesHeightUnit"); set => Set("SalesHeightUnit", value); }
        public int SalesWeightUnit { get => Get<int>("SalesWeightUnit"); set => Set("SalesWeightUnit", value); }
        public int PurchaseWidthUnit { get => Get<int>("PurchaseWidthUnit"); set => Set("PurchaseWidthUnit", value); }
        public int PurchaseLengthUnit { get => Get<int>("PurchaseLengthUnit"); set => Set("PurchaseLengthUnit", value); }
        public int PurchaseHeightUnit { get => Get<int>("PurchaseHeightUnit"); set => Set("PurchaseHeightUnit", value); }
        public int PurchaseWeightUnit { get => Get<int>("PurchaseWeightUnit"); set => Set("PurchaseWeightUnit", value); }
        public string ForeignRevenuesAccount { get => Get<string>("ForeignRevenuesAccount"); set => Set("ForeignRevenuesAccount", value); }
        public string ECRevenuesAccount { get => Get<string>("ECRevenuesAccount"); set => Set("ECRevenuesAccount", value); }
        public string ForeignExpensesAccount { get => Get<string>("ForeignExpensesAccount"); set => Set("ForeignExpensesAccount", value); }
        public string ECExpensesAccount { get => Get<string>("ECExpensesAccount"); set => Set("ECExpensesAccount", value); }
        public double AvgStdPrice { get => Get<double>("AvgStdPrice"); set => Set("AvgStdPrice", value); }
        public string DefaultWarehouse { get => Get<string>("DefaultWarehouse"); set => Set("DefaultWarehouse", value); }
        public int ShipType { get => Get<int>("ShipType"); set => Set("ShipType", value); }
        public BoGLMethods GLMethod { get => Get<BoGLMethods>("GLMethod"); set => Set("GLMethod", value); }
        public BoTaxTypes TaxType { get => Get<BoTaxTypes>("TaxType"); set => Set("TaxType", value); }
        public ItemWarehouseInfo WhsInfo => Get<ItemWarehouseInfo>("WhsInfo");
        public double MaxInventory { get => Get<double>("MaxInventory"); set => Set("MaxInventory", value); }
        public BoYesNoEnum ManageStockByWarehouse { get => Get<BoYesNoEnum>("ManageStockByWarehouse"); set => Set("ManageStockByWarehouse", value); }
        public int PurchaseHeightUnit1 { get => Get<int>("PurchaseHeightUnit1"); set => Set("PurchaseHeightUnit1", value); }
        public double PurchaseUnitHeight1 { get => Get<double>("PurchaseUnitHeight1"); set => Set("PurchaseUnitHeight1", value); }
        public int PurchaseLengthUnit1 { get => Get<int>("PurchaseLengthUnit1"); set => Set("PurchaseLengthUnit1", value); }
        public double PurchaseUnitLength1 { get => Get<double>("PurchaseUnitLength1"); set => Set("PurchaseUnitLength1", value); }
        public int PurchaseWeightUnit1 { get => Get<int>("PurchaseWeightUnit1"); set => Set("PurchaseWeightUnit1", value); }
        public double PurchaseUnitWeight1 { get => Get<double>("PurchaseUnitWeight1"); set => Set("PurchaseUnitWeight1", value); }
        public int PurchaseWidthUnit1 { get => Get<int>("PurchaseWidthUnit1"); set => Set("PurchaseWidthUnit1", value); }
        public double PurchaseUnitWidth1 { get => Get<double>("PurchaseUnitWidth1"); set => Set("PurchaseUnitWidth1", value); }
        public int SalesHeightUnit1 { get => Get<int>("SalesHeightUnit1"); set => Set("SalesHeightUnit1", value); }
        public double SalesUnitHeight1 { get => Get<double>("SalesUnitHeight1"); set => Set("SalesUnitHeight1", value); }
        public int SalesLengthUnit1 { get => Get<int>("SalesLengthUnit1"); set => Set("SalesLengthUnit1", value); }
        public double SalesUnitLength1 { get => Get<double>("SalesUnitLength1"); set => Set("SalesUnitLength1", value); }
        public int SalesWeightUnit1 { get => Get<int>("SalesWeightUnit1"); set => Set("SalesWeightUnit1", value); }
        public double SalesUnitWeight1 { get => Get<double>("SalesUnitWeight1"); set => Set("SalesUnitWeight1", value); }
        public int SalesWidthUnit1 { get => Get<int>("SalesWidthUnit1"); set => Set("SalesWidthUnit1", value); }
        public double SalesUnitWidth1 { get => Get<double>("SalesUnitWidth1"); set => Set("SalesUnitWidth1", value); }
        public BoYesNoEnum ForceSelectionOfSerialNumber { get => Get<BoYesNoEnum>("ForceSelectionOfSerialNumber"); set => Set("ForceSelectionOfSerialNumber", value); }
        public BoYesNoEnum ManageSerialNumbersOnReleaseOnly { get => Get<BoYesNoEnum>("ManageSerialNumbersOnReleaseOnly"); set => Set("ManageSerialNumbersOnReleaseOnly", value); }
        public BoYesNoEnum WTLiable { get => Get<BoYesNoEnum>("WTLiable"); set => Set("WTLiable", value); }
        public string BaseUnitName { get => Get<string>("BaseUnitName"); set => Set("BaseUnitName", value); }
        public string ItemCountryOrg { get => Get<string>("ItemCountryOrg"); set => Set("ItemCountryOrg", value); }
        public string SWW { get => Get<string>("SWW"); set => Set("SWW", value); }
        public string ApTaxCode { get => Get<string>("ApTaxCode"); set => Set("ApTaxCode", value); }
        public string ArTaxCode { get => Get<string>("ArTaxCode"); set => Set("ArTaxCode", value); }
        public BoInventorySystem CostAccountingMethod { get => Get<BoInventorySystem>("CostAccountingMethod"); set => Set("CostAccountingMethod", value); }
        public string WarrantyTemplate { get => Get<string>("WarrantyTemplate"); set => Set("WarrantyTemplate", value); }
        public BoYesNoEnum IndirectTax { get => Get<BoYesNoEnum>("IndirectTax"); set => Set("IndirectTax", value); }
        public BoIssueMethod IssueMethod { get => Get<BoIssueMethod>("IssueMethod"); set => Set("IssueMethod", value); }
        public BoManageMethod SRIAndBatchManageMethod { get => Get<BoManageMethod>("SRIAndBatchManageMethod"); set => Set("SRIAndBatchManageMethod", value); }
        public BoYesNoEnum IsPhantom { get => Get<BoYesNoEnum>("IsPhantom"); set => Set("IsPhantom", value); }
        public string InventoryUOM { get => Get<string>("InventoryUOM"); set => Set("InventoryUOM", value); }
        public BoPlanningSystem PlanningSystem { get => Get<BoPlanningSystem>("PlanningSystem"); set => Set("PlanningSystem", value); }
        public BoProcurementMethod ProcurementMethod { get => Get<BoProcurementMethod>("ProcurementMethod"); set => Set("ProcurementMethod", value); }
        public string OrderIntervals { get => Get<string>("OrderIntervals"); set => Set("OrderIntervals", value); }
        public double OrderMultiple { get => Get<double>("OrderMultiple"); set => Set("OrderMultiple", value); }
        public int LeadTime { get => Get<int>("LeadTime"); set => Set("LeadTime", value); }
        public double MinOrderQuantity { get => Get<double>("MinOrderQuantity"); set => Set("MinOrderQuantity", value); }
        public ItemTypeEnum ItemType { get => Get<ItemTypeEnum>("ItemType"); set => Set("ItemType", value); }
        public ItemClassEnum ItemClass { get => Get<ItemClassEnum>("ItemClass"); set => Set("ItemClass", value); }
        public int OutgoingServiceCode { get => Get<int>("OutgoingServiceCode"); set => Set("OutgoingServiceCode", value); }
        public int IncomingServiceCode { get => Get<int>("IncomingServiceCode"); set => Set("IncomingServiceCode", value); }
        public int ServiceGroup { get => Get<int>("ServiceGroup"); set => Set("ServiceGroup", value); }
        public int NCMCode { get => Get<int>("NCMCode"); set => Set("NCMCode", value); }
        public BoMaterialTypes MaterialType { get => Get<BoMaterialTypes>("MaterialType"); set => Set("MaterialType", value); }
        public int MaterialGroup { get => Get<int>("MaterialGroup"); set => Set("MaterialGroup", value); }
        public int ProductSource { get => Get<int>("ProductSource"); set => Set("ProductSource", value); }
        public BoYesNoEnum AutoCreateSerialNumbersOnRelease { get => Get<BoYesNoEnum>("AutoCreateSerialNumbersOnRelease"); set => Set("AutoCreateSerialNumbersOnRelease", value); }
        public int DNFEntry { get => Get<int>("DNFEntry"); set => Set("DNFEntry", value); }
        public string GTSItemSpec { get => Get<string>("GTSItemSpec"); set => Set("GTSItemSpec", value); }
        public string GTSItemTaxCategory { get => Get<string>("GTSItemTaxCategory"); set => Set("GTSItemTaxCategory", value); }
        public Items_PreferredVendors PreferredVendors => Get<Items_PreferredVendors>("PreferredVendors");
        public int FuelID { get => Get<int>("FuelID"); set => Set("FuelID", value); }
        public string BeverageTableCode { get => Get<string>("BeverageTableCode"); set => Set("BeverageTableCode", value); }
        public string BeverageGroupCode { get => Get<string>("BeverageGroupCode"); set => Set("BeverageGroupCode", value); }
        public int BeverageCommercialBrandCode { get => Get<int>("BeverageCommercialBrandCode"); set => Set("BeverageCommercialBrandCode", value); }
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public int ToleranceDays { get => Get<int>("ToleranceDays"); set => Set("ToleranceDays", value); }
        public ItemLocalizationInfos LocalizationInfos => Get<ItemLocalizationInfos>("LocalizationInfos");
        public TypeOfAdvancedRulesEnum TypeOfAdvancedRules { get => Get<TypeOfAdvancedRulesEnum>("TypeOfAdvancedRules"); set => Set("TypeOfAdvancedRules", value); }
        public BoYesNoEnum NoDiscounts { get => Get<BoYesNoEnum>("NoDiscounts"); set => Set("NoDiscounts", value); }
        public string AssetClass { get => Get<string>("AssetClass"); set => Set("AssetClass", value); }
        public string AssetGroup { get => Get<string>("AssetGroup"); set => Set("AssetGroup", value); }
        public string InventoryNumber { get => Get<string>("InventoryNumber"); set => Set("InventoryNumber", value); }
        public int Technician { get => Get<int>("Technician"); set => Set("Technician", value); }
        public int Employee { get => Get<int>("Employee"); set => Set("Employee", value); }
        public int Location { get => Get<int>("Location"); set => Set("Location", value); }
        public BoYesNoEnum StatisticalAsset { get => Get<BoYesNoEnum>("StatisticalAsset"); set => Set("StatisticalAsset", value); }
        public BoYesNoEnum Cession { get => Get<BoYesNoEnum>("Cession"); set => Set("Cession", value); }
        public BoYesNoEnum DeactivateAfterUsefulLife { get => Get<BoYesNoEnum>("DeactivateAfterUsefulLife"); set => Set("DeactivateAfterUsefulLife", value); }
        public AssetStatusEnum AssetStatus => Get<AssetStatusEnum>("AssetStatus");
        public DateTime CapitalizationDate { get => Get<DateTime>("CapitalizationDate"); set => Set("CapitalizationDate", value); }
        public BoYesNoEnum ManageByQuantity => Get<BoYesNoEnum>("ManageByQuantity");
        public ItemsProjects Projects => Get<ItemsProjects>("Projects");
        public ItemsDistributionRules DistributionRules => Get<ItemsDistributionRules>("DistributionRules");
        public ItemsDepreciationParameters DepreciationParameters => Get<ItemsDepreciationParameters>("DepreciationParameters");
        public ItemsPeriodControls PeriodControls => Get<ItemsPeriodControls>("PeriodControls");
        public int UoMGroupEntry { get => Get<int>("UoMGroupEntry"); set => Set("UoMGroupEntry", value); }
        public int InventoryUoMEntry { get => Get<int>("InventoryUoMEntry"); set => Set("InventoryUoMEntry", value); }
        public int DefaultSalesUoMEntry { get => Get<int>("DefaultSalesUoMEntry"); set => Set("DefaultSalesUoMEntry", value); }
        public int DefaultPurchasingUoMEntry { get => Get<int>("DefaultPurchasingUoMEntry"); set => Set("DefaultPurchasingUoMEntry", value); }
        public ItemUnitOfMeasurements UnitOfMeasurements => Get<ItemUnitOfMeasurements>("UnitOfMeasurements");
        public string DepreciationGroup { get => Get<string>("DepreciationGroup"); set => Set("DepreciationGroup", value); }
        public string AssetSerialNumber { get => Get<string>("AssetSerialNumber"); set => Set("AssetSerialNumber", value); }
        public IssuePrimarilyByEnum IssuePrimarilyBy { get => Get<IssuePrimarilyByEnum>("IssuePrimarilyBy"); set => Set("IssuePrimarilyBy", value); }
        public ItemsAttributeGroups AttributeGroups => Get<ItemsAttributeGroups>("AttributeGroups");
        public ItemIntrastatExtension IntrastatExtension => Get<ItemIntrastatExtension>("IntrastatExtension");
        public ItemBarCodes BarCodes => Get<ItemBarCodes>("BarCodes");
        public string DefaultCountingUnit => Get<string>("DefaultCountingUnit");
        public double CountingItemsPerUnit => Get<double>("CountingItemsPerUnit");
        public int DefaultCountingUoMEntry { get => Get<int>("DefaultCountingUoMEntry"); set => Set("DefaultCountingUoMEntry", value); }
        public BoYesNoEnum Excisable { get => Get<BoYesNoEnum>("Excisable"); set => Set("Excisable", value); }
        public int ChapterID { get => Get<int>("ChapterID"); set => Set("ChapterID", value); }
        public string ScsCode { get => Get<string>("ScsCode"); set => Set("ScsCode", value); }
        public SpecialProductTypeEnum SpProdType { get => Get<SpecialProductTypeEnum>("SpProdType"); set => Set("SpProdType", value); }
        public double InventoryWeight { get => Get<double>("InventoryWeight"); set => Set("InventoryWeight", value); }
        public int InventoryWeightUnit { get => Get<int>("InventoryWeightUnit"); set => Set("InventoryWeightUnit", value); }
        public double InventoryWeight1 { get => Get<double>("InventoryWeight1"); set => Set("InventoryWeight1", value); }
        public int InventoryWeightUnit1 { get => Get<int>("InventoryWeightUnit1"); set => Set("InventoryWeightUnit1", value); }
        public BoMRPComponentWarehouse ComponentWarehouse { get => Get<BoMRPComponentWarehouse>("ComponentWarehouse"); set => Set("ComponentWarehouse", value); }
        public double ProdStdCost { get => Get<double>("ProdStdCost"); set => Set("ProdStdCost", value); }
        public BoYesNoEnum InCostRollup { get => Get<BoYesNoEnum>("InCostRollup"); set => Set("InCostRollup", value); }
        public BoYesNoEnum VirtualAssetItem { get => Get<BoYesNoEnum>("VirtualAssetItem"); set => Set("VirtualAssetItem", value); }
        public BoYesNoEnum EnforceAssetSerialNumbers { get => Get<BoYesNoEnum>("EnforceAssetSerialNumbers"); set => Set("EnforceAssetSerialNumbers", value); }
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        public string LinkedResource => Get<string>("LinkedResource");
        public BoYesNoEnum GSTRelevnt { get => Get<BoYesNoEnum>("GSTRelevnt"); set => Set("GSTRelevnt", value); }
        public int SACEntry { get => Get<int>("SACEntry"); set => Set("SACEntry", value); }
        public GSTTaxCategoryEnum GSTTaxCategory { get => Get<GSTTaxCategoryEnum>("GSTTaxCategory"); set => Set("GSTTaxCategory", value); }
        public DateTime UpdateDate => Get<DateTime>("UpdateDate");
        public DateTime UpdateTime => Get<DateTime>("UpdateTime");
        public double CapitalGoodsOnHoldPercent { get => Get<double>("CapitalGoodsOnHoldPercent"); set => Set("CapitalGoodsOnHoldPercent", value); }
        public double CapitalGoodsOnHoldLimit { get => Get<double>("CapitalGoodsOnHoldLimit"); set => Set("CapitalGoodsOnHoldLimit", value); }
        public double AssessableValue { get => Get<double>("AssessableValue"); set => Set("AssessableValue", value); }
        public int ServiceCategoryEntry { get => Get<int>("ServiceCategoryEntry"); set => Set("ServiceCategoryEntry", value); }
        public double AssVal4WTR { get => Get<double>("AssVal4WTR"); set => Set("AssVal4WTR", value); }
        public int PricingUnit { get => Get<int>("PricingUnit"); set => Set("PricingUnit", value); }
        public SOIExcisableTypeEnum SOIExcisable { get => Get<SOIExcisableTypeEnum>("SOIExcisable"); set => Set("SOIExcisable", value); }
        public string TNVED { get => Get<string>("TNVED"); set => Set("TNVED", value); }
        public DateTime CreateDate => Get<DateTime>("CreateDate");
        public DateTime CreateTime => Get<DateTime>("CreateTime");
        public BoYesNoEnum ImportedItem { get => Get<BoYesNoEnum>("ImportedItem"); set => Set("ImportedItem", value); }
        /// <summary>
        /// This stub throws instead of updating the item from the XML file, which the DI API does.
        /// </summary>
        public int UpdateFromXML(string FileName) => throw NotOffered("UpdateFromXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        /// <summary>
        /// This stub throws; the DI API cancels the item record and returns a result code.
        /// </summary>
        public int Cancel() => throw NotOffered("Cancel");
        public int Close() => throw NotOffered("Close");
    }

    public partial class JournalEntries : IJournalEntries
    {
        public DateTime ReferenceDate { get => Get<DateTime>("ReferenceDate"); set => Set("ReferenceDate", value); }
        public string Memo { get => Get<string>("Memo"); set => Set("Memo", value); }
        public string Reference { get => Get<string>("Reference"); set => Set("Reference", value); }
        public string Reference2 { get => Get<string>("Reference2"); set => Set("Reference2", value); }
        public string TransactionCode { get => Get<string>("TransactionCode"); set => Set("TransactionCode", value); }
        public string ProjectCode { get => Get<string>("ProjectCode"); set => Set("ProjectCode", value); }
        public DateTime TaxDate { get => Get<DateTime>("TaxDate"); set => Set("TaxDate", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public string Indicator { get => Get<string>("Indicator"); set => Set("Indicator", value); }
        public BoYesNoEnum UseAutoStorno { get => Get<BoYesNoEnum>("UseAutoStorno"); set => Set("UseAutoStorno", value); }
        public DateTime StornoDate { get => Get<DateTime>("StornoDate"); set => Set("StornoDate", value); }
        public int Count => Get<int>("Count");
        public DateTime VatDate { get => Get<DateTime>("VatDate"); set => Set("VatDate", value); }
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public BoYesNoEnum StampTax { get => Get<BoYesNoEnum>("StampTax"); set => Set("StampTax", value); }
        public DateTime DueDate { get => Get<DateTime>("DueDate"); set => Set("DueDate", value); }
        public BoYesNoEnum AutoVAT { get => Get<BoYesNoEnum>("AutoVAT"); set => Set("AutoVAT", value); }
        public int Number => Get<int>("Number");
        public int FolioNumber => Get<int>("FolioNumber");
        public string FolioPrefixString => Get<string>("FolioPrefixString");
        public BoYesNoEnum ReportEU { get => Get<BoYesNoEnum>("ReportEU"); set => Set("ReportEU", value); }
        public BoYesNoEnum Report347 { get => Get<BoYesNoEnum>("Report347"); set => Set("Report347", value); }
        public PrintStatusEnum Printed => Get<PrintStatusEnum>("Printed");
        public int LocationCode { get => Get<int>("LocationCode"); set => Set("LocationCode", value); }
        public int Original => Get<int>("Original");
        public string BaseReference => Get<string>("BaseReference");
        public BoYesNoEnum BlockDunningLetter { get => Get<BoYesNoEnum>("BlockDunningLetter"); set => Set("BlockDunningLetter", value); }
        public TransTypesEnum OriginalJournal => Get<TransTypesEnum>("OriginalJournal");
        public BoYesNoEnum AutomaticWT { get => Get<BoYesNoEnum>("AutomaticWT"); set => Set("AutomaticWT", value); }
        public double WTSum => Get<double>("WTSum");
        public double WTSumSC => Get<double>("WTSumSC");
        public double WTSumFC => Get<double>("WTSumFC");
        public WithholdingTaxData WithholdingTaxData => Get<WithholdingTaxData>("WithholdingTaxData");
        public BoYesNoEnum Corisptivi { get => Get<BoYesNoEnum>("Corisptivi"); set => Set("Corisptivi", value); }
        public string SignatureInputMessage => Get<string>("SignatureInputMessage");
        public string SignatureDigest => Get<string>("SignatureDigest");
        public string CertificationNumber => Get<string>("CertificationNumber");
        public int PrivateKeyVersion => Get<int>("PrivateKeyVersion");
        public string Reference3 { get => Get<string>("Reference3"); set => Set("Reference3", value); }
        public string DocumentType { get => Get<string>("DocumentType"); set => Set("DocumentType", value); }
        public int BlanketAgreementNumber => Get<int>("BlanketAgreementNumber");
        public BoYesNoEnum DeferredTax { get => Get<BoYesNoEnum>("DeferredTax"); set => Set("DeferredTax", value); }
        public OperationCodeTypeEnum OperationCode { get => Get<OperationCodeTypeEnum>("OperationCode"); set => Set("OperationCode", value); }
        public ResidenceNumberTypeEnum ResidenceNumberType { get => Get<ResidenceNumberTypeEnum>("ResidenceNumberType"); set => Set("ResidenceNumberType", value); }
        public ECDPostingTypeEnum ECDPostingType { get => Get<ECDPostingTypeEnum>("ECDPostingType"); set => Set("ECDPostingType", value); }
        public int ExposedTransNumber { get => Get<int>("ExposedTransNumber"); set => Set("ExposedTransNumber", value); }
        public string PointOfIssueCode => Get<string>("PointOfIssueCode");
        public FolioLetterEnum Letter => Get<FolioLetterEnum>("Letter");
        public int FolioNumberFrom => Get<int>("FolioNumberFrom");
        public int FolioNumberTo => Get<int>("FolioNumberTo");
        public string ReportingSectionControlStatementVAT { get => Get<string>("ReportingSectionControlStatementVAT"); set => Set("ReportingSectionControlStatementVAT", value); }
        public BoYesNoEnum ExcludeFromTaxReportControlStatementVAT { get => Get<BoYesNoEnum>("ExcludeFromTaxReportControlStatementVAT"); set => Set("ExcludeFromTaxReportControlStatementVAT", value); }
        public BoYesNoEnum IsCostCenterTransfer { get => Get<BoYesNoEnum>("IsCostCenterTransfer"); set => Set("IsCostCenterTransfer", value); }
        public string SAPPassport => Get<string>("SAPPassport");
        public int Cig { get => Get<int>("Cig"); set => Set("Cig", value); }
        public int Cup { get => Get<int>("Cup"); set => Set("Cup", value); }
        public BoYesNoEnum AdjustTransaction { get => Get<BoYesNoEnum>("AdjustTransaction"); set => Set("AdjustTransaction", value); }
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public int Cancel() => throw NotOffered("Cancel");
        public int Close() => throw NotOffered("Close");
        /// <summary>
        /// This stub throws instead of moving to the given journal line; the DI API makes that line
        /// the current one.
        /// </summary>
        public void SetCurrentLine(int LineNum) => throw NotOffered("SetCurrentLine");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
    }

    public partial class JournalEntries_Lines : IJournalEntries_Lines
    {
        public int Line_ID => Get<int>("Line_ID");
        public string AccountCode { get => Get<string>("AccountCode"); set => Set("AccountCode", value); }
        public double Debit { get => Get<double>("Debit"); set => Set("Debit", value); }
        public double Credit { get => Get<double>("Credit"); set => Set("Credit", value); }
        public double FCDebit { get => Get<double>("FCDebit"); set => Set("FCDebit", value); }
        public double FCCredit { get => Get<double>("FCCredit"); set => Set("FCCredit", value); }
        public string FCCurrency { get => Get<string>("FCCurrency"); set => Set("FCCurrency", value); }
        public DateTime DueDate { get => Get<DateTime>("DueDate"); set => Set("DueDate", value); }
        public string ShortName { get => Get<string>("ShortName"); set => Set("ShortName", value); }
        public string ContraAccount { get => Get<string>("ContraAccount"); set => Set("ContraAccount", value); }
        public string LineMemo { get => Get<string>("LineMemo"); set => Set("LineMemo", value); }
        public DateTime ReferenceDate1 { get => Get<DateTime>("ReferenceDate1"); set => Set("ReferenceDate1", value); }
        public DateTime ReferenceDate2 { get => Get<DateTime>("ReferenceDate2"); set => Set("ReferenceDate2", value); }
        public string Reference1 { get => Get<string>("Reference1"); set => Set("Reference1", value); }
        public string Reference2 { get => Get<string>("Reference2"); set => Set("Reference2", value); }
        public string ProjectCode { get => Get<string>("ProjectCode"); set => Set("ProjectCode", value); }
        public string CostingCode { get => Get<string>("CostingCode"); set => Set("CostingCode", value); }
        public DateTime TaxDate { get => Get<DateTime>("TaxDate"); set => Set("TaxDate", value); }
        public double BaseSum { get => Get<double>("BaseSum"); set => Set("BaseSum", value); }
        public string TaxGroup { get => Get<string>("TaxGroup"); set => Set("TaxGroup", value); }
        public double DebitSys { get => Get<double>("DebitSys"); set => Set("DebitSys", value); }
        public double CreditSys { get => Get<double>("CreditSys"); set => Set("CreditSys", value); }
        public DateTime VatDate { get => Get<DateTime>("VatDate"); set => Set("VatDate", value); }
        public BoYesNoEnum VatLine { get => Get<BoYesNoEnum>("VatLine"); set => Set("VatLine", value); }
        public double SystemBaseAmount { get => Get<double>("SystemBaseAmount"); set => Set("SystemBaseAmount", value); }
        public double VatAmount { get => Get<double>("VatAmount"); set => Set("VatAmount", value); }
        public double SystemVatAmount { get => Get<double>("SystemVatAmount"); set => Set("SystemVatAmount", value); }
        public double GrossValue { get => Get<double>("GrossValue"); set => Set("GrossValue", value); }
        public string AdditionalReference { get => Get<string>("AdditionalReference"); set => Set("AdditionalReference", value); }
        public int CheckAbs => Get<int>("CheckAbs");
        public string CostingCode2 { get => Get<string>("CostingCode2"); set => Set("CostingCode2", value); }
        public string CostingCode3 { get => Get<string>("CostingCode3"); set => Set("CostingCode3", value); }
        public string CostingCode4 { get => Get<string>("CostingCode4"); set => Set("CostingCode4", value); }
        public string TaxCode { get => Get<string>("TaxCode"); set => Set("TaxCode", value); }
        public BoTaxPostAccEnum TaxPostAccount { get => Get<BoTaxPostAccEnum>("TaxPostAccount"); set => Set("TaxPostAccount", value); }
        public int LocationCode { get => Get<int>("LocationCode"); set => Set("LocationCode", value); }
        public string CostingCode5 { get => Get<string>("CostingCode5"); set => Set("CostingCode5", value); }
        public double EqualizationTaxAmount => Get<double>("EqualizationTaxAmount");
        public double SystemEqualizationTaxAmount => Get<double>("SystemEqualizationTaxAmount");
        public double TotalTax => Get<double>("TotalTax");
        public double SystemTotalTax => Get<double>("SystemTotalTax");
        public BoYesNoEnum WTLiable { get => Get<BoYesNoEnum>("WTLiable"); set => Set("WTLiable", value); }
        public BoYesNoEnum WTRow { get => Get<BoYesNoEnum>("WTRow"); set => Set("WTRow", value); }
        public string ControlAccount { get => Get<string>("ControlAccount"); set => Set("ControlAccount", value); }
        public BoYesNoEnum PaymentBlock { get => Get<BoYesNoEnum>("PaymentBlock"); set => Set("PaymentBlock", value); }
        public int BlockReason { get => Get<int>("BlockReason"); set => Set("BlockReason", value); }
        public string FederalTaxID { get => Get<string>("FederalTaxID"); set => Set("FederalTaxID", value); }
        public CashFlowAssignments PrimaryFormItems => Get<CashFlowAssignments>("PrimaryFormItems");
        public int BPLID { get => Get<int>("BPLID"); set => Set("BPLID", value); }
        public string BPLName => Get<string>("BPLName");
        public string VATRegNum => Get<string>("VATRegNum");
        public BoYesNoEnum PaymentOrdered => Get<BoYesNoEnum>("PaymentOrdered");
        public int ExposedTransNumber { get => Get<int>("ExposedTransNumber"); set => Set("ExposedTransNumber", value); }
        public int DocumentArray => Get<int>("DocumentArray");
        public int DocumentLine => Get<int>("DocumentLine");
        public string CostElementCode => Get<string>("CostElementCode");
        public int Cig { get => Get<int>("Cig"); set => Set("Cig", value); }
        public int Cup { get => Get<int>("Cup"); set => Set("Cup", value); }
    }

    public partial class ProductionOrders : IProductionOrders
    {
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public int AbsoluteEntry => Get<int>("AbsoluteEntry");
        public int DocumentNumber => Get<int>("DocumentNumber");
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public string ItemNo { get => Get<string>("ItemNo"); set => Set("ItemNo", value); }
        public BoProductionOrderStatusEnum ProductionOrderStatus { get => Get<BoProductionOrderStatusEnum>("ProductionOrderStatus"); set => Set("ProductionOrderStatus", value); }
        public BoProductionOrderTypeEnum ProductionOrderType { get => Get<BoProductionOrderTypeEnum>("ProductionOrderType"); set => Set("ProductionOrderType", value); }
        public double PlannedQuantity { get => Get<double>("PlannedQuantity"); set => Set("PlannedQuantity", value); }
        public double CompletedQuantity => Get<double>("CompletedQuantity");
        public double RejectedQuantity => Get<double>("RejectedQuantity");
        public System.DateTime PostingDate { get => Get<System.DateTime>("PostingDate"); set => Set("PostingDate", value); }
        public System.DateTime DueDate { get => Get<System.DateTime>("DueDate"); set => Set("DueDate", value); }
        public int ProductionOrderOriginEntry { get => Get<int>("ProductionOrderOriginEntry"); set => Set("ProductionOrderOriginEntry", value); }
        public int ProductionOrderOriginNumber => Get<int>("ProductionOrderOriginNumber");
        public BoProductionOrderOriginEnum ProductionOrderOrigin { get => Get<BoProductionOrderOriginEnum>("ProductionOrderOrigin"); set => Set("ProductionOrderOrigin", value); }
        public int UserSignature => Get<int>("UserSignature");
        public string Remarks { get => Get<string>("Remarks"); set => Set("Remarks", value); }
        public System.DateTime ClosingDate { get => Get<System.DateTime>("ClosingDate"); set => Set("ClosingDate", value); }
        public System.DateTime ReleaseDate => Get<System.DateTime>("ReleaseDate");
        public string CustomerCode { get => Get<string>("CustomerCode"); set => Set("CustomerCode", value); }
        public string Warehouse { get => Get<string>("Warehouse"); set => Set("Warehouse", value); }
        public string InventoryUOM => Get<string>("InventoryUOM");
        public string JournalRemarks { get => Get<string>("JournalRemarks"); set => Set("JournalRemarks", value); }
        public int TransactionNumber => Get<int>("TransactionNumber");
        public System.DateTime CreationDate => Get<System.DateTime>("CreationDate");
        public BoYesNoEnum Printed => Get<BoYesNoEnum>("Printed");
        public string DistributionRule { get => Get<string>("DistributionRule"); set => Set("DistributionRule", value); }
        public string Project { get => Get<string>("Project"); set => Set("Project", value); }
        public string DistributionRule2 { get => Get<string>("DistributionRule2"); set => Set("DistributionRule2", value); }
        public string DistributionRule3 { get => Get<string>("DistributionRule3"); set => Set("DistributionRule3", value); }
        public string DistributionRule4 { get => Get<string>("DistributionRule4"); set => Set("DistributionRule4", value); }
        public string DistributionRule5 { get => Get<string>("DistributionRule5"); set => Set("DistributionRule5", value); }
        public ProductionOrders_SalesOrderLines SalesOrderLines => Get<ProductionOrders_SalesOrderLines>("SalesOrderLines");
        public int UoMEntry => Get<int>("UoMEntry");
        public System.DateTime StartDate { get => Get<System.DateTime>("StartDate"); set => Set("StartDate", value); }
        public string ProductDescription { get => Get<string>("ProductDescription"); set => Set("ProductDescription", value); }
        public ProductionOrders_Stages Stages => Get<ProductionOrders_Stages>("Stages");
        public int Priority { get => Get<int>("Priority"); set => Set("Priority", value); }
        public ResourceAllocationEnum RoutingDateCalculation { get => Get<ResourceAllocationEnum>("RoutingDateCalculation"); set => Set("RoutingDateCalculation", value); }
        public BoUpdateAllocationEnum UpdateAllocation { get => Get<BoUpdateAllocationEnum>("UpdateAllocation"); set => Set("UpdateAllocation", value); }
        public string SAPPassport => Get<string>("SAPPassport");
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        public void SaveToFile(string bstrFileName) => throw NotOffered("SaveToFile");
        public void SaveXML(ref string pbstrFileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
    }

    public partial class ProductionOrders_Lines : IProductionOrders_Lines
    {
        public int DocumentAbsoluteEntry => Get<int>("DocumentAbsoluteEntry");
        public int LineNumber => Get<int>("LineNumber");
        public string ItemNo { get => Get<string>("ItemNo"); set => Set("ItemNo", value); }
        public double BaseQuantity { get => Get<double>("BaseQuantity"); set => Set("BaseQuantity", value); }
        public double PlannedQuantity { get => Get<double>("PlannedQuantity"); set => Set("PlannedQuantity", value); }
        public double IssuedQuantity => Get<double>("IssuedQuantity");
        public BoIssueMethod ProductionOrderIssueType { get => Get<BoIssueMethod>("ProductionOrderIssueType"); set => Set("ProductionOrderIssueType", value); }
        public string Warehouse { get => Get<string>("Warehouse"); set => Set("Warehouse", value); }
        public int VisualOrder => Get<int>("VisualOrder");
        public string DistributionRule { get => Get<string>("DistributionRule"); set => Set("DistributionRule", value); }
        public int LocationCode { get => Get<int>("LocationCode"); set => Set("LocationCode", value); }
        public string Project { get => Get<string>("Project"); set => Set("Project", value); }
        public string DistributionRule2 { get => Get<string>("DistributionRule2"); set => Set("DistributionRule2", value); }
        public string DistributionRule3 { get => Get<string>("DistributionRule3"); set => Set("DistributionRule3", value); }
        public string DistributionRule4 { get => Get<string>("DistributionRule4"); set => Set("DistributionRule4", value); }
        public string DistributionRule5 { get => Get<string>("DistributionRule5"); set => Set("DistributionRule5", value); }
        public int UoMEntry => Get<int>("UoMEntry");
        public string UoMCode => Get<string>("UoMCode");
        public string WipAccount { get => Get<string>("WipAccount"); set => Set("WipAccount", value); }
        public ProductionItemType ItemType { get => Get<ProductionItemType>("ItemType"); set => Set("ItemType", value); }
        public string LineText { get => Get<string>("LineText"); set => Set("LineText", value); }
        public double AdditionalQuantity { get => Get<double>("AdditionalQuantity"); set => Set("AdditionalQuantity", value); }
        public SerialNumbers SerialNumbers => Get<SerialNumbers>("SerialNumbers");
        public BatchNumbers BatchNumbers => Get<BatchNumbers>("BatchNumbers");
        public System.DateTime StartDate { get => Get<System.DateTime>("StartDate"); set => Set("StartDate", value); }
        public System.DateTime EndDate { get => Get<System.DateTime>("EndDate"); set => Set("EndDate", value); }
        public ResourceAllocationEnum ResourceAllocation { get => Get<ResourceAllocationEnum>("ResourceAllocation"); set => Set("ResourceAllocation", value); }
        public int StageID { get => Get<int>("StageID"); set => Set("StageID", value); }
        public double RequiredDays => Get<double>("RequiredDays");
    }

    public partial class ProductTrees : IProductTrees
    {
        public string TreeCode { get => Get<string>("TreeCode"); set => Set("TreeCode", value); }
        public BoItemTreeTypes TreeType { get => Get<BoItemTreeTypes>("TreeType"); set => Set("TreeType", value); }
        public double Quantity { get => Get<double>("Quantity"); set => Set("Quantity", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public string DistributionRule { get => Get<string>("DistributionRule"); set => Set("DistributionRule", value); }
        public string Project { get => Get<string>("Project"); set => Set("Project", value); }
        public string DistributionRule2 { get => Get<string>("DistributionRule2"); set => Set("DistributionRule2", value); }
        public string DistributionRule3 { get => Get<string>("DistributionRule3"); set => Set("DistributionRule3", value); }
        public string DistributionRule4 { get => Get<string>("DistributionRule4"); set => Set("DistributionRule4", value); }
        public string DistributionRule5 { get => Get<string>("DistributionRule5"); set => Set("DistributionRule5", value); }
        public int PriceList { get => Get<int>("PriceList"); set => Set("PriceList", value); }
        public string Warehouse { get => Get<string>("Warehouse"); set => Set("Warehouse", value); }
        public BoYesNoEnum HideBOMComponentsInPrintout { get => Get<BoYesNoEnum>("HideBOMComponentsInPrintout"); set => Set("HideBOMComponentsInPrintout", value); }
        public double PlanAvgProdSize { get => Get<double>("PlanAvgProdSize"); set => Set("PlanAvgProdSize", value); }
        public string ProductDescription { get => Get<string>("ProductDescription"); set => Set("ProductDescription", value); }
        public ProductTrees_Stages Stages => Get<ProductTrees_Stages>("Stages");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public int Cancel() => throw NotOffered("Cancel");
        public int Close() => throw NotOffered("Close");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        public int UpdateFromXML(string FileName) => throw NotOffered("UpdateFromXML");
    }

    public partial class ProductTrees_Lines : IProductTrees_Lines
    {
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public double Quantity { get => Get<double>("Quantity"); set => Set("Quantity", value); }
        public string Warehouse { get => Get<string>("Warehouse"); set => Set("Warehouse", value); }
        public double Price { get => Get<double>("Price"); set => Set("Price", value); }
        public string Currency { get => Get<string>("Currency"); set => Set("Currency", value); }
        public BoIssueMethod IssueMethod { get => Get<BoIssueMethod>("IssueMethod"); set => Set("IssueMethod", value); }
        public string InventoryUOM => Get<string>("InventoryUOM");
        public string Comment { get => Get<string>("Comment"); set => Set("Comment", value); }
        public string ParentItem { get => Get<string>("ParentItem"); set => Set("ParentItem", value); }
        public int PriceList { get => Get<int>("PriceList"); set => Set("PriceList", value); }
        public string DistributionRule { get => Get<string>("DistributionRule"); set => Set("DistributionRule", value); }
        public string Project { get => Get<string>("Project"); set => Set("Project", value); }
        public string DistributionRule2 { get => Get<string>("DistributionRule2"); set => Set("DistributionRule2", value); }
        public string DistributionRule3 { get => Get<string>("DistributionRule3"); set => Set("DistributionRule3", value); }
        public string DistributionRule4 { get => Get<string>("DistributionRule4"); set => Set("DistributionRule4", value); }
        public string DistributionRule5 { get => Get<string>("DistributionRule5"); set => Set("DistributionRule5", value); }
        public string WipAccount { get => Get<string>("WipAccount"); set => Set("WipAccount", value); }
        public ProductionItemType ItemType { get => Get<ProductionItemType>("ItemType"); set => Set("ItemType", value); }
        public string LineText { get => Get<string>("LineText"); set => Set("LineText", value); }
        public double AdditionalQuantity { get => Get<double>("AdditionalQuantity"); set => Set("AdditionalQuantity", value); }
        public int StageID { get => Get<int>("StageID"); set => Set("StageID", value); }
        public int ChildNum => Get<int>("ChildNum");
        public int VisualOrder => Get<int>("VisualOrder");
    }

    public partial class Recordset : StandInObject, IRecordset
    {
        public Command Command => Get<Command>("Command");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        /// <summary>
        /// This stub throws; the DI API returns the recordset's data as XML in the given mode.
        /// </summary>
        public string GetFixedXML(RecordsetXMLModeEnum xmlMode) => throw NotOffered("GetFixedXML");
        public string GetFixedSchema() => throw NotOffered("GetFixedSchema");
    }

    public partial class SBObob : StandInObject, ISBObob
    {
        /// <summary>
        /// Like every SBObob method below, this throws instead of returning the query results in a
        /// Recordset, as the DI API does.
        /// </summary>
        public Recordset GetBPList(BoCardTypes CardType) => throw NotOffered("GetBPList");
        public Recordset GetDueDate(string CardCode, System.DateTime refDate) => throw NotOffered("GetDueDate");
        /// <summary>
        /// Code that reads the system currency through SBObob throws under this stub; the DI API
        /// returns it in a Recordset.
        /// </summary>
        public Recordset GetSystemCurrency() => throw NotOffered("GetSystemCurrency");
        public Recordset GetLocalCurrency() => throw NotOffered("GetLocalCurrency");
        /// <summary>
        /// This stub throws instead of returning the currency rate for the date, which the DI API
        /// gives.
        /// </summary>
        public Recordset GetCurrencyRate(string Currency, System.DateTime Date) => throw NotOffered("GetCurrencyRate");
        public Recordset GetIndexRate(string Index, System.DateTime Date) => throw NotOffered("GetIndexRate");
        public Recordset GetItemPrice(string CardCode, string ItemCode, double amount, System.DateTime Date) => throw NotOffered("GetItemPrice");
        public Recordset GetItemList() => throw NotOffered("GetItemList");
        public Recordset GetUserList() => throw NotOffered("GetUserList");
        public Recordset GetWareHouseList() => throw NotOffered("GetWareHouseList");
        /// <summary>
        /// This stub throws instead of storing the currency rate for the date, which the DI API
        /// does.
        /// </summary>
        public void SetCurrencyRate(string Currency, System.DateTime Date, double Value, bool Update) => throw NotOffered("SetCurrencyRate");
        public Recordset GetContactEmployees(string CardCode) => throw NotOffered("GetContactEmployees");
        public Recordset Format_DateToString(System.DateTime inDate) => throw NotOffered("Format_DateToString");
        public Recordset Format_StringToDate(string inStr) => throw NotOffered("Format_StringToDate");
        public Recordset Format_MoneyToString(double inMoney, BoMoneyPrecisionTypes inPrecision) => throw NotOffered("Format_MoneyToString");
        public Recordset GetObjectKeyBySingleValue(BoObjectTypes ObjNum, string PropName, string Value, BoQueryConditions Condition) => throw NotOffered("GetObjectKeyBySingleValue");
        /// <summary>
        /// This stub throws; the DI API maps the enum value to its valid-value string.
        /// </summary>
        public string ConvertEnumValueToValidValue(string enumName, int enumValue) => throw NotOffered("ConvertEnumValueToValidValue");
        /// <summary>
        /// This stub throws; the DI API maps the valid-value string back to its enum value.
        /// </summary>
        public int ConvertValidValueToEnumValue(string enumName, string ValidValue) => throw NotOffered("ConvertValidValueToEnumValue");
        public string GetValidValueDescription(BoObjectTypes ObjNum, string ObjectName, string PropertyName, int enumValue) => throw NotOffered("GetValidValueDescription");
        public Recordset GetAccountSegmentsByCode(string AccountCode, bool AddSeperator) => throw NotOffered("GetAccountSegmentsByCode");
        public Recordset GetTableFieldList(string TableName) => throw NotOffered("GetTableFieldList");
        public Recordset GetFieldValidValues(string TableName, string FieldName) => throw NotOffered("GetFieldValidValues");
        public Recordset GetObjectPermission(BoObjectTypes Object) => throw NotOffered("GetObjectPermission");
        public Recordset GetTableList() => throw NotOffered("GetTableList");
        public Recordset GetSystemPermission(string UserName, string PermissionID) => throw NotOffered("GetSystemPermission");
        public void SetSystemPermission(string UserName, string PermissionID, int Permission) => throw NotOffered("SetSystemPermission");
        /// <summary>
        /// This throws before either out value is assigned; the DI API fills both from the stored
        /// parameters.
        /// </summary>
        public void GetEwaParameters(string bstrKey, out string pbstrRsltEwaUserName, out string pbstrRsltEwaPassword) => throw NotOffered("GetEwaParameters");
        public void PutEwaParameters(string bstrKey, string bstrEwaUserName, string bstrEwaPassword) => throw NotOffered("PutEwaParameters");
    }

    public partial class StockTransfer : IStockTransfer
    {
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public BoYesNoEnum Printed => Get<BoYesNoEnum>("Printed");
        public DateTime DocDate { get => Get<DateTime>("DocDate"); set => Set("DocDate", value); }
        public string CardCode { get => Get<string>("CardCode"); set => Set("CardCode", value); }
        public string CardName { get => Get<string>("CardName"); set => Set("CardName", value); }
        public string Address { get => Get<string>("Address"); set => Set("Address", value); }
        public string Reference1 { get => Get<string>("Reference1"); set => Set("Reference1", value); }
        public string Reference2 { get => Get<string>("Reference2"); set => Set("Reference2", value); }
        public string Comments { get => Get<string>("Comments"); set => Set("Comments", value); }
        public string JournalMemo { get => Get<string>("JournalMemo"); set => Set("JournalMemo", value); }
        public int PriceList { get => Get<int>("PriceList"); set => Set("PriceList", value); }
        public int SalesPersonCode { get => Get<int>("SalesPersonCode"); set => Set("SalesPersonCode", value); }
        public string FromWarehouse { get => Get<string>("FromWarehouse"); set => Set("FromWarehouse", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public DateTime CreationDate => Get<DateTime>("CreationDate");
        public DateTime UpdateDate => Get<DateTime>("UpdateDate");
        public int FinancialPeriod => Get<int>("FinancialPeriod");
        public int TransNum => Get<int>("TransNum");
        public int DocNum => Get<int>("DocNum");
        public DateTime TaxDate { get => Get<DateTime>("TaxDate"); set => Set("TaxDate", value); }
        public int ContactPerson { get => Get<int>("ContactPerson"); set => Set("ContactPerson", value); }
        public string FolioPrefixString { get => Get<string>("FolioPrefixString"); set => Set("FolioPrefixString", value); }
        public int FolioNumber { get => Get<int>("FolioNumber"); set => Set("FolioNumber", value); }
        public StockTransfer_TaxExtension TaxExtension => Get<StockTransfer_TaxExtension>("TaxExtension");
        public BoObjectTypes DocObjectCode { get => Get<BoObjectTypes>("DocObjectCode"); set => Set("DocObjectCode", value); }
        public DateTime DueDate { get => Get<DateTime>("DueDate"); set => Set("DueDate", value); }
        public StockTransfer_ApprovalRequests StockTransfer_ApprovalRequests => Get<StockTransfer_ApprovalRequests>("StockTransfer_ApprovalRequests");
        public StockTransferAuthorizationStatusEnum AuthorizationStatus => Get<StockTransferAuthorizationStatusEnum>("AuthorizationStatus");
        public int BPLID => Get<int>("BPLID");
        public string BPLName => Get<string>("BPLName");
        public string VATRegNum => Get<string>("VATRegNum");
        public string ToWarehouse { get => Get<string>("ToWarehouse"); set => Set("ToWarehouse", value); }
        public string AuthorizationCode { get => Get<string>("AuthorizationCode"); set => Set("AuthorizationCode", value); }
        public DateTime StartDeliveryDate { get => Get<DateTime>("StartDeliveryDate"); set => Set("StartDeliveryDate", value); }
        public DateTime StartDeliveryTime { get => Get<DateTime>("StartDeliveryTime"); set => Set("StartDeliveryTime", value); }
        public DateTime EndDeliveryDate { get => Get<DateTime>("EndDeliveryDate"); set => Set("EndDeliveryDate", value); }
        public DateTime EndDeliveryTime { get => Get<DateTime>("EndDeliveryTime"); set => Set("EndDeliveryTime", value); }
        public string VehiclePlate { get => Get<string>("VehiclePlate"); set => Set("VehiclePlate", value); }
        public string ATDocumentType { get => Get<string>("ATDocumentType"); set => Set("ATDocumentType", value); }
        public int EDocExportFormat { get => Get<int>("EDocExportFormat"); set => Set("EDocExportFormat", value); }
        public ElecCommStatusEnum ElecCommStatus { get => Get<ElecCommStatusEnum>("ElecCommStatus"); set => Set("ElecCommStatus", value); }
        public string ElecCommMessage => Get<string>("ElecCommMessage");
        public string PointOfIssueCode { get => Get<string>("PointOfIssueCode"); set => Set("PointOfIssueCode", value); }
        public FolioLetterEnum Letter { get => Get<FolioLetterEnum>("Letter"); set => Set("Letter", value); }
        public int FolioNumberFrom { get => Get<int>("FolioNumberFrom"); set => Set("FolioNumberFrom", value); }
        public int FolioNumberTo { get => Get<int>("FolioNumberTo"); set => Set("FolioNumberTo", value); }
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        public BoStatus DocumentStatus => Get<BoStatus>("DocumentStatus");
        public string ShipToCode { get => Get<string>("ShipToCode"); set => Set("ShipToCode", value); }
        public string SAPPassport => Get<string>("SAPPassport");
        public ElectronicProtocols ElectronicProtocols => Get<ElectronicProtocols>("ElectronicProtocols");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        /// <summary>
        /// This stub throws instead of looking up the approval templates that apply, which the DI
        /// API does.
        /// </summary>
        public int GetApprovalTemplates() => throw NotOffered("GetApprovalTemplates");
        public int SaveDraftToDocument() => throw NotOffered("SaveDraftToDocument");
        public int HandleApprovalRequest() => throw NotOffered("HandleApprovalRequest");
    }

    public partial class StockTransfer_Lines : IStockTransfer_Lines
    {
        public int LineNum => Get<int>("LineNum");
        public string ItemCode { get => Get<string>("ItemCode"); set => Set("ItemCode", value); }
        public string ItemDescription { get => Get<string>("ItemDescription"); set => Set("ItemDescription", value); }
        public double Quantity { get => Get<double>("Quantity"); set => Set("Quantity", value); }
        public double Price { get => Get<double>("Price"); set => Set("Price", value); }
        public string Currency { get => Get<string>("Currency"); set => Set("Currency", value); }
        public double Rate { get => Get<double>("Rate"); set => Set("Rate", value); }
        public double DiscountPercent { get => Get<double>("DiscountPercent"); set => Set("DiscountPercent", value); }
        public string VendorNum { get => Get<string>("VendorNum"); set => Set("VendorNum", value); }
        public string SerialNumber { get => Get<string>("SerialNumber"); set => Set("SerialNumber", value); }
        public string WarehouseCode { get => Get<string>("WarehouseCode"); set => Set("WarehouseCode", value); }
        public string ProjectCode { get => Get<string>("ProjectCode"); set => Set("ProjectCode", value); }
        public double Factor { get => Get<double>("Factor"); set => Set("Factor", value); }
        public double Factor2 { get => Get<double>("Factor2"); set => Set("Factor2", value); }
        public double Factor3 { get => Get<double>("Factor3"); set => Set("Factor3", value); }
        public double Factor4 { get => Get<double>("Factor4"); set => Set("Factor4", value); }
        public SerialNumbers SerialNumbers => Get<SerialNumbers>("SerialNumbers");
        public BatchNumbers BatchNumbers => Get<BatchNumbers>("BatchNumbers");
        public string DistributionRule { get => Get<string>("DistributionRule"); set => Set("DistributionRule", value); }
        public BoYesNoEnum UseBaseUnits { get => Get<BoYesNoEnum>("UseBaseUnits"); set => Set("UseBaseUnits", value); }
        public string MeasureUnit { get => Get<string>("MeasureUnit"); set => Set("MeasureUnit", value); }
        public double UnitsOfMeasurment { get => Get<double>("UnitsOfMeasurment"); set => Set("UnitsOfMeasurment", value); }
        public string DistributionRule2 { get => Get<string>("DistributionRule2"); set => Set("DistributionRule2", value); }
        public string DistributionRule3 { get => Get<string>("DistributionRule3"); set => Set("DistributionRule3", value); }
        public string DistributionRule4 { get => Get<string>("DistributionRule4"); set => Set("DistributionRule4", value); }
        public string DistributionRule5 { get => Get<string>("DistributionRule5"); set => Set("DistributionRule5", value); }
        public InvBaseDocTypeEnum BaseType { get => Get<InvBaseDocTypeEnum>("BaseType"); set => Set("BaseType", value); }
        public int BaseLine { get => Get<int>("BaseLine"); set => Set("BaseLine", value); }
        public int BaseEntry { get => Get<int>("BaseEntry"); set => Set("BaseEntry", value); }
        public int DocEntry => Get<int>("DocEntry");
        public double UnitPrice { get => Get<double>("UnitPrice"); set => Set("UnitPrice", value); }
        public string FromWarehouseCode { get => Get<string>("FromWarehouseCode"); set => Set("FromWarehouseCode", value); }
        public StockTransferLinesBinAllocations BinAllocations => Get<StockTransferLinesBinAllocations>("BinAllocations");
        public int UoMEntry { get => Get<int>("UoMEntry"); set => Set("UoMEntry", value); }
        public string UoMCode => Get<string>("UoMCode");
        public double InventoryQuantity { get => Get<double>("InventoryQuantity"); set => Set("InventoryQuantity", value); }
        public double RemainingOpenQuantity => Get<double>("RemainingOpenQuantity");
        public double RemainingOpenInventoryQuantity => Get<double>("RemainingOpenInventoryQuantity");
        public BoStatus LineStatus => Get<BoStatus>("LineStatus");
        public CCDNumbers CCDNumbers => Get<CCDNumbers>("CCDNumbers");
    }

    public partial class UserFields : StandInObject, IUserFields
    {
    }

    public partial class UserFieldsMD : StandInObject, IUserFieldsMD
    {
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public int Size { get => Get<int>("Size"); set => Set("Size", value); }
        public string Description { get => Get<string>("Description"); set => Set("Description", value); }
        public string DefaultValue { get => Get<string>("DefaultValue"); set => Set("DefaultValue", value); }
        public BoYesNoEnum Mandatory { get => Get<BoYesNoEnum>("Mandatory"); set => Set("Mandatory", value); }
        public int EditSize { get => Get<int>("EditSize"); set => Set("EditSize", value); }
        /// <summary>
        /// This stub throws; the DI API returns the field's definition as an XML string.
        /// </summary>
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public BoFldSubTypes SubType { get => Get<BoFldSubTypes>("SubType"); set => Set("SubType", value); }
        public string LinkedTable { get => Get<string>("LinkedTable"); set => Set("LinkedTable", value); }
        public UDFLinkedSystemObjectTypesEnum LinkedSystemObject { get => Get<UDFLinkedSystemObjectTypesEnum>("LinkedSystemObject"); set => Set("LinkedSystemObject", value); }
        public string LinkedUDO { get => Get<string>("LinkedUDO"); set => Set("LinkedUDO", value); }
        public string Name { get => Get<string>("Name"); set => Set("Name", value); }
        public BoFieldTypes Type { get => Get<BoFieldTypes>("Type"); set => Set("Type", value); }
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        public string TableName { get => Get<string>("TableName"); set => Set("TableName", value); }
    }

    public partial class UserKeysMD : StandInObject, IUserKeysMD
    {
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public BoYesNoEnum Unique { get => Get<BoYesNoEnum>("Unique"); set => Set("Unique", value); }
        public string TableName { get => Get<string>("TableName"); set => Set("TableName", value); }
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        public string KeyName { get => Get<string>("KeyName"); set => Set("KeyName", value); }
    }

    public partial class UserKeysMD_Elements : IUserKeysMD_Elements
    {
        public string ColumnAlias { get => Get<string>("ColumnAlias"); set => Set("ColumnAlias", value); }
    }

    public partial class UserObjectMD_ChildTables : IUserObjectMD_ChildTables
    {
        public string TableName { get => Get<string>("TableName"); set => Set("TableName", value); }
        public string LogTableName { get => Get<string>("LogTableName"); set => Set("LogTableName", value); }
        public string ObjectName { get => Get<string>("ObjectName"); set => Set("ObjectName", value); }
    }

    public partial class UserObjectMD_EnhancedFormColumns : IUserObjectMD_EnhancedFormColumns
    {
        public int ColumnNumber { get => Get<int>("ColumnNumber"); set => Set("ColumnNumber", value); }
        public int ChildNumber { get => Get<int>("ChildNumber"); set => Set("ChildNumber", value); }
        public string ColumnAlias { get => Get<string>("ColumnAlias"); set => Set("ColumnAlias", value); }
        public string ColumnDescription { get => Get<string>("ColumnDescription"); set => Set("ColumnDescription", value); }
        public BoYesNoEnum ColumnIsUsed { get => Get<BoYesNoEnum>("ColumnIsUsed"); set => Set("ColumnIsUsed", value); }
        public BoYesNoEnum Editable { get => Get<BoYesNoEnum>("Editable"); set => Set("Editable", value); }
    }

    public partial class UserObjectMD_FindColumns : IUserObjectMD_FindColumns
    {
        public string ColumnAlias { get => Get<string>("ColumnAlias"); set => Set("ColumnAlias", value); }
        public string ColumnDescription { get => Get<string>("ColumnDescription"); set => Set("ColumnDescription", value); }
    }

    public partial class UserObjectMD_FormColumns : IUserObjectMD_FormColumns
    {
        public string FormColumnAlias { get => Get<string>("FormColumnAlias"); set => Set("FormColumnAlias", value); }
        public string FormColumnDescription { get => Get<string>("FormColumnDescription"); set => Set("FormColumnDescription", value); }
        public int SonNumber { get => Get<int>("SonNumber"); set => Set("SonNumber", value); }
        public BoYesNoEnum Editable { get => Get<BoYesNoEnum>("Editable"); set => Set("Editable", value); }
    }

    public partial class UserObjectsMD : StandInObject, IUserObjectsMD
    {
        public BoYesNoEnum CanClose { get => Get<BoYesNoEnum>("CanClose"); set => Set("CanClose", value); }
        public BoYesNoEnum OverwriteDllfile { get => Get<BoYesNoEnum>("OverwriteDllfile"); set => Set("OverwriteDllfile", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public BoYesNoEnum UseUniqueFormType { get => Get<BoYesNoEnum>("UseUniqueFormType"); set => Set("UseUniqueFormType", value); }
        public BoYesNoEnum CanArchive { get => Get<BoYesNoEnum>("CanArchive"); set => Set("CanArchive", value); }
        public BoYesNoEnum CanCreateDefaultForm { get => Get<BoYesNoEnum>("CanCreateDefaultForm"); set => Set("CanCreateDefaultForm", value); }
        public BoUDOObjType ObjectType { get => Get<BoUDOObjType>("ObjectType"); set => Set("ObjectType", value); }
        public string ExtensionName { get => Get<string>("ExtensionName"); set => Set("ExtensionName", value); }
        public BoYesNoEnum CanCancel { get => Get<BoYesNoEnum>("CanCancel"); set => Set("CanCancel", value); }
        public BoYesNoEnum CanDelete { get => Get<BoYesNoEnum>("CanDelete"); set => Set("CanDelete", value); }
        public BoYesNoEnum MenuItem { get => Get<BoYesNoEnum>("MenuItem"); set => Set("MenuItem", value); }
        public string MenuCaption { get => Get<string>("MenuCaption"); set => Set("MenuCaption", value); }
        public int FatherMenuID { get => Get<int>("FatherMenuID"); set => Set("FatherMenuID", value); }
        public int Position { get => Get<int>("Position"); set => Set("Position", value); }
        public string MenuUID { get => Get<string>("MenuUID"); set => Set("MenuUID", value); }
        public BoYesNoEnum EnableEnhancedForm { get => Get<BoYesNoEnum>("EnableEnhancedForm"); set => Set("EnableEnhancedForm", value); }
        public BoYesNoEnum RebuildEnhancedForm { get => Get<BoYesNoEnum>("RebuildEnhancedForm"); set => Set("RebuildEnhancedForm", value); }
        public string FormSRF { get => Get<string>("FormSRF"); set => Set("FormSRF", value); }
        public BoYesNoEnum CanApprove { get => Get<BoYesNoEnum>("CanApprove"); set => Set("CanApprove", value); }
        public string TemplateID { get => Get<string>("TemplateID"); set => Set("TemplateID", value); }
        public BoYesNoEnum CanLog { get => Get<BoYesNoEnum>("CanLog"); set => Set("CanLog", value); }
        public BoYesNoEnum ManageSeries { get => Get<BoYesNoEnum>("ManageSeries"); set => Set("ManageSeries", value); }
        public BoYesNoEnum CanFind { get => Get<BoYesNoEnum>("CanFind"); set => Set("CanFind", value); }
        public BoYesNoEnum CanYearTransfer { get => Get<BoYesNoEnum>("CanYearTransfer"); set => Set("CanYearTransfer", value); }
        public string Name { get => Get<string>("Name"); set => Set("Name", value); }
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public string TableName { get => Get<string>("TableName"); set => Set("TableName", value); }
        public string Code { get => Get<string>("Code"); set => Set("Code", value); }
        public string LogTableName { get => Get<string>("LogTableName"); set => Set("LogTableName", value); }
    }

    public partial class UserPermission : IUserPermission
    {
        public int UserCode => Get<int>("UserCode");
        public string PermissionID { get => Get<string>("PermissionID"); set => Set("PermissionID", value); }
        public BoPermission Permission { get => Get<BoPermission>("Permission"); set => Set("Permission", value); }
    }

    public partial class UserPermissionForms : IUserPermissionForms
    {
        public string FormType { get => Get<string>("FormType"); set => Set("FormType", value); }
        public int DisplayOrder { get => Get<int>("DisplayOrder"); set => Set("DisplayOrder", value); }
        public string PermissionID => Get<string>("PermissionID");
    }

    public partial class UserPermissionTree : IUserPermissionTree
    {
        public int UserSignature { get => Get<int>("UserSignature"); set => Set("UserSignature", value); }
        public int DisplayOrder => Get<int>("DisplayOrder");
        public string PermissionID { get => Get<string>("PermissionID"); set => Set("PermissionID", value); }
        public BoUPTOptions Options { get => Get<BoUPTOptions>("Options"); set => Set("Options", value); }
        public string Name { get => Get<string>("Name"); set => Set("Name", value); }
        public int Levels => Get<int>("Levels");
        public BoYesNoEnum IsItem { get => Get<BoYesNoEnum>("IsItem"); set => Set("IsItem", value); }
        public string ParentID { get => Get<string>("ParentID"); set => Set("ParentID", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
    }

    public partial class Users : IUsers
    {
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public string UserPassword { get => Get<string>("UserPassword"); set => Set("UserPassword", value); }
        public string UserCode { get => Get<string>("UserCode"); set => Set("UserCode", value); }
        public string UserName { get => Get<string>("UserName"); set => Set("UserName", value); }
        public BoYesNoEnum Superuser { get => Get<BoYesNoEnum>("Superuser"); set => Set("Superuser", value); }
        public string eMail { get => Get<string>("eMail"); set => Set("eMail", value); }
        public string MobilePhoneNumber { get => Get<string>("MobilePhoneNumber"); set => Set("MobilePhoneNumber", value); }
        public string Defaults { get => Get<string>("Defaults"); set => Set("Defaults", value); }
        public string FaxNumber { get => Get<string>("FaxNumber"); set => Set("FaxNumber", value); }
        public int Branch { get => Get<int>("Branch"); set => Set("Branch", value); }
        public int Department { get => Get<int>("Department"); set => Set("Department", value); }
        public BoYesNoEnum Locked { get => Get<BoYesNoEnum>("Locked"); set => Set("Locked", value); }
        public BoUserGroup Group => Get<BoUserGroup>("Group");
        public double MaxDiscountGeneral { get => Get<double>("MaxDiscountGeneral"); set => Set("MaxDiscountGeneral", value); }
        public double MaxDiscountSales { get => Get<double>("MaxDiscountSales"); set => Set("MaxDiscountSales", value); }
        public double MaxDiscountPurchase { get => Get<double>("MaxDiscountPurchase"); set => Set("MaxDiscountPurchase", value); }
        public BoYesNoEnum CashLimit { get => Get<BoYesNoEnum>("CashLimit"); set => Set("CashLimit", value); }
        public double MaxCashAmtForIncmngPayts { get => Get<double>("MaxCashAmtForIncmngPayts"); set => Set("MaxCashAmtForIncmngPayts", value); }
        public DateTime LastLogoutDate => Get<DateTime>("LastLogoutDate");
        public DateTime LastLoginTime => Get<DateTime>("LastLoginTime");
        public DateTime LastLogoutTime => Get<DateTime>("LastLogoutTime");
        public DateTime LastPasswordChangeTime => Get<DateTime>("LastPasswordChangeTime");
        public string LastPasswordChangedBy => Get<string>("LastPasswordChangedBy");
        public UserActionRecord UserActionRecord => Get<UserActionRecord>("UserActionRecord");
        public UserBranchAssignment UserBranchAssignment => Get<UserBranchAssignment>("UserBranchAssignment");
        public UserGroupByUser UserGroupByUser => Get<UserGroupByUser>("UserGroupByUser");
        public BoSuppLangs LanguageCode { get => Get<BoSuppLangs>("LanguageCode"); set => Set("LanguageCode", value); }
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        /// <summary>
        /// This stub throws; the DI API closes the user record and returns a result code.
        /// </summary>
        public int Close() => throw NotOffered("Close");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
    }

    public partial class UserTable : StandInObject, IUserTable
    {
        public string Code { get => Get<string>("Code"); set => Set("Code", value); }
        public string Name { get => Get<string>("Name"); set => Set("Name", value); }
        public DateTime ArchiveDate { get => Get<DateTime>("ArchiveDate"); set => Set("ArchiveDate", value); }
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
    }

    public partial class UserTables : StandInObject, IUserTables
    {
    }

    public partial class UserTablesMD : StandInObject, IUserTablesMD
    {
        public string TableName { get => Get<string>("TableName"); set => Set("TableName", value); }
        public string TableDescription { get => Get<string>("TableDescription"); set => Set("TableDescription", value); }
        public BoUTBTableType TableType { get => Get<BoUTBTableType>("TableType"); set => Set("TableType", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public BoYesNoEnum Archivable { get => Get<BoYesNoEnum>("Archivable"); set => Set("Archivable", value); }
        public string ArchiveDateField { get => Get<string>("ArchiveDateField"); set => Set("ArchiveDateField", value); }
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
    }

    public partial class ValidValuesMD : IValidValuesMD
    {
        public string Value { get => Get<string>("Value"); set => Set("Value", value); }
        public string Description { get => Get<string>("Description"); set => Set("Description", value); }
    }

    public partial class Warehouses : IWarehouses
    {
        public string Street { get => Get<string>("Street"); set => Set("Street", value); }
        public string StockInflationOffsetAccount { get => Get<string>("StockInflationOffsetAccount"); set => Set("StockInflationOffsetAccount", value); }
        public string ZipCode { get => Get<string>("ZipCode"); set => Set("ZipCode", value); }
        public string DecreasingAccount { get => Get<string>("DecreasingAccount"); set => Set("DecreasingAccount", value); }
        public string PurchaseAccount { get => Get<string>("PurchaseAccount"); set => Set("PurchaseAccount", value); }
        public string EURevenuesAccount { get => Get<string>("EURevenuesAccount"); set => Set("EURevenuesAccount", value); }
        public string ReturningAccount { get => Get<string>("ReturningAccount"); set => Set("ReturningAccount", value); }
        public string ShippedGoodsAccount { get => Get<string>("ShippedGoodsAccount"); set => Set("ShippedGoodsAccount", value); }
        public string StockInflationAdjustAccount { get => Get<string>("StockInflationAdjustAccount"); set => Set("StockInflationAdjustAccount", value); }
        public BoYesNoEnum AllowUseTax { get => Get<BoYesNoEnum>("AllowUseTax"); set => Set("AllowUseTax", value); }
        public string CostInflationAccount { get => Get<string>("CostInflationAccount"); set => Set("CostInflationAccount", value); }
        public string ForeignExpensesAccount { get => Get<string>("ForeignExpensesAccount"); set => Set("ForeignExpensesAccount", value); }
        public string EUExpensesAccount { get => Get<string>("EUExpensesAccount"); set => Set("EUExpensesAccount", value); }
        public string CostInflationOffsetAccount { get => Get<string>("CostInflationOffsetAccount"); set => Set("CostInflationOffsetAccount", value); }
        public string ExpensesClearingAccount { get => Get<string>("ExpensesClearingAccount"); set => Set("ExpensesClearingAccount", value); }
        public string PurchaseReturningAccount { get => Get<string>("PurchaseReturningAccount"); set => Set("PurchaseReturningAccount", value); }
        public string VATInRevenueAccount { get => Get<string>("VATInRevenueAccount"); set => Set("VATInRevenueAccount", value); }
        public string FederalTaxID { get => Get<string>("FederalTaxID"); set => Set("FederalTaxID", value); }
        public int Location { get => Get<int>("Location"); set => Set("Location", value); }
        public string Block { get => Get<string>("Block"); set => Set("Block", value); }
        public string ExpenseAccount { get => Get<string>("ExpenseAccount"); set => Set("ExpenseAccount", value); }
        public string DecreaseGLAccount { get => Get<string>("DecreaseGLAccount"); set => Set("DecreaseGLAccount", value); }
        public string RevenuesAccount { get => Get<string>("RevenuesAccount"); set => Set("RevenuesAccount", value); }
        public string TaxGroup { get => Get<string>("TaxGroup"); set => Set("TaxGroup", value); }
        public string ExemptRevenuesAccount { get => Get<string>("ExemptRevenuesAccount"); set => Set("ExemptRevenuesAccount", value); }
        public string PurchaseOffsetAccount { get => Get<string>("PurchaseOffsetAccount"); set => Set("PurchaseOffsetAccount", value); }
        public string CostOfGoodsSold { get => Get<string>("CostOfGoodsSold"); set => Set("CostOfGoodsSold", value); }
        public string WarehouseCode { get => Get<string>("WarehouseCode"); set => Set("WarehouseCode", value); }
        public string State { get => Get<string>("State"); set => Set("State", value); }
        public string City { get => Get<string>("City"); set => Set("City", value); }
        public string PriceDifferencesAccount { get => Get<string>("PriceDifferencesAccount"); set => Set("PriceDifferencesAccount", value); }
        public string VarianceAccount { get => Get<string>("VarianceAccount"); set => Set("VarianceAccount", value); }
        public string Country { get => Get<string>("Country"); set => Set("Country", value); }
        public string IncreaseGLAccount { get => Get<string>("IncreaseGLAccount"); set => Set("IncreaseGLAccount", value); }
        public string ExchangeRateDifferencesAccount { get => Get<string>("ExchangeRateDifferencesAccount"); set => Set("ExchangeRateDifferencesAccount", value); }
        public string WIPMaterialAccount { get => Get<string>("WIPMaterialAccount"); set => Set("WIPMaterialAccount", value); }
        public string WarehouseName { get => Get<string>("WarehouseName"); set => Set("WarehouseName", value); }
        public BoYesNoEnum DropShip { get => Get<BoYesNoEnum>("DropShip"); set => Set("DropShip", value); }
        public string WIPMaterialVarianceAccount { get => Get<string>("WIPMaterialVarianceAccount"); set => Set("WIPMaterialVarianceAccount", value); }
        public string TransfersAcc { get => Get<string>("TransfersAcc"); set => Set("TransfersAcc", value); }
        public int InternalKey => Get<int>("InternalKey");
        public string ForeignRevenuesAcc { get => Get<string>("ForeignRevenuesAcc"); set => Set("ForeignRevenuesAcc", value); }
        public string BuildingFloorRoom { get => Get<string>("BuildingFloorRoom"); set => Set("BuildingFloorRoom", value); }
        public string County { get => Get<string>("County"); set => Set("County", value); }
        public BoYesNoEnum Nettable { get => Get<BoYesNoEnum>("Nettable"); set => Set("Nettable", value); }
        public string IncreasingAcc { get => Get<string>("IncreasingAcc"); set => Set("IncreasingAcc", value); }
        public string ExpenseOffsetingAct { get => Get<string>("ExpenseOffsetingAct"); set => Set("ExpenseOffsetingAct", value); }
        public string GoodsClearingAcc { get => Get<string>("GoodsClearingAcc"); set => Set("GoodsClearingAcc", value); }
        public string StockAccount { get => Get<string>("StockAccount"); set => Set("StockAccount", value); }
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public int BusinessPlaceID { get => Get<int>("BusinessPlaceID"); set => Set("BusinessPlaceID", value); }
        public string PurchaseCreditAcc { get => Get<string>("PurchaseCreditAcc"); set => Set("PurchaseCreditAcc", value); }
        public string EUPurchaseCreditAcc { get => Get<string>("EUPurchaseCreditAcc"); set => Set("EUPurchaseCreditAcc", value); }
        public string ForeignPurchaseCreditAcc { get => Get<string>("ForeignPurchaseCreditAcc"); set => Set("ForeignPurchaseCreditAcc", value); }
        public string SalesCreditAcc { get => Get<string>("SalesCreditAcc"); set => Set("SalesCreditAcc", value); }
        public string SalesCreditEUAcc { get => Get<string>("SalesCreditEUAcc"); set => Set("SalesCreditEUAcc", value); }
        public string ExemptedCredits { get => Get<string>("ExemptedCredits"); set => Set("ExemptedCredits", value); }
        public string SalesCreditForeignAcc { get => Get<string>("SalesCreditForeignAcc"); set => Set("SalesCreditForeignAcc", value); }
        public string NegativeInventoryAdjustmentAccount { get => Get<string>("NegativeInventoryAdjustmentAccount"); set => Set("NegativeInventoryAdjustmentAccount", value); }
        public string WHShipToName { get => Get<string>("WHShipToName"); set => Set("WHShipToName", value); }
        public BoYesNoEnum Excisable { get => Get<BoYesNoEnum>("Excisable"); set => Set("Excisable", value); }
        public string WHIncomingCenvatAccount { get => Get<string>("WHIncomingCenvatAccount"); set => Set("WHIncomingCenvatAccount", value); }
        public string WHOutgoingCenvatAccount { get => Get<string>("WHOutgoingCenvatAccount"); set => Set("WHOutgoingCenvatAccount", value); }
        public string StockInTransitAccount { get => Get<string>("StockInTransitAccount"); set => Set("StockInTransitAccount", value); }
        public string WipOffsetProfitAndLossAccount { get => Get<string>("WipOffsetProfitAndLossAccount"); set => Set("WipOffsetProfitAndLossAccount", value); }
        public string InventoryOffsetProfitAndLossAccount { get => Get<string>("InventoryOffsetProfitAndLossAccount"); set => Set("InventoryOffsetProfitAndLossAccount", value); }
        public string AddressType { get => Get<string>("AddressType"); set => Set("AddressType", value); }
        public string StreetNo { get => Get<string>("StreetNo"); set => Set("StreetNo", value); }
        public int Storekeeper { get => Get<int>("Storekeeper"); set => Set("Storekeeper", value); }
        public string Shipper { get => Get<string>("Shipper"); set => Set("Shipper", value); }
        public BoYesNoEnum ManageSerialAndBatchNumbers { get => Get<BoYesNoEnum>("ManageSerialAndBatchNumbers"); set => Set("ManageSerialAndBatchNumbers", value); }
        public string GlobalLocationNumber { get => Get<string>("GlobalLocationNumber"); set => Set("GlobalLocationNumber", value); }
        public BoYesNoEnum EnableBinLocations { get => Get<BoYesNoEnum>("EnableBinLocations"); set => Set("EnableBinLocations", value); }
        public string BinLocCodeSeparator { get => Get<string>("BinLocCodeSeparator"); set => Set("BinLocCodeSeparator", value); }
        public int DefaultBin { get => Get<int>("DefaultBin"); set => Set("DefaultBin", value); }
        public BoYesNoEnum DefaultBinEnforced { get => Get<BoYesNoEnum>("DefaultBinEnforced"); set => Set("DefaultBinEnforced", value); }
        public BoDocWhsAutoIssueMethod AutoAllocOnIssue { get => Get<BoDocWhsAutoIssueMethod>("AutoAllocOnIssue"); set => Set("AutoAllocOnIssue", value); }
        public BoYesNoEnum EnableReceivingBinLocations { get => Get<BoYesNoEnum>("EnableReceivingBinLocations"); set => Set("EnableReceivingBinLocations", value); }
        public ReceivingBinLocationsMethodEnum ReceivingBinLocationsBy { get => Get<ReceivingBinLocationsMethodEnum>("ReceivingBinLocationsBy"); set => Set("ReceivingBinLocationsBy", value); }
        public string PurchaseBalanceAccount { get => Get<string>("PurchaseBalanceAccount"); set => Set("PurchaseBalanceAccount", value); }
        public BoYesNoEnum Inactive { get => Get<BoYesNoEnum>("Inactive"); set => Set("Inactive", value); }
        public BoYesNoEnum RestrictReceiptToEmptyBinLocation { get => Get<BoYesNoEnum>("RestrictReceiptToEmptyBinLocation"); set => Set("RestrictReceiptToEmptyBinLocation", value); }
        public BoYesNoEnum ReceiveUpToMaxQuantity { get => Get<BoYesNoEnum>("ReceiveUpToMaxQuantity"); set => Set("ReceiveUpToMaxQuantity", value); }
        public AutoAllocOnReceiptMethodEnum AutoAllocOnReceipt { get => Get<AutoAllocOnReceiptMethodEnum>("AutoAllocOnReceipt"); set => Set("AutoAllocOnReceipt", value); }
        public BoYesNoEnum ReceiveUpToMaxWeight { get => Get<BoYesNoEnum>("ReceiveUpToMaxWeight"); set => Set("ReceiveUpToMaxWeight", value); }
        public ReceivingUpToMethodEnum ReceiveUpToMethod { get => Get<ReceivingUpToMethodEnum>("ReceiveUpToMethod"); set => Set("ReceiveUpToMethod", value); }
        public string TaxOffice { get => Get<string>("TaxOffice"); set => Set("TaxOffice", value); }
        public string AddressName2 { get => Get<string>("AddressName2"); set => Set("AddressName2", value); }
        public string AddressName3 { get => Get<string>("AddressName3"); set => Set("AddressName3", value); }
        public BoYesNoEnum External { get => Get<BoYesNoEnum>("External"); set => Set("External", value); }
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        public string GetAsXML() => throw NotOffered("GetAsXML");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
    }

    public partial class AdminInfoObject : StandInObject, AdminInfo
    {
        public string CompanyName { get => Get<string>("CompanyName"); set => Set("CompanyName", value); }
        public string Address => Get<string>("Address");
        public string Country { get => Get<string>("Country"); set => Set("Country", value); }
        public string PrintingHeader { get => Get<string>("PrintingHeader"); set => Set("PrintingHeader", value); }
        public string PhoneNumber1 { get => Get<string>("PhoneNumber1"); set => Set("PhoneNumber1", value); }
        public string PhoneNumber2 { get => Get<string>("PhoneNumber2"); set => Set("PhoneNumber2", value); }
        public string FaxNumber { get => Get<string>("FaxNumber"); set => Set("FaxNumber", value); }
        public string eMail { get => Get<string>("eMail"); set => Set("eMail", value); }
        public string ManagingDirector { get => Get<string>("ManagingDirector"); set => Set("ManagingDirector", value); }
        public string ChartofAccountsTemplate { get => Get<string>("ChartofAccountsTemplate"); set => Set("ChartofAccountsTemplate", value); }
        public string LocalCurrency { get => Get<string>("LocalCurrency"); set => Set("LocalCurrency", value); }
        public string SystemCurrency { get => Get<string>("SystemCurrency"); set => Set("SystemCurrency", value); }
        public BoYesNoEnum CreditBalancewithMinusSign { get => Get<BoYesNoEnum>("CreditBalancewithMinusSign"); set => Set("CreditBalancewithMinusSign", value); }
        public int StandardUnitofLength { get => Get<int>("StandardUnitofLength"); set => Set("StandardUnitofLength", value); }
        public int WeightUnitDefault { get => Get<int>("WeightUnitDefault"); set => Set("WeightUnitDefault", value); }
        public BoYesNoEnum DirectIndirectRate { get => Get<BoYesNoEnum>("DirectIndirectRate"); set => Set("DirectIndirectRate", value); }
        public double MinimumAmountfor347Report { get => Get<double>("MinimumAmountfor347Report"); set => Set("MinimumAmountfor347Report", value); }
        public BoYesNoEnum SetItemsWarehouses { get => Get<BoYesNoEnum>("SetItemsWarehouses"); set => Set("SetItemsWarehouses", value); }
        public string BankCountry { get => Get<string>("BankCountry"); set => Set("BankCountry", value); }
        public string FederalTaxID { get => Get<string>("FederalTaxID"); set => Set("FederalTaxID", value); }
        public string TaxOffice { get => Get<string>("TaxOffice"); set => Set("TaxOffice", value); }
        public string DeductionFileNo { get => Get<string>("DeductionFileNo"); set => Set("DeductionFileNo", value); }
        public BoYesNoEnum TaxCollection { get => Get<BoYesNoEnum>("TaxCollection"); set => Set("TaxCollection", value); }
        public BoYesNoEnum TaxDefinition { get => Get<BoYesNoEnum>("TaxDefinition"); set => Set("TaxDefinition", value); }
        public double TaxPercentage { get => Get<double>("TaxPercentage"); set => Set("TaxPercentage", value); }
        public double AdvancesonCorpIncomeTax { get => Get<double>("AdvancesonCorpIncomeTax"); set => Set("AdvancesonCorpIncomeTax", value); }
        public double WithTax { get => Get<double>("WithTax"); set => Set("WithTax", value); }
        public BoYesNoEnum WithholdingTaxVendorDdct { get => Get<BoYesNoEnum>("WithholdingTaxVendorDdct"); set => Set("WithholdingTaxVendorDdct", value); }
        public BoYesNoEnum CustomersDeductionatSource { get => Get<BoYesNoEnum>("CustomersDeductionatSource"); set => Set("CustomersDeductionatSource", value); }
        public double WithholdingTaxTdctPercnt { get => Get<double>("WithholdingTaxTdctPercnt"); set => Set("WithholdingTaxTdctPercnt", value); }
        public DateTime WithholdingTaxDdctExpired { get => Get<DateTime>("WithholdingTaxDdctExpired"); set => Set("WithholdingTaxDdctExpired", value); }
        public string WithholdingTaxDdctOffice { get => Get<string>("WithholdingTaxDdctOffice"); set => Set("WithholdingTaxDdctOffice", value); }
        public BoYesNoEnum CommitmentRestriction { get => Get<BoYesNoEnum>("CommitmentRestriction"); set => Set("CommitmentRestriction", value); }
        public BoYesNoEnum CreditRestriction { get => Get<BoYesNoEnum>("CreditRestriction"); set => Set("CreditRestriction", value); }
        public BoYesNoEnum RestrictSales { get => Get<BoYesNoEnum>("RestrictSales"); set => Set("RestrictSales", value); }
        public BoYesNoEnum RestrictDelNotesPO { get => Get<BoYesNoEnum>("RestrictDelNotesPO"); set => Set("RestrictDelNotesPO", value); }
        public BoYesNoEnum RestrictOrders { get => Get<BoYesNoEnum>("RestrictOrders"); set => Set("RestrictOrders", value); }
        public BoYesNoEnum ConsiderDelNotesinSalesR { get => Get<BoYesNoEnum>("ConsiderDelNotesinSalesR"); set => Set("ConsiderDelNotesinSalesR", value); }
        public BoYesNoEnum CreditDepositType { get => Get<BoYesNoEnum>("CreditDepositType"); set => Set("CreditDepositType", value); }
        public BoYesNoEnum UseTax { get => Get<BoYesNoEnum>("UseTax"); set => Set("UseTax", value); }
        public BoYesNoEnum SplitPO { get => Get<BoYesNoEnum>("SplitPO"); set => Set("SplitPO", value); }
        public string AltNameForApInvoice { get => Get<string>("AltNameForApInvoice"); set => Set("AltNameForApInvoice", value); }
        public string AltNameforCreditMemo { get => Get<string>("AltNameforCreditMemo"); set => Set("AltNameforCreditMemo", value); }
        public string AltNameForGoodsReceipt { get => Get<string>("AltNameForGoodsReceipt"); set => Set("AltNameForGoodsReceipt", value); }
        public string AltNameForGoodsReturn { get => Get<string>("AltNameForGoodsReturn"); set => Set("AltNameForGoodsReturn", value); }
        public string AltNameForPurchase { get => Get<string>("AltNameForPurchase"); set => Set("AltNameForPurchase", value); }
        public BoAlertTypeforWHStockEnum AlertTypeforWHStock { get => Get<BoAlertTypeforWHStockEnum>("AlertTypeforWHStock"); set => Set("AlertTypeforWHStock", value); }
        public BoYesNoEnum SetCommissionbyCustomer { get => Get<BoYesNoEnum>("SetCommissionbyCustomer"); set => Set("SetCommissionbyCustomer", value); }
        public BoYesNoEnum SetCommissionbyItem { get => Get<BoYesNoEnum>("SetCommissionbyItem"); set => Set("SetCommissionbyItem", value); }
        public BoYesNoEnum SetCommissionbySE { get => Get<BoYesNoEnum>("SetCommissionbySE"); set => Set("SetCommissionbySE", value); }
        public int DefaultCustomerPaymentTerms { get => Get<int>("DefaultCustomerPaymentTerms"); set => Set("DefaultCustomerPaymentTerms", value); }
        public int DefaultVendorPaymentTerms { get => Get<int>("DefaultVendorPaymentTerms"); set => Set("DefaultVendorPaymentTerms", value); }
        public BoYesNoEnum CalculateGrossProfitperTra { get => Get<BoYesNoEnum>("CalculateGrossProfitperTra"); set => Set("CalculateGrossProfitperTra", value); }
        public int PriceListforCostPrice { get => Get<int>("PriceListforCostPrice"); set => Set("PriceListforCostPrice", value); }
        public BoYesNoEnum GrossProfitAfterSale { get => Get<BoYesNoEnum>("GrossProfitAfterSale"); set => Set("GrossProfitAfterSale", value); }
        public BoYesNoEnum DisplayPriceforPriceOnly { get => Get<BoYesNoEnum>("DisplayPriceforPriceOnly"); set => Set("DisplayPriceforPriceOnly", value); }
        public BoYesNoEnum CalculateTaxinSalesQuotati { get => Get<BoYesNoEnum>("CalculateTaxinSalesQuotati"); set => Set("CalculateTaxinSalesQuotati", value); }
        public BoYesNoEnum BaseField { get => Get<BoYesNoEnum>("BaseField"); set => Set("BaseField", value); }
        public BoYesNoEnum AllowClosedSalesQuotations { get => Get<BoYesNoEnum>("AllowClosedSalesQuotations"); set => Set("AllowClosedSalesQuotations", value); }
        public BoYesNoEnum UserConversionCode { get => Get<BoYesNoEnum>("UserConversionCode"); set => Set("UserConversionCode", value); }
        public int CompanyColor { get => Get<int>("CompanyColor"); set => Set("CompanyColor", value); }
        public int TotalsAccuracy { get => Get<int>("TotalsAccuracy"); set => Set("TotalsAccuracy", value); }
        public int AccuracyofQuantities { get => Get<int>("AccuracyofQuantities"); set => Set("AccuracyofQuantities", value); }
        public int PriceAccuracy { get => Get<int>("PriceAccuracy"); set => Set("PriceAccuracy", value); }
        public int RateAccuracy { get => Get<int>("RateAccuracy"); set => Set("RateAccuracy", value); }
        public int PercentageAccuracy { get => Get<int>("PercentageAccuracy"); set => Set("PercentageAccuracy", value); }
        public int MeasuringAccuracy { get => Get<int>("MeasuringAccuracy"); set => Set("MeasuringAccuracy", value); }
        public string AddressinForeignLanguage { get => Get<string>("AddressinForeignLanguage"); set => Set("AddressinForeignLanguage", value); }
        public string DefaultTaxCode { get => Get<string>("DefaultTaxCode"); set => Set("DefaultTaxCode", value); }
        public string LetterHeaderinForeignLangu { get => Get<string>("LetterHeaderinForeignLangu"); set => Set("LetterHeaderinForeignLangu", value); }
        public string PhoneNumber1ForeignLang { get => Get<string>("PhoneNumber1ForeignLang"); set => Set("PhoneNumber1ForeignLang", value); }
        public string PhoneNumber2ForeignLang { get => Get<string>("PhoneNumber2ForeignLang"); set => Set("PhoneNumber2ForeignLang", value); }
        public string FaxNumberForeignLang { get => Get<string>("FaxNumberForeignLang"); set => Set("FaxNumberForeignLang", value); }
        public string ManagingDirectorForeignLan { get => Get<string>("ManagingDirectorForeignLan"); set => Set("ManagingDirectorForeignLan", value); }
        public BoTimeTemplate TimeTemplate { get => Get<BoTimeTemplate>("TimeTemplate"); set => Set("TimeTemplate", value); }
        public BoDateTemplate DateTemplate { get => Get<BoDateTemplate>("DateTemplate"); set => Set("DateTemplate", value); }
        public string DateSeparator { get => Get<string>("DateSeparator"); set => Set("DateSeparator", value); }
        public BoCurrencyCheck FCCheckAccount { get => Get<BoCurrencyCheck>("FCCheckAccount"); set => Set("FCCheckAccount", value); }
        public BoYesNoEnum ChangedExistingOrders { get => Get<BoYesNoEnum>("ChangedExistingOrders"); set => Set("ChangedExistingOrders", value); }
        public BoCurrencyCheck MultiCurrencyCheck { get => Get<BoCurrencyCheck>("MultiCurrencyCheck"); set => Set("MultiCurrencyCheck", value); }
        public int ISRType { get => Get<int>("ISRType"); set => Set("ISRType", value); }
        public BoYesNoEnum DisplayRoundingRemark { get => Get<BoYesNoEnum>("DisplayRoundingRemark"); set => Set("DisplayRoundingRemark", value); }
        public string ISRBillerID { get => Get<string>("ISRBillerID"); set => Set("ISRBillerID", value); }
        public BoYesNoEnum BlockSystemCurrencyEditing { get => Get<BoYesNoEnum>("BlockSystemCurrencyEditing"); set => Set("BlockSystemCurrencyEditing", value); }
        public BoYesNoEnum BlockPostingDateEditing { get => Get<BoYesNoEnum>("BlockPostingDateEditing"); set => Set("BlockPostingDateEditing", value); }
        public string DefaultWarehouse { get => Get<string>("DefaultWarehouse"); set => Set("DefaultWarehouse", value); }
        public BoYesNoEnum BlockTaxDate { get => Get<BoYesNoEnum>("BlockTaxDate"); set => Set("BlockTaxDate", value); }
        public string TaxDefinitionforVatitem { get => Get<string>("TaxDefinitionforVatitem"); set => Set("TaxDefinitionforVatitem", value); }
        public string TaxDefinitionforVatservice { get => Get<string>("TaxDefinitionforVatservice"); set => Set("TaxDefinitionforVatservice", value); }
        public string TaxGroupforPurchaseItem { get => Get<string>("TaxGroupforPurchaseItem"); set => Set("TaxGroupforPurchaseItem", value); }
        public string TaxGroupforServicePurchase { get => Get<string>("TaxGroupforServicePurchase"); set => Set("TaxGroupforServicePurchase", value); }
        public BoYesNoEnum CalculateBudget { get => Get<BoYesNoEnum>("CalculateBudget"); set => Set("CalculateBudget", value); }
        public string CustomerIdNumber { get => Get<string>("CustomerIdNumber"); set => Set("CustomerIdNumber", value); }
        public BoBlockBudget BlockBudget { get => Get<BoBlockBudget>("BlockBudget"); set => Set("BlockBudget", value); }
        public BoBudgetAlert BudgetAlert { get => Get<BoBudgetAlert>("BudgetAlert"); set => Set("BudgetAlert", value); }
        public BoYesNoEnum BlockPurchaseOrders { get => Get<BoYesNoEnum>("BlockPurchaseOrders"); set => Set("BlockPurchaseOrders", value); }
        public BoYesNoEnum BlockBookkeeping { get => Get<BoYesNoEnum>("BlockBookkeeping"); set => Set("BlockBookkeeping", value); }
        public int DefaultBudgetCostAssessMt { get => Get<int>("DefaultBudgetCostAssessMt"); set => Set("DefaultBudgetCostAssessMt", value); }
        public BoYesNoEnum ContinuousStockManagement { get => Get<BoYesNoEnum>("ContinuousStockManagement"); set => Set("ContinuousStockManagement", value); }
        public BoInventorySystem ContinuousStockSystem { get => Get<BoInventorySystem>("ContinuousStockSystem"); set => Set("ContinuousStockSystem", value); }
        public BoYesNoEnum RoundTaxAmounts { get => Get<BoYesNoEnum>("RoundTaxAmounts"); set => Set("RoundTaxAmounts", value); }
        public BoYesNoEnum BlockDelNotesforPurchase { get => Get<BoYesNoEnum>("BlockDelNotesforPurchase"); set => Set("BlockDelNotesforPurchase", value); }
        public string FileNumberinIncomeTax { get => Get<string>("FileNumberinIncomeTax"); set => Set("FileNumberinIncomeTax", value); }
        public BoYesNoEnum DeferredTax { get => Get<BoYesNoEnum>("DeferredTax"); set => Set("DeferredTax", value); }
        public string DefaultBankNo { get => Get<string>("DefaultBankNo"); set => Set("DefaultBankNo", value); }
        public string DefaultBankAccount { get => Get<string>("DefaultBankAccount"); set => Set("DefaultBankAccount", value); }
        public string DefaultBranch => Get<string>("DefaultBranch");
        public BoYesNoEnum UsePASystem { get => Get<BoYesNoEnum>("UsePASystem"); set => Set("UsePASystem", value); }
        public string ServiceCode { get => Get<string>("ServiceCode"); set => Set("ServiceCode", value); }
        public string ServicePassword { get => Get<string>("ServicePassword"); set => Set("ServicePassword", value); }
        public string ParamFolderPath { get => Get<string>("ParamFolderPath"); set => Set("ParamFolderPath", value); }
        public string ExcelFolderPath { get => Get<string>("ExcelFolderPath"); set => Set("ExcelFolderPath", value); }
        public string FederalTaxID2 { get => Get<string>("FederalTaxID2"); set => Set("FederalTaxID2", value); }
        public string FederalTaxID3 { get => Get<string>("FederalTaxID3"); set => Set("FederalTaxID3", value); }
        public string DecimalSeparator { get => Get<string>("DecimalSeparator"); set => Set("DecimalSeparator", value); }
        public string ThousandsSeparator { get => Get<string>("ThousandsSeparator"); set => Set("ThousandsSeparator", value); }
        public BoYesNoEnum DisplayCurrencyontheRight { get => Get<BoYesNoEnum>("DisplayCurrencyontheRight"); set => Set("DisplayCurrencyontheRight", value); }
        public BoYesNoEnum AlertbyWarehouse { get => Get<BoYesNoEnum>("AlertbyWarehouse"); set => Set("AlertbyWarehouse", value); }
        public BoYesNoEnum PriceSystem { get => Get<BoYesNoEnum>("PriceSystem"); set => Set("PriceSystem", value); }
        public BoYesNoEnum WholdingTaxDedHierarchy { get => Get<BoYesNoEnum>("WholdingTaxDedHierarchy"); set => Set("WholdingTaxDedHierarchy", value); }
        public BoYesNoEnum DocConfirmation { get => Get<BoYesNoEnum>("DocConfirmation"); set => Set("DocConfirmation", value); }
        public BoDefaultBatchStatus DefaultforBatchStatus { get => Get<BoDefaultBatchStatus>("DefaultforBatchStatus"); set => Set("DefaultforBatchStatus", value); }
        public BoGLMethods GLMethod { get => Get<BoGLMethods>("GLMethod"); set => Set("GLMethod", value); }
        public BoUniqueSerialNumber UniqueSerialNo { get => Get<BoUniqueSerialNumber>("UniqueSerialNo"); set => Set("UniqueSerialNo", value); }
        public int MaxHistory { get => Get<int>("MaxHistory"); set => Set("MaxHistory", value); }
        public BoYesNoEnum ChangeDefReconAPAccounts { get => Get<BoYesNoEnum>("ChangeDefReconAPAccounts"); set => Set("ChangeDefReconAPAccounts", value); }
        public BoYesNoEnum ChangeDefReconARAccounts { get => Get<BoYesNoEnum>("ChangeDefReconARAccounts"); set => Set("ChangeDefReconARAccounts", value); }
        public string BPTypeCode { get => Get<string>("BPTypeCode"); set => Set("BPTypeCode", value); }
        public string PBSNumber { get => Get<string>("PBSNumber"); set => Set("PBSNumber", value); }
        public string PBSGroupNumber { get => Get<string>("PBSGroupNumber"); set => Set("PBSGroupNumber", value); }
        public string OrganizationNumber { get => Get<string>("OrganizationNumber"); set => Set("OrganizationNumber", value); }
        public string AccountSegmentsSeparator { get => Get<string>("AccountSegmentsSeparator"); set => Set("AccountSegmentsSeparator", value); }
        public BoYesNoEnum DisplayBookkeepingWindow { get => Get<BoYesNoEnum>("DisplayBookkeepingWindow"); set => Set("DisplayBookkeepingWindow", value); }
        public BoYesNoEnum SHandleWT { get => Get<BoYesNoEnum>("SHandleWT"); set => Set("SHandleWT", value); }
        public string SDefaultWTCode { get => Get<string>("SDefaultWTCode"); set => Set("SDefaultWTCode", value); }
        public string WithholdingTaxPHandle { get => Get<string>("WithholdingTaxPHandle"); set => Set("WithholdingTaxPHandle", value); }
        public string PDefaultWTCode { get => Get<string>("PDefaultWTCode"); set => Set("PDefaultWTCode", value); }
        public BoYesNoEnum WTLiableExpense { get => Get<BoYesNoEnum>("WTLiableExpense"); set => Set("WTLiableExpense", value); }
        public BoYesNoEnum UseNegativeAmounts { get => Get<BoYesNoEnum>("UseNegativeAmounts"); set => Set("UseNegativeAmounts", value); }
        public string HolidaysName { get => Get<string>("HolidaysName"); set => Set("HolidaysName", value); }
        public string OrderBlock { get => Get<string>("OrderBlock"); set => Set("OrderBlock", value); }
        public BoYesNoEnum RoundingMethod { get => Get<BoYesNoEnum>("RoundingMethod"); set => Set("RoundingMethod", value); }
        public BoYesNoEnum AdressFromWH { get => Get<BoYesNoEnum>("AdressFromWH"); set => Set("AdressFromWH", value); }
        public string OrderingParty { get => Get<string>("OrderingParty"); set => Set("OrderingParty", value); }
        public string CertificateNo { get => Get<string>("CertificateNo"); set => Set("CertificateNo", value); }
        public DateTime ExpirationDate { get => Get<DateTime>("ExpirationDate"); set => Set("ExpirationDate", value); }
        public string NationalInsuranceNo { get => Get<string>("NationalInsuranceNo"); set => Set("NationalInsuranceNo", value); }
        public BoYesNoEnum SalesOrderConfirmed { get => Get<BoYesNoEnum>("SalesOrderConfirmed"); set => Set("SalesOrderConfirmed", value); }
        public BoYesNoEnum PurchaseOrderConfirmed { get => Get<BoYesNoEnum>("PurchaseOrderConfirmed"); set => Set("PurchaseOrderConfirmed", value); }
        public string SDfltITWT { get => Get<string>("SDfltITWT"); set => Set("SDfltITWT", value); }
        public string PDfltITWT { get => Get<string>("PDfltITWT"); set => Set("PDfltITWT", value); }
        public BoYesNoEnum DefaultAccountCurrency { get => Get<BoYesNoEnum>("DefaultAccountCurrency"); set => Set("DefaultAccountCurrency", value); }
        public BoYesNoEnum DeferredTaxforVendors { get => Get<BoYesNoEnum>("DeferredTaxforVendors"); set => Set("DeferredTaxforVendors", value); }
        public BoYesNoEnum CreateAutoVATLineinJDT { get => Get<BoYesNoEnum>("CreateAutoVATLineinJDT"); set => Set("CreateAutoVATLineinJDT", value); }
        public BoYesNoEnum ConsumeForecast { get => Get<BoYesNoEnum>("ConsumeForecast"); set => Set("ConsumeForecast", value); }
        public BoConsumptionMethod ConsumptionMethod { get => Get<BoConsumptionMethod>("ConsumptionMethod"); set => Set("ConsumptionMethod", value); }
        public int DaysBackward { get => Get<int>("DaysBackward"); set => Set("DaysBackward", value); }
        public int DaysForward { get => Get<int>("DaysForward"); set => Set("DaysForward", value); }
        public string DefaultDunningTerm { get => Get<string>("DefaultDunningTerm"); set => Set("DefaultDunningTerm", value); }
        public int DefaultBankAccountKey { get => Get<int>("DefaultBankAccountKey"); set => Set("DefaultBankAccountKey", value); }
        public BoYesNoEnum MultiLanguageSupportEnable { get => Get<BoYesNoEnum>("MultiLanguageSupportEnable"); set => Set("MultiLanguageSupportEnable", value); }
        public BoYesNoEnum AllowFuturePostingDate { get => Get<BoYesNoEnum>("AllowFuturePostingDate"); set => Set("AllowFuturePostingDate", value); }
        public string AdditionalIdNumber { get => Get<string>("AdditionalIdNumber"); set => Set("AdditionalIdNumber", value); }
        public string State { get => Get<string>("State"); set => Set("State", value); }
        public BoYesNoEnum CalculateRowDiscount { get => Get<BoYesNoEnum>("CalculateRowDiscount"); set => Set("CalculateRowDiscount", value); }
        public BoYesNoEnum BankStatementInstalled => Get<BoYesNoEnum>("BankStatementInstalled");
        public string UniqueTaxPayerReference { get => Get<string>("UniqueTaxPayerReference"); set => Set("UniqueTaxPayerReference", value); }
        public string EmployerReference { get => Get<string>("EmployerReference"); set => Set("EmployerReference", value); }
        public BoYesNoEnum PeriodStatusAutoChange { get => Get<BoYesNoEnum>("PeriodStatusAutoChange"); set => Set("PeriodStatusAutoChange", value); }
        public int PeriodStatusChangeDelay { get => Get<int>("PeriodStatusChangeDelay"); set => Set("PeriodStatusChangeDelay", value); }
        public ExtendedAdminInfo ExtendedAdminInfo => Get<ExtendedAdminInfo>("ExtendedAdminInfo");
        public string XMLFileFolderPath { get => Get<string>("XMLFileFolderPath"); set => Set("XMLFileFolderPath", value); }
        public int QueryAccuracy { get => Get<int>("QueryAccuracy"); set => Set("QueryAccuracy", value); }
        public string GeneralManager { get => Get<string>("GeneralManager"); set => Set("GeneralManager", value); }
        public string GeneralManagerForeignLanguage { get => Get<string>("GeneralManagerForeignLanguage"); set => Set("GeneralManagerForeignLanguage", value); }
        public double GrossProfitPercentForServiceDocuments { get => Get<double>("GrossProfitPercentForServiceDocuments"); set => Set("GrossProfitPercentForServiceDocuments", value); }
        public BoYesNoEnum PickList { get => Get<BoYesNoEnum>("PickList"); set => Set("PickList", value); }
        public int Code => Get<int>("Code");
        public BoYesNoEnum CopyExchangeRateInCopyTo { get => Get<BoYesNoEnum>("CopyExchangeRateInCopyTo"); set => Set("CopyExchangeRateInCopyTo", value); }
        public string GTSOutboundFolder { get => Get<string>("GTSOutboundFolder"); set => Set("GTSOutboundFolder", value); }
        public string GTSInboundFolder { get => Get<string>("GTSInboundFolder"); set => Set("GTSInboundFolder", value); }
        public string GTSSeparateCode { get => Get<string>("GTSSeparateCode"); set => Set("GTSSeparateCode", value); }
        public int GTSDefaultChecker { get => Get<int>("GTSDefaultChecker"); set => Set("GTSDefaultChecker", value); }
        public int GTSDefaultPayee { get => Get<int>("GTSDefaultPayee"); set => Set("GTSDefaultPayee", value); }
        public double GTSMaxAmount { get => Get<double>("GTSMaxAmount"); set => Set("GTSMaxAmount", value); }
        public GTSResponseToExceedingEnum GTSResponseToExceeding { get => Get<GTSResponseToExceedingEnum>("GTSResponseToExceeding"); set => Set("GTSResponseToExceeding", value); }
        public BoYesNoEnum UseProductionProfitAndLossAccount { get => Get<BoYesNoEnum>("UseProductionProfitAndLossAccount"); set => Set("UseProductionProfitAndLossAccount", value); }
        public double WTAccumAmountAP { get => Get<double>("WTAccumAmountAP"); set => Set("WTAccumAmountAP", value); }
        public double WTAccumAmountAR { get => Get<double>("WTAccumAmountAR"); set => Set("WTAccumAmountAR", value); }
        public BoYesNoEnum ApplicationOfIFRS { get => Get<BoYesNoEnum>("ApplicationOfIFRS"); set => Set("ApplicationOfIFRS", value); }
        public int StartingInFiscalYear { get => Get<int>("StartingInFiscalYear"); set => Set("StartingInFiscalYear", value); }
        public int ReportAccordingTo { get => Get<int>("ReportAccordingTo"); set => Set("ReportAccordingTo", value); }
        public BoYesNoEnum CreateOnlineQuotation { get => Get<BoYesNoEnum>("CreateOnlineQuotation"); set => Set("CreateOnlineQuotation", value); }
        public BoYesNoEnum CopyOpenRowsToDelivery { get => Get<BoYesNoEnum>("CopyOpenRowsToDelivery"); set => Set("CopyOpenRowsToDelivery", value); }
        public BoYesNoEnum EnableApprovalProcedureInDI { get => Get<BoYesNoEnum>("EnableApprovalProcedureInDI"); set => Set("EnableApprovalProcedureInDI", value); }
        public BoYesNoEnum IsPrinterConnected { get => Get<BoYesNoEnum>("IsPrinterConnected"); set => Set("IsPrinterConnected", value); }
        public BoYesNoEnum EnableBranches { get => Get<BoYesNoEnum>("EnableBranches"); set => Set("EnableBranches", value); }
        public BoYesNoEnum IEMandatoryValidation { get => Get<BoYesNoEnum>("IEMandatoryValidation"); set => Set("IEMandatoryValidation", value); }
        public BoYesNoEnum EnablePaymentDueDates { get => Get<BoYesNoEnum>("EnablePaymentDueDates"); set => Set("EnablePaymentDueDates", value); }
        public int MaximumNumberOfDaysForDueDate { get => Get<int>("MaximumNumberOfDaysForDueDate"); set => Set("MaximumNumberOfDaysForDueDate", value); }
        public string AliasName { get => Get<string>("AliasName"); set => Set("AliasName", value); }
        public BoYesNoEnum EnableCentralizedIncomingPayments { get => Get<BoYesNoEnum>("EnableCentralizedIncomingPayments"); set => Set("EnableCentralizedIncomingPayments", value); }
        public BoYesNoEnum EnableCentralizedOutgoingPayments { get => Get<BoYesNoEnum>("EnableCentralizedOutgoingPayments"); set => Set("EnableCentralizedOutgoingPayments", value); }
        public TaxRateDeterminationEnum TaxRateDetermination { get => Get<TaxRateDeterminationEnum>("TaxRateDetermination"); set => Set("TaxRateDetermination", value); }
        public BoYesNoEnum AllowMultipleBAOnSamePeriod { get => Get<BoYesNoEnum>("AllowMultipleBAOnSamePeriod"); set => Set("AllowMultipleBAOnSamePeriod", value); }
        public BoYesNoEnum BlockMultipleBAOnSameAPDocument { get => Get<BoYesNoEnum>("BlockMultipleBAOnSameAPDocument"); set => Set("BlockMultipleBAOnSameAPDocument", value); }
        public BoYesNoEnum BlockMultipleBAOnSameARDocument { get => Get<BoYesNoEnum>("BlockMultipleBAOnSameARDocument"); set => Set("BlockMultipleBAOnSameARDocument", value); }
        public string BoletoFolderPath { get => Get<string>("BoletoFolderPath"); set => Set("BoletoFolderPath", value); }
        public BoYesNoEnum EnableAdvancedGLAccountDetermination => Get<BoYesNoEnum>("EnableAdvancedGLAccountDetermination");
        public BoYesNoEnum IsRemoveUnpricedValue => Get<BoYesNoEnum>("IsRemoveUnpricedValue");
        public BoYesNoEnum DisplayCancelDocInReport { get => Get<BoYesNoEnum>("DisplayCancelDocInReport"); set => Set("DisplayCancelDocInReport", value); }
        public int MaxDaysForCancel { get => Get<int>("MaxDaysForCancel"); set => Set("MaxDaysForCancel", value); }
        public BoYesNoEnum AutoAddUoM { get => Get<BoYesNoEnum>("AutoAddUoM"); set => Set("AutoAddUoM", value); }
        public BoYesNoEnum AutoAddPackage { get => Get<BoYesNoEnum>("AutoAddPackage"); set => Set("AutoAddPackage", value); }
        public IssuePrimarilyByEnum IssuePrimarilyBy { get => Get<IssuePrimarilyByEnum>("IssuePrimarilyBy"); set => Set("IssuePrimarilyBy", value); }
        public BoYesNoEnum ReuseDocumentNum { get => Get<BoYesNoEnum>("ReuseDocumentNum"); set => Set("ReuseDocumentNum", value); }
        public BoYesNoEnum ReuseNotaFiscalNum { get => Get<BoYesNoEnum>("ReuseNotaFiscalNum"); set => Set("ReuseNotaFiscalNum", value); }
        public BoYesNoEnum DisplayInactivePriceListInReports { get => Get<BoYesNoEnum>("DisplayInactivePriceListInReports"); set => Set("DisplayInactivePriceListInReports", value); }
        public BoYesNoEnum DisplayInactivePriceListInDocuments { get => Get<BoYesNoEnum>("DisplayInactivePriceListInDocuments"); set => Set("DisplayInactivePriceListInDocuments", value); }
        public BoYesNoEnum DisplayInactivePriceListInSettings { get => Get<BoYesNoEnum>("DisplayInactivePriceListInSettings"); set => Set("DisplayInactivePriceListInSettings", value); }
        public BoYesNoEnum ApplyBaseInactiveStatusToPriceLists { get => Get<BoYesNoEnum>("ApplyBaseInactiveStatusToPriceLists"); set => Set("ApplyBaseInactiveStatusToPriceLists", value); }
        public BoYesNoEnum ApplyBaseInactiveStatusToSpecialPrices { get => Get<BoYesNoEnum>("ApplyBaseInactiveStatusToSpecialPrices"); set => Set("ApplyBaseInactiveStatusToSpecialPrices", value); }
        public BoYesNoEnum ApplyBaseInactiveStatusToPeriodVolumeDiscounts { get => Get<BoYesNoEnum>("ApplyBaseInactiveStatusToPeriodVolumeDiscounts"); set => Set("ApplyBaseInactiveStatusToPeriodVolumeDiscounts", value); }
        public PriceProceedMethodEnum PriceProceedMethod { get => Get<PriceProceedMethodEnum>("PriceProceedMethod"); set => Set("PriceProceedMethod", value); }
        public BoYesNoEnum RemoveUpdatePricesBasedOnNonStandardPriceLists { get => Get<BoYesNoEnum>("RemoveUpdatePricesBasedOnNonStandardPriceLists"); set => Set("RemoveUpdatePricesBasedOnNonStandardPriceLists", value); }
        public string InstitutionCode { get => Get<string>("InstitutionCode"); set => Set("InstitutionCode", value); }
        public string SirenNo { get => Get<string>("SirenNo"); set => Set("SirenNo", value); }
        public BoYesNoEnum AllowInBoundPostingWithZeroPrice { get => Get<BoYesNoEnum>("AllowInBoundPostingWithZeroPrice"); set => Set("AllowInBoundPostingWithZeroPrice", value); }
        public double InventoryPostingHighlightVariance { get => Get<double>("InventoryPostingHighlightVariance"); set => Set("InventoryPostingHighlightVariance", value); }
        public BoYesNoEnum InventoryPostingReleaseOnlySerialAndBatch { get => Get<BoYesNoEnum>("InventoryPostingReleaseOnlySerialAndBatch"); set => Set("InventoryPostingReleaseOnlySerialAndBatch", value); }
        public double InventoryCountingHighlightVariance { get => Get<double>("InventoryCountingHighlightVariance"); set => Set("InventoryCountingHighlightVariance", value); }
        public double InventoryCountingHighlightMaxVariance { get => Get<double>("InventoryCountingHighlightMaxVariance"); set => Set("InventoryCountingHighlightMaxVariance", value); }
        public double InventoryCountingHighlightCountersDifference { get => Get<double>("InventoryCountingHighlightCountersDifference"); set => Set("InventoryCountingHighlightCountersDifference", value); }
        public BoYesNoEnum CopySingleCounterToIndividualCounter { get => Get<BoYesNoEnum>("CopySingleCounterToIndividualCounter"); set => Set("CopySingleCounterToIndividualCounter", value); }
        public BoYesNoEnum CloseCountedRowsWithZeroDifference { get => Get<BoYesNoEnum>("CloseCountedRowsWithZeroDifference"); set => Set("CloseCountedRowsWithZeroDifference", value); }
        public BoYesNoEnum CloseCountedRowsWithoutConfirmation { get => Get<BoYesNoEnum>("CloseCountedRowsWithoutConfirmation"); set => Set("CloseCountedRowsWithoutConfirmation", value); }
        public BoYesNoEnum CalculateInWhseQtyBasedOnPostingDate { get => Get<BoYesNoEnum>("CalculateInWhseQtyBasedOnPostingDate"); set => Set("CalculateInWhseQtyBasedOnPostingDate", value); }
        public BoYesNoEnum RefreshInWhseQtyInDI { get => Get<BoYesNoEnum>("RefreshInWhseQtyInDI"); set => Set("RefreshInWhseQtyInDI", value); }
        public string SEPACreditorID { get => Get<string>("SEPACreditorID"); set => Set("SEPACreditorID", value); }
        public BoYesNoEnum UseParentWIPInComponents { get => Get<BoYesNoEnum>("UseParentWIPInComponents"); set => Set("UseParentWIPInComponents", value); }
        public BoDataOwnershipManageMethodEnum DataOwnershipManageBy { get => Get<BoDataOwnershipManageMethodEnum>("DataOwnershipManageBy"); set => Set("DataOwnershipManageBy", value); }
        public BoYesNoEnum AllowBPWithNoOwner { get => Get<BoYesNoEnum>("AllowBPWithNoOwner"); set => Set("AllowBPWithNoOwner", value); }
        public BoYesNoEnum SetResourcesWarehouses { get => Get<BoYesNoEnum>("SetResourcesWarehouses"); set => Set("SetResourcesWarehouses", value); }
        public BoYesNoEnum EnableUpdateDocAfterApproval { get => Get<BoYesNoEnum>("EnableUpdateDocAfterApproval"); set => Set("EnableUpdateDocAfterApproval", value); }
        public BoYesNoEnum EnableUpdateDraftDuringApproval { get => Get<BoYesNoEnum>("EnableUpdateDraftDuringApproval"); set => Set("EnableUpdateDraftDuringApproval", value); }
        public BoYesNoEnum BlockStockNegativeQuantity { get => Get<BoYesNoEnum>("BlockStockNegativeQuantity"); set => Set("BlockStockNegativeQuantity", value); }
        public BoYesNoEnum EnableSeparatePriceMode { get => Get<BoYesNoEnum>("EnableSeparatePriceMode"); set => Set("EnableSeparatePriceMode", value); }
        public BoYesNoEnum EnableUpdateBAPriceAndPlannedAmount { get => Get<BoYesNoEnum>("EnableUpdateBAPriceAndPlannedAmount"); set => Set("EnableUpdateBAPriceAndPlannedAmount", value); }
        public BoYesNoEnum AutoAssignOnlyValidAPBA { get => Get<BoYesNoEnum>("AutoAssignOnlyValidAPBA"); set => Set("AutoAssignOnlyValidAPBA", value); }
        public BoYesNoEnum AutoAssignOnlyValidARBA { get => Get<BoYesNoEnum>("AutoAssignOnlyValidARBA"); set => Set("AutoAssignOnlyValidARBA", value); }
        public BADivationAlertLevelEnum ActionWhenDeviateFromBAForPO { get => Get<BADivationAlertLevelEnum>("ActionWhenDeviateFromBAForPO"); set => Set("ActionWhenDeviateFromBAForPO", value); }
        public BADivationAlertLevelEnum ActionWhenDeviateFromBAForGRPO { get => Get<BADivationAlertLevelEnum>("ActionWhenDeviateFromBAForGRPO"); set => Set("ActionWhenDeviateFromBAForGRPO", value); }
        public BADivationAlertLevelEnum ActionWhenDeviateFromBAForAccounting { get => Get<BADivationAlertLevelEnum>("ActionWhenDeviateFromBAForAccounting"); set => Set("ActionWhenDeviateFromBAForAccounting", value); }
        public int Series { get => Get<int>("Series"); set => Set("Series", value); }
        public string Account { get => Get<string>("Account"); set => Set("Account", value); }
        public BoYesNoEnum EnableMultipleSchedulings { get => Get<BoYesNoEnum>("EnableMultipleSchedulings"); set => Set("EnableMultipleSchedulings", value); }
        public DisplayBatchQtyUoMByEnum DisplayBatchQtyUoMBy { get => Get<DisplayBatchQtyUoMByEnum>("DisplayBatchQtyUoMBy"); set => Set("DisplayBatchQtyUoMBy", value); }
        public int NumberOfCharInMonth { get => Get<int>("NumberOfCharInMonth"); set => Set("NumberOfCharInMonth", value); }
        public BoYesNoEnum EnableAuthorizerUpdatePendingDraft { get => Get<BoYesNoEnum>("EnableAuthorizerUpdatePendingDraft"); set => Set("EnableAuthorizerUpdatePendingDraft", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class IEmployeesInfo : EmployeesInfo
    {
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public int EmployeeID => Get<int>("EmployeeID");
        public string LastName { get => Get<string>("LastName"); set => Set("LastName", value); }
        public string FirstName { get => Get<string>("FirstName"); set => Set("FirstName", value); }
        public string MiddleName { get => Get<string>("MiddleName"); set => Set("MiddleName", value); }
        public BoGenderTypes Gender { get => Get<BoGenderTypes>("Gender"); set => Set("Gender", value); }
        public string JobTitle { get => Get<string>("JobTitle"); set => Set("JobTitle", value); }
        public int EmployeeType { get => Get<int>("EmployeeType"); set => Set("EmployeeType", value); }
        public int Department { get => Get<int>("Department"); set => Set("Department", value); }
        public int Branch { get => Get<int>("Branch"); set => Set("Branch", value); }
        public string WorkStreet { get => Get<string>("WorkStreet"); set => Set("WorkStreet", value); }
        public string WorkBlock { get => Get<string>("WorkBlock"); set => Set("WorkBlock", value); }
        public string WorkZipCode { get => Get<string>("WorkZipCode"); set => Set("WorkZipCode", value); }
        public string WorkCity { get => Get<string>("WorkCity"); set => Set("WorkCity", value); }
        public string WorkCounty { get => Get<string>("WorkCounty"); set => Set("WorkCounty", value); }
        public string WorkCountryCode { get => Get<string>("WorkCountryCode"); set => Set("WorkCountryCode", value); }
        public string WorkStateCode { get => Get<string>("WorkStateCode"); set => Set("WorkStateCode", value); }
        public int Manager { get => Get<int>("Manager"); set => Set("Manager", value); }
        public int ApplicationUserID { get => Get<int>("ApplicationUserID"); set => Set("ApplicationUserID", value); }
        public int SalesPersonCode { get => Get<int>("SalesPersonCode"); set => Set("SalesPersonCode", value); }
        public string OfficePhone { get => Get<string>("OfficePhone"); set => Set("OfficePhone", value); }
        public string OfficeExtension { get => Get<string>("OfficeExtension"); set => Set("OfficeExtension", value); }
        public string MobilePhone { get => Get<string>("MobilePhone"); set => Set("MobilePhone", value); }
        public string Pager { get => Get<string>("Pager"); set => Set("Pager", value); }
        public string HomePhone { get => Get<string>("HomePhone"); set => Set("HomePhone", value); }
        public string Fax { get => Get<string>("Fax"); set => Set("Fax", value); }
        public string eMail { get => Get<string>("eMail"); set => Set("eMail", value); }
        public DateTime StartDate { get => Get<DateTime>("StartDate"); set => Set("StartDate", value); }
        public int StatusCode { get => Get<int>("StatusCode"); set => Set("StatusCode", value); }
        public double Salary { get => Get<double>("Salary"); set => Set("Salary", value); }
        public BoSalaryCostUnits SalaryUnit { get => Get<BoSalaryCostUnits>("SalaryUnit"); set => Set("SalaryUnit", value); }
        public double EmployeeCosts { get => Get<double>("EmployeeCosts"); set => Set("EmployeeCosts", value); }
        public BoSalaryCostUnits EmployeeCostUnit { get => Get<BoSalaryCostUnits>("EmployeeCostUnit"); set => Set("EmployeeCostUnit", value); }
        public DateTime TerminationDate { get => Get<DateTime>("TerminationDate"); set => Set("TerminationDate", value); }
        public int TreminationReason { get => Get<int>("TreminationReason"); set => Set("TreminationReason", value); }
        public string BankCode { get => Get<string>("BankCode"); set => Set("BankCode", value); }
        public string BankBranch { get => Get<string>("BankBranch"); set => Set("BankBranch", value); }
        public string BankBranchNum { get => Get<string>("BankBranchNum"); set => Set("BankBranchNum", value); }
        public string BankAccount { get => Get<string>("BankAccount"); set => Set("BankAccount", value); }
        public string HomeStreet { get => Get<string>("HomeStreet"); set => Set("HomeStreet", value); }
        public string HomeBlock { get => Get<string>("HomeBlock"); set => Set("HomeBlock", value); }
        public string HomeZipCode { get => Get<string>("HomeZipCode"); set => Set("HomeZipCode", value); }
        public string HomeCity { get => Get<string>("HomeCity"); set => Set("HomeCity", value); }
        public string HomeCounty { get => Get<string>("HomeCounty"); set => Set("HomeCounty", value); }
        public string HomeCountry { get => Get<string>("HomeCountry"); set => Set("HomeCountry", value); }
        public string HomeState { get => Get<string>("HomeState"); set => Set("HomeState", value); }
        public DateTime DateOfBirth { get => Get<DateTime>("DateOfBirth"); set => Set("DateOfBirth", value); }
        public string CountryOfBirth { get => Get<string>("CountryOfBirth"); set => Set("CountryOfBirth", value); }
        public BoMeritalStatuses MartialStatus { get => Get<BoMeritalStatuses>("MartialStatus"); set => Set("MartialStatus", value); }
        public int NumOfChildren { get => Get<int>("NumOfChildren"); set => Set("NumOfChildren", value); }
        public string IdNumber { get => Get<string>("IdNumber"); set => Set("IdNumber", value); }
        public string CitizenshipCountryCode { get => Get<string>("CitizenshipCountryCode"); set => Set("CitizenshipCountryCode", value); }
        public string PassportNumber { get => Get<string>("PassportNumber"); set => Set("PassportNumber", value); }
        public DateTime PassportExpirationDate { get => Get<DateTime>("PassportExpirationDate"); set => Set("PassportExpirationDate", value); }
        public string Picture { get => Get<string>("Picture"); set => Set("Picture", value); }
        public string Remarks { get => Get<string>("Remarks"); set => Set("Remarks", value); }
        public Attachments Attachments => Get<Attachments>("Attachments");
        public string SalaryCurrency { get => Get<string>("SalaryCurrency"); set => Set("SalaryCurrency", value); }
        public string EmployeeCostsCurrency { get => Get<string>("EmployeeCostsCurrency"); set => Set("EmployeeCostsCurrency", value); }
        public EmployeeReviewsInfo ReviewsInfo => Get<EmployeeReviewsInfo>("ReviewsInfo");
        public EmployeeAbsenceInfo AbsenceInfo => Get<EmployeeAbsenceInfo>("AbsenceInfo");
        public EmployeePrevEmpoymentInfo PreviousEmpoymentInfo => Get<EmployeePrevEmpoymentInfo>("PreviousEmpoymentInfo");
        public EmployeeEducationInfo EducationInfo => Get<EmployeeEducationInfo>("EducationInfo");
        public EmployeeRolesInfo EmployeeRolesInfo => Get<EmployeeRolesInfo>("EmployeeRolesInfo");
        public string WorkBuildingFloorRoom { get => Get<string>("WorkBuildingFloorRoom"); set => Set("WorkBuildingFloorRoom", value); }
        public string HomeBuildingFloorRoom { get => Get<string>("HomeBuildingFloorRoom"); set => Set("HomeBuildingFloorRoom", value); }
        public int AttachmentEntry { get => Get<int>("AttachmentEntry"); set => Set("AttachmentEntry", value); }
        public int Position { get => Get<int>("Position"); set => Set("Position", value); }
        public string CostCenterCode { get => Get<string>("CostCenterCode"); set => Set("CostCenterCode", value); }
        public string CompanyNumber { get => Get<string>("CompanyNumber"); set => Set("CompanyNumber", value); }
        public int VacationPreviousYear { get => Get<int>("VacationPreviousYear"); set => Set("VacationPreviousYear", value); }
        public int VacationCurrentYear { get => Get<int>("VacationCurrentYear"); set => Set("VacationCurrentYear", value); }
        public string MunicipalityKey { get => Get<string>("MunicipalityKey"); set => Set("MunicipalityKey", value); }
        public string TaxClass { get => Get<string>("TaxClass"); set => Set("TaxClass", value); }
        public string IncomeTaxLiability { get => Get<string>("IncomeTaxLiability"); set => Set("IncomeTaxLiability", value); }
        public string Religion { get => Get<string>("Religion"); set => Set("Religion", value); }
        public string PartnerReligion { get => Get<string>("PartnerReligion"); set => Set("PartnerReligion", value); }
        public double ExemptionAmount { get => Get<double>("ExemptionAmount"); set => Set("ExemptionAmount", value); }
        public EmployeeExemptionUnitEnum ExemptionUnit { get => Get<EmployeeExemptionUnitEnum>("ExemptionUnit"); set => Set("ExemptionUnit", value); }
        public string ExemptionCurrency { get => Get<string>("ExemptionCurrency"); set => Set("ExemptionCurrency", value); }
        public double AdditionalAmount { get => Get<double>("AdditionalAmount"); set => Set("AdditionalAmount", value); }
        public EmployeeExemptionUnitEnum AdditionalUnit { get => Get<EmployeeExemptionUnitEnum>("AdditionalUnit"); set => Set("AdditionalUnit", value); }
        public string AdditionalCurrency { get => Get<string>("AdditionalCurrency"); set => Set("AdditionalCurrency", value); }
        public string TaxOfficeName { get => Get<string>("TaxOfficeName"); set => Set("TaxOfficeName", value); }
        public string TaxOfficeNumber { get => Get<string>("TaxOfficeNumber"); set => Set("TaxOfficeNumber", value); }
        public string HealthInsuranceName { get => Get<string>("HealthInsuranceName"); set => Set("HealthInsuranceName", value); }
        public string HealthInsuranceCode { get => Get<string>("HealthInsuranceCode"); set => Set("HealthInsuranceCode", value); }
        public string HealthInsuranceType { get => Get<string>("HealthInsuranceType"); set => Set("HealthInsuranceType", value); }
        public string SocialInsuranceNumber { get => Get<string>("SocialInsuranceNumber"); set => Set("SocialInsuranceNumber", value); }
        public string ProfessionStatus { get => Get<string>("ProfessionStatus"); set => Set("ProfessionStatus", value); }
        public string EducationStatus { get => Get<string>("EducationStatus"); set => Set("EducationStatus", value); }
        public string PersonGroup { get => Get<string>("PersonGroup"); set => Set("PersonGroup", value); }
        public string JobTitleCode { get => Get<string>("JobTitleCode"); set => Set("JobTitleCode", value); }
        public string BankCodeForDATEV { get => Get<string>("BankCodeForDATEV"); set => Set("BankCodeForDATEV", value); }
        public BoYesNoEnum DeviatingBankAccountOwner { get => Get<BoYesNoEnum>("DeviatingBankAccountOwner"); set => Set("DeviatingBankAccountOwner", value); }
        public string SpouseFirstName { get => Get<string>("SpouseFirstName"); set => Set("SpouseFirstName", value); }
        public string SpouseSurname { get => Get<string>("SpouseSurname"); set => Set("SpouseSurname", value); }
        public string ExternalEmployeeNumber { get => Get<string>("ExternalEmployeeNumber"); set => Set("ExternalEmployeeNumber", value); }
        public string BirthPlace { get => Get<string>("BirthPlace"); set => Set("BirthPlace", value); }
        public EmployeePaymentMethodEnum PaymentMethod { get => Get<EmployeePaymentMethodEnum>("PaymentMethod"); set => Set("PaymentMethod", value); }
        public EmployeeSavingsPaymentInfo SavingsPaymentInfo => Get<EmployeeSavingsPaymentInfo>("SavingsPaymentInfo");
        public int STDCode { get => Get<int>("STDCode"); set => Set("STDCode", value); }
        public string CPF { get => Get<string>("CPF"); set => Set("CPF", value); }
        public string CRCNumber { get => Get<string>("CRCNumber"); set => Set("CRCNumber", value); }
        public BoYesNoEnum AccountantResponsible { get => Get<BoYesNoEnum>("AccountantResponsible"); set => Set("AccountantResponsible", value); }
        public BoYesNoEnum LegalRepresentative { get => Get<BoYesNoEnum>("LegalRepresentative"); set => Set("LegalRepresentative", value); }
        public BoYesNoEnum DIRFResponsible { get => Get<BoYesNoEnum>("DIRFResponsible"); set => Set("DIRFResponsible", value); }
        public string CRCState { get => Get<string>("CRCState"); set => Set("CRCState", value); }
        public BoYesNoEnum Active { get => Get<BoYesNoEnum>("Active"); set => Set("Active", value); }
        public string IDType { get => Get<string>("IDType"); set => Set("IDType", value); }
        public int BPLID { get => Get<int>("BPLID"); set => Set("BPLID", value); }
        public DateTime PassportIssueDate { get => Get<DateTime>("PassportIssueDate"); set => Set("PassportIssueDate", value); }
        public string PassportIssuer { get => Get<string>("PassportIssuer"); set => Set("PassportIssuer", value); }
        public SPEDContabilQualificationCodeEnum QualificationCode { get => Get<SPEDContabilQualificationCodeEnum>("QualificationCode"); set => Set("QualificationCode", value); }
        public BoYesNoEnum PRWebAccess { get => Get<BoYesNoEnum>("PRWebAccess"); set => Set("PRWebAccess", value); }
        public BoYesNoEnum PreviousPRWebAccess => Get<BoYesNoEnum>("PreviousPRWebAccess");
        public EmployeeBranchAssignment EmployeeBranchAssignment => Get<EmployeeBranchAssignment>("EmployeeBranchAssignment");
        public string WorkStreetNumber { get => Get<string>("WorkStreetNumber"); set => Set("WorkStreetNumber", value); }
        public string HomeStreetNumber { get => Get<string>("HomeStreetNumber"); set => Set("HomeStreetNumber", value); }
        public string LinkedVendor { get => Get<string>("LinkedVendor"); set => Set("LinkedVendor", value); }
        public DateTime CreateDate => Get<DateTime>("CreateDate");
        public DateTime CreateTime => Get<DateTime>("CreateTime");
        public DateTime UpdateDate => Get<DateTime>("UpdateDate");
        public DateTime UpdateTime => Get<DateTime>("UpdateTime");
        public void SaveToFile(string FileName) => throw NotOffered("SaveToFile");
        public void SaveXML(ref string FileName) => throw NotOffered("SaveXML");
        /// <summary>
        /// This stub throws; the DI API closes the employee record and returns a result code.
        /// </summary>
        public int Close() => throw NotOffered("Close");
        public string GetAsXML() => throw NotOffered("GetAsXML");
    }

    public partial class PathAdminObject : StandInObject, PathAdmin
    {
        public string PicturesFolderPath { get => Get<string>("PicturesFolderPath"); set => Set("PicturesFolderPath", value); }
        public string AttachmentsFolderPath { get => Get<string>("AttachmentsFolderPath"); set => Set("AttachmentsFolderPath", value); }
        public string ExtensionsFolderPath { get => Get<string>("ExtensionsFolderPath"); set => Set("ExtensionsFolderPath", value); }
        public string PrintId => Get<string>("PrintId");
        public string WordTemplateFolderPath { get => Get<string>("WordTemplateFolderPath"); set => Set("WordTemplateFolderPath", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class IAttachments2 : Attachments2
    {
        public DataBrowser Browser => Get<DataBrowser>("Browser");
        public void SaveToFile(string bstrFileName) => throw NotOffered("SaveToFile");
        public void SaveXML(ref string pbstrFileName) => throw NotOffered("SaveXML");
        /// <summary>
        /// This stub throws; the DI API returns the attachment record as an XML string.
        /// </summary>
        public string GetAsXML() => throw NotOffered("GetAsXML");
    }

    public partial class IAttachments2_Lines : Attachments2_Lines
    {
        public string SourcePath { get => Get<string>("SourcePath"); set => Set("SourcePath", value); }
        public string FileName { get => Get<string>("FileName"); set => Set("FileName", value); }
        public string FileExtension { get => Get<string>("FileExtension"); set => Set("FileExtension", value); }
        public DateTime AttachmentDate => Get<DateTime>("AttachmentDate");
        public int UserID => Get<int>("UserID");
        public BoYesNoEnum Override { get => Get<BoYesNoEnum>("Override"); set => Set("Override", value); }
        public string FreeText { get => Get<string>("FreeText"); set => Set("FreeText", value); }
    }

    public partial class BlobObject : StandInObject, Blob
    {
        public string Content { get => Get<string>("Content"); set => Set("Content", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class BlobParamsObject : StandInObject, BlobParams
    {
        public string Table { get => Get<string>("Table"); set => Set("Table", value); }
        public string Field { get => Get<string>("Field"); set => Set("Field", value); }
        public string FileName { get => Get<string>("FileName"); set => Set("FileName", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class BlobTableKeySegmentObject : StandInObject, BlobTableKeySegment
    {
        public string Name { get => Get<string>("Name"); set => Set("Name", value); }
        public string Value { get => Get<string>("Value"); set => Set("Value", value); }
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
        public void FromXMLFile(string bstrFileName) => throw NotOffered("FromXMLFile");
        public void FromXMLString(string bstrXML) => throw NotOffered("FromXMLString");
    }

    public partial class BlobTableKeySegmentsObject : BlobTableKeySegments
    {
        public void ToXMLFile(string bstrFileName) => throw NotOffered("ToXMLFile");
        public string ToXMLString() => throw NotOffered("ToXMLString");
        public string GetXMLSchema() => throw NotOffered("GetXMLSchema");
    }
}
