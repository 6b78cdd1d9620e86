// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface RclRecurringExecutionParams
    {
        RclRecurringExecutionHandlingEnum OnError { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RclRecurringTransaction
    {
        int TransactionID { get; }
        int TemplateID { get; }
        int Instance { get; }
        DateTime PlannedDate { get; }
        RclRecurringTransactionStatusEnum Status { get; }
        string DocType { get; }
        int DocEntry { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RclRecurringTransactionCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        RclRecurringTransaction Item(object vtIndex);
        RclRecurringTransaction Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface RclRecurringTransactionParams
    {
        int TransactionID { get; set; }
        DateTime PlannedDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RclRecurringTransactionParamsCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        RclRecurringTransactionParams Item(object vtIndex);
        RclRecurringTransactionParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface Recipient
    {
        string UserCode { get; set; }
        string NameTo { get; set; }
        BoYesNoEnum SendEmail { get; set; }
        BoYesNoEnum SendSMS { get; set; }
        BoYesNoEnum SendFax { get; set; }
        string CellularNumber { get; set; }
        string EmailAddress { get; set; }
        string FaxNumber { get; set; }
        BoMsgRcpTypes UserType { get; set; }
        BoYesNoEnum SendInternal { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RecipientCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        Recipient Item(object vtIndex);
        Recipient Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface Recipients
    {
        int Count { get; }
        string UserCode { get; set; }
        string NameTo { get; set; }
        BoYesNoEnum SendEmail { get; set; }
        BoYesNoEnum SendSMS { get; set; }
        BoYesNoEnum SendFax { get; set; }
        string CellularNumber { get; set; }
        string EmailAddress { get; set; }
        string FaxNumber { get; set; }
        BoMsgRcpTypes UserType { get; set; }
        BoYesNoEnum SendInternal { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface ReconciliationBankStatementLine
    {
        string BankStatementAccountCode { get; set; }
        int Sequence { get; set; }
        DateTime Date { get; }
        string Ref1 { get; }
        double amount { get; }
        string Details { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReconciliationBankStatementLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ReconciliationBankStatementLine Item(object vtIndex);
        ReconciliationBankStatementLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ReconciliationJournalEntryLine
    {
        int TransactionNumber { get; set; }
        int LineNumber { get; set; }
        DateTime PostingDate { get; }
        DateTime DueDate { get; }
        string Ref1 { get; }
        string Ref2 { get; }
        string Ref3 { get; }
        double DebitAmount { get; }
        double CreditAmount { get; }
        string Details { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReconciliationJournalEntryLines
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ReconciliationJournalEntryLine Item(object vtIndex);
        ReconciliationJournalEntryLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface IRecordset
    {
        Fields Fields { get; }
        bool BoF { get; }
        bool EoF { get; }
        int RecordCount { get; }
        Command Command { get; }
        void MoveNext();
        void MovePrevious();
        void DoQuery(string QueryStr);
        void SaveXML(ref string FileName);
        void MoveFirst();
        void MoveLast();
        string GetAsXML();
        void SaveToFile(string FileName);
        string GetFixedXML(RecordsetXMLModeEnum xmlMode);
        string GetFixedSchema();
    }

    public partial interface RecordsetEx
    {
        int ColumnsCount { get; }
        bool EoF { get; }
        void DoQuery(string QueryStr);
        BoFieldTypes GetColumnType(object Index);
        dynamic GetColumnValue(object Index);
        bool MoveNext();
    }

    public partial interface RecurringTransactionService
    {
        dynamic GetDataInterface(RecurringTransactionServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        RclRecurringTransaction GetRecurringTransaction(RclRecurringTransactionParams pIRclRecurringTransactionParams);
        void DeleteRecurringTransactions(RclRecurringTransactionParamsCollection pIRclRecurringTransactionParamsCollection);
        RclRecurringTransactionCollection GetAvailableRecurringTransactions();
        RclRecurringTransactionCollection ExecuteRecurringTransactions(RclRecurringTransactionParamsCollection pIRclRecurringTransactionParamsCollection, RclRecurringExecutionParams pIRclRecurringExecutionParams);
    }

    public partial interface RelatedDocument
    {
        RelatedDocumentTypeEnum DocType { get; set; }
        int AbsEntry { get; set; }
        string UUID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RelatedDocumentCollection
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        RelatedDocument Item(object vtIndex);
        RelatedDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface RelatedDocuments
    {
        int Count { get; }
        RelatedDocumentTypeEnum DocType { get; set; }
        int AbsEntry { get; set; }
        string UUID { get; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    public partial interface Relationships
    {
        string RelationshipDescription { get; set; }
        int RelationshipCode { get; }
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

    public partial interface ReportFilterService
    {
        dynamic GetDataInterface(ReportFilterServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        TaxReportFilter GetTaxReportFilter(TaxReportFilterParams pITaxReportFilterParams);
        void UpdateTaxReportFilter(TaxReportFilter pITaxReportFilter);
        TaxReportFilterParams AddTaxReportFilter(TaxReportFilter pITaxReportFilter);
        TaxReportFiltersParams GetTaxReportFilterList(TaxReportFilterParams pITaxReportFilterParams);
        void DeleteTaxReportFilter(TaxReportFilterParams pITaxReportFilterParams);
    }

    public partial interface ReportLayout
    {
        string Name { get; set; }
        string Author { get; set; }
        string Remarks { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int LeftMargin { get; set; }
        int RightMargin { get; set; }
        int TopMargin { get; set; }
        int BottomMargin { get; set; }
        BoYesNoEnum Editable { get; }
        string PaperSize { get; set; }
        BoOrientationEnum Orientation { get; set; }
        int GridSize { get; set; }
        BoGridTypeEnum GridType { get; set; }
        BoYesNoEnum ShowGrid { get; set; }
        BoYesNoEnum SnapToGrid { get; set; }
        string Picture { get; set; }
        string TypeCode { get; set; }
        BoYesNoEnum ForeignLanguageReport { get; set; }
        BoYesNoEnum Sortable { get; }
        string LeaderReport { get; set; }
        string FollowUpReport { get; set; }
        BoYesNoEnum ConvertFontInPrintPreview { get; set; }
        string PreviewPrintingFont { get; set; }
        int ChangeFontSizeInPreview { get; set; }
        BoYesNoEnum ConvertFontForEMail { get; set; }
        string EMailFont { get; set; }
        int ChangeFontSizeForEMail { get; set; }
        string Query { get; set; }
        BoQueryTypeEnum QueryType { get; set; }
        int language { get; set; }
        int ImpExpObjCode { get; set; }
        string ExtensionName { get; set; }
        BoExtensionErrorActionEnum ExtensionErrorAction { get; set; }
        int RepetitiveAreasNumber { get; }
        BoYesNoEnum AllignFooterToBottom { get; set; }
        ReportLayoutItems ReportLayoutItems { get; set; }
        string LayoutCode { get; }
        ReportLayoutCategoryEnum Category { get; set; }
        string Printer { get; set; }
        string PrinterFirstPage { get; set; }
        int NumberOfCopies { get; set; }
        string Localization { get; set; }
        BoYesNoEnum UseFirstPrinter { get; set; }
        string B1Version { get; set; }
        string CRVersion { get; set; }
        ReportLayout_TranslationLines TranslationLines { get; }
        string TypeDetail { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportLayout_TranslationLine
    {
        string DocEntry { get; }
        int LineNumber { get; }
        string DocName { get; set; }
        int LanguageCode { get; set; }
        DateTime CreateDate { get; set; }
        DateTime UpdateDate { get; set; }
        int CreateTime { get; set; }
        int UpdateTime { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportLayout_TranslationLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ReportLayout_TranslationLine Item(object vtIndex);
        ReportLayout_TranslationLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ReportLayoutItem
    {
        int ParentType { get; set; }
        BoReportLayoutItemTypeEnum Type { get; set; }
        BoYesNoEnum Visible { get; set; }
        BoYesNoEnum SuppressZeros { get; set; }
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int LeftMargin { get; set; }
        int RightMargin { get; set; }
        int TopMargin { get; set; }
        int BottomMargin { get; set; }
        int LeftBorderLineThickness { get; set; }
        int RightBorderLineThickness { get; set; }
        int TopBorderLineThickness { get; set; }
        int BottomBorderLineThickness { get; set; }
        int ShadowThickness { get; set; }
        int BackgroundRed { get; set; }
        int BackgroundGreen { get; set; }
        int BackgroundBlue { get; set; }
        int TextRed { get; set; }
        int TextGreen { get; set; }
        int TextBlue { get; set; }
        int HighlightRed { get; set; }
        int HighlightGreen { get; set; }
        int HighlightBlue { get; set; }
        int BorderRed { get; set; }
        int BorderGreen { get; set; }
        int BorderBlue { get; set; }
        int GroupNumber { get; set; }
        string FontName { get; set; }
        int FontSize { get; set; }
        int TextStyle { get; set; }
        BoHorizontalAlignmentEnum HorizontalAlignment { get; set; }
        BoLineBreakEnum LineBreak { get; set; }
        BoPictureSizeEnum PictureSize { get; set; }
        BoDataSourceEnum DataSource { get; set; }
        string String { get; set; }
        int VariableNumber { get; set; }
        string TableName { get; set; }
        string FieldName { get; set; }
        BoYesNoEnum DisplayDescription { get; set; }
        int Editable { get; set; }
        int ItemNumber { get; set; }
        BoVerticalAlignmentEnum VerticalAlignment { get; set; }
        int SortLevel { get; set; }
        BoYesNoEnum ReverseSort { get; set; }
        BoSortTypeEnum SortType { get; set; }
        BoYesNoEnum Unique { get; set; }
        BoYesNoEnum SetAsGroup { get; set; }
        BoYesNoEnum NewPage { get; set; }
        BoYesNoEnum PrintAsBarCode { get; set; }
        string LinkToField { get; set; }
        BoBarCodeStandardEnum BarCodeStandard { get; set; }
        BoYesNoEnum DisplayTotalAsAWord { get; set; }
        BoYesNoEnum BlockFontChange { get; set; }
        int ParentIndex { get; set; }
        int ItemIndex { get; set; }
        int StringLength { get; set; }
        string StringFiller { get; set; }
        string RelateToField { get; set; }
        string NextSegmentItemNumber { get; set; }
        BoYesNoEnum HeightAdjustments { get; set; }
        BoYesNoEnum DuplicateRepetitiveArea { get; set; }
        int NumberOfLinesInRepetitiveArea { get; set; }
        int DistanceToRepetitiveDuplicate { get; set; }
        string FieldIdentifier { get; set; }
        BoYesNoEnum HideRepetitiveAreaIfEmpty { get; set; }
        BoYesNoEnum DisplayRepetitiveAreaFooterOnAllPages { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportLayoutItems
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        ReportLayoutItem Item(object vtIndex);
        ReportLayoutItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ReportLayoutParams
    {
        string LayoutCode { get; set; }
        string LayoutName { get; }
        ReportLayoutCategoryEnum Category { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportLayoutPrintParams
    {
        string LayoutCode { get; set; }
        int DocEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportLayoutsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ReportLayoutParams Item(object vtIndex);
        ReportLayoutParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ReportLayoutsService
    {
        dynamic GetDataInterface(ReportLayoutsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void SetDefaultReport(DefaultReportParams ppIDefaultReportParams);
        DefaultReportParams GetDefaultReport(ReportParams pIReportParams);
        ReportLayoutParams AddReportLayout(ReportLayout pIReportLayout);
        void DeleteReportLayout(ReportLayoutParams pIReportLayoutParams);
        ReportLayout GetReportLayout(ReportLayoutParams pIReportLayoutParams);
        ReportLayout GetDefaultReportLayout(ReportParams pIReportParams);
        ReportLayoutsParams GetReportLayoutList(ReportParams pIReportParams);
        void UpdateLanguageReport(ReportLayout ppIReportLayout);
        ReportLayoutParams AddReportLayoutToMenu(ReportLayout ppIReportLayout, string MenuID);
        void DeleteReportLayoutAndMenu(ReportLayoutParams ppIReportLayoutParams);
        void Print(ReportLayoutPrintParams ppIReportLayoutPrintParams);
        void UpdatePrinterSettings(ReportLayout pIReportLayout);
    }

    public partial interface ReportParams
    {
        string ReportCode { get; set; }
        int UserID { get; set; }
        string CardCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportType
    {
        string TypeCode { get; }
        string TypeName { get; set; }
        string DefaultReportLayout { get; set; }
        string AddonName { get; set; }
        string AddonFormType { get; set; }
        string MenuID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportTypeParams
    {
        string TypeCode { get; set; }
        string TypeName { get; }
        string AddonName { get; }
        string AddonFormType { get; }
        string MenuID { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ReportTypesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ReportTypeParams Item(object vtIndex);
        ReportTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ReportTypesService
    {
        dynamic GetDataInterface(ReportTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ReportType GetReportType(ReportTypeParams pIReportTypeParams);
        ReportTypeParams AddReportType(ReportType pIReportType);
        void UpdateReportType(ReportType pIReportType);
        void DeleteReportType(ReportType pIReportType);
        ReportTypesParams GetReportTypeList();
    }

    public partial interface Resource
    {
        string Code { get; }
        string VisCode { get; set; }
        int Series { get; set; }
        int Number { get; }
        string CodeBar { get; set; }
        string Name { get; set; }
        string ForeignName { get; set; }
        ResourceTypeEnum Type { get; set; }
        int Group { get; set; }
        string UnitOfMeasure { get; set; }
        ResourceIssueMethodEnum IssueMethod { get; set; }
        double Cost1 { get; set; }
        double Cost2 { get; set; }
        double Cost3 { get; set; }
        double Cost4 { get; set; }
        double Cost5 { get; set; }
        double Cost6 { get; set; }
        double Cost7 { get; set; }
        double Cost8 { get; set; }
        double Cost9 { get; set; }
        double Cost10 { get; set; }
        BoYesNoEnum Active { get; set; }
        System.DateTime ActiveFrom { get; set; }
        System.DateTime ActiveTo { get; set; }
        BoYesNoEnum Inactive { get; set; }
        System.DateTime InactiveFrom { get; set; }
        System.DateTime InactiveTo { get; set; }
        string DefaultWarehouse { get; set; }
        string Picture { get; set; }
        string Remarks { get; set; }
        BoYesNoEnum Property1 { get; set; }
        BoYesNoEnum Property2 { get; set; }
        BoYesNoEnum Property3 { get; set; }
        BoYesNoEnum Property4 { get; set; }
        BoYesNoEnum Property5 { get; set; }
        BoYesNoEnum Property6 { get; set; }
        BoYesNoEnum Property7 { get; set; }
        BoYesNoEnum Property8 { get; set; }
        BoYesNoEnum Property9 { get; set; }
        BoYesNoEnum Property10 { get; set; }
        BoYesNoEnum Property11 { get; set; }
        BoYesNoEnum Property12 { get; set; }
        BoYesNoEnum Property13 { get; set; }
        BoYesNoEnum Property14 { get; set; }
        BoYesNoEnum Property15 { get; set; }
        BoYesNoEnum Property16 { get; set; }
        BoYesNoEnum Property17 { get; set; }
        BoYesNoEnum Property18 { get; set; }
        BoYesNoEnum Property19 { get; set; }
        BoYesNoEnum Property20 { get; set; }
        BoYesNoEnum Property21 { get; set; }
        BoYesNoEnum Property22 { get; set; }
        BoYesNoEnum Property23 { get; set; }
        BoYesNoEnum Property24 { get; set; }
        BoYesNoEnum Property25 { get; set; }
        BoYesNoEnum Property26 { get; set; }
        BoYesNoEnum Property27 { get; set; }
        BoYesNoEnum Property28 { get; set; }
        BoYesNoEnum Property29 { get; set; }
        BoYesNoEnum Property30 { get; set; }
        BoYesNoEnum Property31 { get; set; }
        BoYesNoEnum Property32 { get; set; }
        BoYesNoEnum Property33 { get; set; }
        BoYesNoEnum Property34 { get; set; }
        BoYesNoEnum Property35 { get; set; }
        BoYesNoEnum Property36 { get; set; }
        BoYesNoEnum Property37 { get; set; }
        BoYesNoEnum Property38 { get; set; }
        BoYesNoEnum Property39 { get; set; }
        BoYesNoEnum Property40 { get; set; }
        BoYesNoEnum Property41 { get; set; }
        BoYesNoEnum Property42 { get; set; }
        BoYesNoEnum Property43 { get; set; }
        BoYesNoEnum Property44 { get; set; }
        BoYesNoEnum Property45 { get; set; }
        BoYesNoEnum Property46 { get; set; }
        BoYesNoEnum Property47 { get; set; }
        BoYesNoEnum Property48 { get; set; }
        BoYesNoEnum Property49 { get; set; }
        BoYesNoEnum Property50 { get; set; }
        BoYesNoEnum Property51 { get; set; }
        BoYesNoEnum Property52 { get; set; }
        BoYesNoEnum Property53 { get; set; }
        BoYesNoEnum Property54 { get; set; }
        BoYesNoEnum Property55 { get; set; }
        BoYesNoEnum Property56 { get; set; }
        BoYesNoEnum Property57 { get; set; }
        BoYesNoEnum Property58 { get; set; }
        BoYesNoEnum Property59 { get; set; }
        BoYesNoEnum Property60 { get; set; }
        BoYesNoEnum Property61 { get; set; }
        BoYesNoEnum Property62 { get; set; }
        BoYesNoEnum Property63 { get; set; }
        BoYesNoEnum Property64 { get; set; }
        string ActiveRemarks { get; set; }
        string InactiveRemarks { get; set; }
        string AttachmentEntry { get; set; }
        int UnitsPerTime { get; set; }
        int TimePerUnits { get; set; }
        ResourceAllocationEnum Allocation { get; set; }
        ResourceWarehouses Warehouses { get; }
        ResourceFixedAssets FixedAssets { get; }
        ResourceEmployees Employees { get; }
        ResourceDailyCapacities DailyCapacities { get; }
        Fields UserFields { get; }
        string LinkedItem { get; }
        BoYesNoEnum RelevantForSingleRun1 { get; set; }
        BoYesNoEnum RelevantForSingleRun2 { get; set; }
        BoYesNoEnum RelevantForSingleRun3 { get; set; }
        BoYesNoEnum RelevantForSingleRun4 { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceCapacitiesService
    {
        dynamic GetDataInterface(ResourceCapacitiesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ResourceCapacity Get(ResourceCapacityParams pIResourceCapacityParams);
        ResourceCapacityParams Add(ResourceCapacity pIResourceCapacity);
        void Update(ResourceCapacity pIResourceCapacity);
        ResourceCapacityParamsCollection GetList();
        ResourceCapacityParamsCollection GetListWithFilter(ResourceCapacityWithFilterParams pIResourceCapacityWithFilterParams);
    }

    public partial interface ResourceCapacity
    {
        int ID { get; }
        string Code { get; set; }
        string Warehouse { get; set; }
        System.DateTime Date { get; set; }
        ResourceCapacityTypeEnum Type { get; set; }
        double Capacity { get; set; }
        ResourceCapacitySourceTypeEnum SourceType { get; set; }
        int SourceEntry { get; set; }
        int SourceLineNum { get; set; }
        ResourceCapacityBaseTypeEnum BaseType { get; set; }
        int BaseEntry { get; set; }
        int BaseLineNum { get; set; }
        ResourceCapacityActionEnum Action { get; set; }
        ResourceCapacityOwningTypeEnum OwningType { get; set; }
        int OwningEntry { get; set; }
        int OwningLineNum { get; set; }
        ResourceCapacityRevertedTypeEnum RevertedType { get; set; }
        int RevertedEntry { get; set; }
        int RevertedLineNum { get; set; }
        ResourceCapacityMemoSourceEnum MemoSource { get; set; }
        string Memo { get; set; }
        double SingleRunCapacity { get; set; }
        ResourceCapacityMemoSourceEnum SingleRunMemoSource { get; set; }
        string SingleRunMemo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceCapacityParams
    {
        int ID { get; set; }
        string Code { get; }
        string Warehouse { get; }
        System.DateTime Date { get; }
        ResourceCapacityTypeEnum Type { get; }
        double Capacity { get; }
        ResourceCapacitySourceTypeEnum SourceType { get; }
        int SourceEntry { get; }
        int SourceLineNum { get; }
        ResourceCapacityBaseTypeEnum BaseType { get; }
        int BaseEntry { get; }
        int BaseLineNum { get; }
        ResourceCapacityActionEnum Action { get; }
        ResourceCapacityOwningTypeEnum OwningType { get; }
        int OwningEntry { get; }
        int OwningLineNum { get; }
        ResourceCapacityRevertedTypeEnum RevertedType { get; }
        int RevertedEntry { get; }
        int RevertedLineNum { get; }
        ResourceCapacityMemoSourceEnum MemoSource { get; }
        string Memo { get; }
        double SingleRunCapacity { get; }
        ResourceCapacityMemoSourceEnum SingleRunMemoSource { get; }
        string SingleRunMemo { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceCapacityParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceCapacityParams Item(object vtIndex);
        ResourceCapacityParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ResourceCapacityWithFilterParams
    {
        string Code { get; set; }
        string Warehouse { get; set; }
        System.DateTime Date { get; set; }
        ResourceCapacityTypeEnum Type { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceDailyCapacities
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceDailyCapacity Item(object vtIndex);
        ResourceDailyCapacity Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ResourceDailyCapacity
    {
        string Code { get; }
        ResourceDailyCapacityWeekdayEnum Weekday { get; set; }
        double Factor1 { get; set; }
        double Factor2 { get; set; }
        double Factor3 { get; set; }
        double Factor4 { get; set; }
        double Total { get; set; }
        string Remarks { get; set; }
        double SingleRun { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceEmployee
    {
        string Code { get; }
        int Employee { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceEmployees
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceEmployee Item(object vtIndex);
        ResourceEmployee Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ResourceFixedAsset
    {
        string Code { get; }
        string ItemCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceFixedAssets
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceFixedAsset Item(object vtIndex);
        ResourceFixedAsset Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ResourceGroup
    {
        int Code { get; }
        string Name { get; set; }
        ResourceTypeEnum Type { get; set; }
        string CostName1 { get; set; }
        double Cost1 { get; set; }
        string CostName2 { get; set; }
        double Cost2 { get; set; }
        string CostName3 { get; set; }
        double Cost3 { get; set; }
        string CostName4 { get; set; }
        double Cost4 { get; set; }
        string CostName5 { get; set; }
        double Cost5 { get; set; }
        string CostName6 { get; set; }
        double Cost6 { get; set; }
        string CostName7 { get; set; }
        double Cost7 { get; set; }
        string CostName8 { get; set; }
        double Cost8 { get; set; }
        string CostName9 { get; set; }
        double Cost9 { get; set; }
        string CostName10 { get; set; }
        double Cost10 { get; set; }
        string NumOfUnitsText { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceGroupParams
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceGroupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceGroupParams Item(object vtIndex);
        ResourceGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ResourceGroupsService
    {
        dynamic GetDataInterface(ResourceGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ResourceGroup Get(ResourceGroupParams pIResourceGroupParams);
        ResourceGroupParams Add(ResourceGroup pIResourceGroup);
        void Update(ResourceGroup pIResourceGroup);
        void Delete(ResourceGroupParams pIResourceGroupParams);
        ResourceGroupParamsCollection GetList();
    }

    public partial interface ResourceParams
    {
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceParams Item(object vtIndex);
        ResourceParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ResourcePropertiesService
    {
        dynamic GetDataInterface(ResourcePropertiesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ResourceProperty Get(ResourcePropertyParams pIResourcePropertyParams);
        void Update(ResourceProperty pIResourceProperty);
        ResourcePropertyParamsCollection GetList();
    }

    public partial interface ResourceProperty
    {
        int Code { get; }
        string Name { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourcePropertyParams
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourcePropertyParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourcePropertyParams Item(object vtIndex);
        ResourcePropertyParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ResourcesService
    {
        dynamic GetDataInterface(ResourcesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        Resource Get(ResourceParams pIResourceParams);
        ResourceParams Add(Resource pIResource);
        void Update(Resource pIResource);
        void Delete(ResourceParams pIResourceParams);
        ResourceParamsCollection GetList();
        void CreateLinkedItem(ResourceParams pIResourceParams);
    }

    public partial interface ResourceWarehouse
    {
        string Code { get; }
        string Warehouse { get; set; }
        BoYesNoEnum Locked { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ResourceWarehouses
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ResourceWarehouse Item(object vtIndex);
        ResourceWarehouse Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface RetornoCode
    {
        int AbsEntry { get; }
        int OccurenceCode { get; set; }
        int MovementCode { get; set; }
        BoBoeStatus BOEStatus { get; set; }
        string Description { get; set; }
        int Color { get; set; }
        string FileFormat { get; set; }
        string BankCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RetornoCodeParams
    {
        int AbsEntry { get; set; }
        int OccurenceCode { get; }
        int MovementCode { get; }
        BoBoeStatus BOEStatus { get; }
        string Description { get; }
        int Color { get; }
        string FileFormat { get; }
        string BankCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RetornoCodeParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        RetornoCodeParams Item(object vtIndex);
        RetornoCodeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface RetornoCodesService
    {
        dynamic GetDataInterface(RetornoCodesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        RetornoCodeParams Add(RetornoCode pIRetornoCode);
        void Update(RetornoCode pIRetornoCode);
        void Delete(RetornoCodeParams pIRetornoCodeParams);
        RetornoCode Get(RetornoCodeParams pIRetornoCodeParams);
        RetornoCodeParamsCollection GetList();
    }

    public partial interface RoundedData
    {
        double Value { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RouteStage
    {
        int InternalNumber { get; }
        string Code { get; set; }
        string Description { get; set; }
        System.DateTime CreationDate { get; }
        System.DateTime GenerationTime { get; }
        System.DateTime DateOfUpdate { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RouteStageParams
    {
        int InternalNumber { get; set; }
        string Code { get; }
        string Description { get; }
        System.DateTime CreationDate { get; }
        System.DateTime GenerationTime { get; }
        System.DateTime DateOfUpdate { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RouteStageParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        RouteStageParams Item(object vtIndex);
        RouteStageParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface RouteStagesService
    {
        dynamic GetDataInterface(RouteStagesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        RouteStage Get(RouteStageParams pIRouteStageParams);
        RouteStageParams Add(RouteStage pIRouteStage);
        void Update(RouteStage pIRouteStage);
        void Delete(RouteStageParams pIRouteStageParams);
        RouteStageParamsCollection GetList();
    }

    public partial interface RoutingDateCalculationInput
    {
        string ResourceCode { get; set; }
        string WarehouseCode { get; set; }
        System.DateTime CalculateFromDate { get; set; }
        System.DateTime CalculateUntilDate { get; set; }
        double CapacitySum { get; set; }
        double FirstDateProportion { get; set; }
        ResourceAllocationEnum ResourceAlloc { get; set; }
        int WORObjAbs { get; set; }
        int WORLine { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RoutingDateCalculationOutput
    {
        System.DateTime ResultDate { get; }
        double Proportion { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface RoutingDateCalculationService
    {
        dynamic GetDataInterface(RoutingDateCalculationServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        RoutingDateCalculationOutput Calculate(RoutingDateCalculationInput pIRoutingDateCalculationInput);
    }

    public enum RclRecurringExecutionHandlingEnum : int
    {
        rehStopOnError = 1,
        rehSkipTransaction = 2,
    }

    public enum RclRecurringTransactionStatusEnum : int
    {
        rtsNotExecuted = 1,
        rtsExecuted = 2,
        rtsRemoved = 3,
    }

    public enum ReceivingBinLocationsMethodEnum : int
    {
        rblmBinLocationCodeOrder = 0,
        rblmAlternativeSortCodeOrder = 1,
    }

    public enum ReceivingUpToMethodEnum : int
    {
        rutmMaximumQty = 0,
        rutmMaximumWeight = 1,
        rutmBothMaxQtyAndWeight = 2,
    }

    public enum RecipientTypeEnum : int
    {
        rtUser = 0,
        rtEmployee = 1,
    }

    public enum ReconciliationAccountTypeEnum : int
    {
        rat_GLAccount = 0,
        rat_BusinessPartner = 1,
    }

    public enum ReconSelectDateTypeEnum : int
    {
        rsdtPostDate = 0,
        rsdtDueDate = 1,
        rsdtDocDate = 2,
    }

    public enum ReconTypeEnum : int
    {
        rtManual = 0,
        rtAutomatic = 1,
        rtSemiAutomatic = 2,
        rtPayment = 3,
        rtCreditMemo = 4,
        rtReversal = 5,
        rtZeroValue = 6,
        rtCancellation = 7,
        rtBoE = 8,
        rtDeposit = 9,
        rtBankStatementProcess = 10,
        rtPeriodClosing = 11,
        rtCorrectionInvoice = 12,
        rtInventoryOrExpenseAllocation = 13,
        rtWIP = 14,
        rtDeferredTaxInterimAccount = 15,
        rtDownPaymentAllocation = 16,
        rtAutoConversionDifference = 17,
        rtInterimDocument = 18,
    }

    public enum RecordsetXMLModeEnum : int
    {
        rxmData = 0,
        rxmDataWithPrimaryKeys = 1,
        rxmOnlyPrimaryKeys = 2,
    }

    public enum RecurrenceDayOfWeekEnum : int
    {
        rdowDay = 0,
        rdowWeekDay = 1,
        rdowWeekendDay = 2,
        rdowSun = 3,
        rdowMon = 4,
        rdowTue = 5,
        rdowWed = 6,
        rdowThu = 7,
        rdowFri = 8,
        rdowSat = 9,
    }

    public enum RecurrencePatternEnum : int
    {
        rpNone = 0,
        rpDaily = 1,
        rpWeekly = 2,
        rpMonthly = 3,
        rpAnnually = 4,
    }

    public enum RecurrenceSequenceSpecifierEnum : int
    {
        rssFirst = 0,
        rssSecond = 1,
        rssThird = 2,
        rssFourth = 3,
        rssLast = 4,
    }

    public enum RecurringTransactionServiceDataInterfaces : int
    {
        rtsRclRecurringTransactionParamsCollection = 0,
        rtsRclRecurringTransactionParams = 1,
        rtsRclRecurringTransactionCollection = 2,
        rtsRclRecurringTransaction = 3,
        rtsRclRecurringExecutionParams = 4,
    }

    public enum ReferencedObjectTypeEnum
    {
        rot_ExternalDocument = -1,
        rot_SalesInvoice = 13,
        rot_SalesCreditNote = 14,
        rot_DeliveryNotes = 15,
        rot_Return = 16,
        rot_SalesOrder = 17,
        rot_PurchaseInvoice = 18,
        rot_PurchaseCreditNote = 19,
        rot_GoodsReceiptPO = 20,
        rot_GoodsReturn = 21,
        rot_PurchaseOrder = 22,
        rot_SalesQuotation = 23,
        rot_IncomingPayments = 24,
        rot_JournalEntry = 30,
        rot_LandedCosts = 69,
        rot_CorrectionPurchaseInvoice = 163,
        rot_CorrectionSalesInvoice = 165,
        rot_ProductionOrder = 202,
        rot_DownPaymentIncoming = 203,
        rot_DownPaymentOutgoing = 204,
        rot_SalesTaxInvoice = 280,
        rot_PurchaseTaxInvoice = 281,
        rot_InternalReconciliation = 321,
        rot_OriginalInvoice = 13001,
        rot_ReturnRequest = 234000031,
        rot_GoodsReturnRequest = 234000032,
        rot_PurchaseQuotation = 540000006,
        rot_PurchaseRequest = 1470000113,
    }

    public enum RelatedDocumentTypeEnum : int
    {
        rdt_Payment = 24,
        rdt_Reconciliation = 321,
    }

    public enum RepeatOptionEnum : int
    {
        roByDate = 0,
        roByWeekDay = 1,
    }

    public enum Report349CodeListEnum : int
    {
        r349cEmpty = 0,
        r349cE = 1,
        r349cA = 2,
        r349cT = 3,
        r349cS = 4,
        r349cI = 5,
        r349cM = 6,
        r349cH = 7,
    }

    public enum ReportFilterServiceDataInterfaces : int
    {
        rfsdiTaxReportFilter = 0,
        rfsdiTaxReportFilterParams = 1,
        rfsdiTaxReportFiltersParams = 2,
    }

    public enum ReportLayoutCategoryEnum : int
    {
        rlcPLD = 0,
        rlcCrystal = 1,
        rlcLegalList = 2,
        rlcUserDefinedType = 3,
    }

    public enum ReportLayoutsServiceDataInterfaces
    {
        rlsdiDefaultReportParams,
        rlsdiReportParams,
        rlsdiReportLayoutParams,
        rlsdiReportLayout,
        rlsdiReportLayoutPrintParams,
    }

    public enum ReportTypesServiceDataInterfaces
    {
        rtsReportType,
        rtsReportTypesParams,
        rtsReportTypeParams,
    }

    public enum ResidenceNumberTypeEnum
    {
        rntSpanishFiscalID,
        rntVATRegistrationNumber,
        rntPassport,
        rntFiscalIDIssuedbytheResidenceCountry,
        rntCertificateofFiscalResidence,
        rntOtherDocument,
    }

    public enum ResourceAllocationEnum
    {
        raOnStartDate,
        raOnEndDate,
        raStartDateForwards,
        raEndDateBackwards,
    }

    public enum ResourceCapacitiesServiceDataInterfaces
    {
        rcsdiResourceCapacity,
        rcsdiResourceCapacityParamsCollection,
        rcsdiResourceCapacityParams,
        rcsdiResourceCapacityWithFilterParams,
    }

    public enum ResourceCapacityActionEnum
    {
        rcaUnknown,
        rcaProductionOrderCreate,
        rcaProductionOrderClose,
        rcaProductionOrderReschedule,
        rcaProductionOrderAddLine,
        rcaProductionOrderDeleteLine,
        rcaProductionOrderUpdateLine,
        rcaIssueForProductionCreate,
        rcaReceiptFromProductionCreate,
    }

    public enum ResourceCapacityBaseTypeEnum
    {
        rcbtNone = 0,
        rcbtProductionOrder = 202,
    }

    public enum ResourceCapacityMemoSourceEnum
    {
        rcmsUnknown,
        rcmsResourceCapacityForm,
        rcmsSetDailyInternalCapacitiesForm,
    }

    public enum ResourceCapacityOwningTypeEnum
    {
        rcotNone = 0,
        rcotReceiptFromProduction = 59,
        rcotIssueForProduction = 60,
        rcotProductionOrder = 202,
    }

    public enum ResourceCapacityRevertedTypeEnum
    {
        rcrtNone = 0,
        rcrtIssueForProduction = 60,
    }

    public enum ResourceCapacitySourceTypeEnum
    {
        rcstNone = 0,
        rcstReceiptFromProduction = 59,
        rcstIssueForProduction = 60,
        rcstProductionOrder = 202,
    }

    public enum ResourceCapacityTypeEnum
    {
        rctInternal,
        rctOrdered,
        rctCommitted,
        rctConsumed,
    }

    public enum ResourceDailyCapacityWeekdayEnum
    {
        rdcwFirst,
        rdcwSecond,
        rdcwThird,
        rdcwFourth,
        rdcwFifth,
        rdcwSixth,
        rdcwSeventh,
    }

    public enum ResourceGroupsServiceDataInterfaces
    {
        rgsdiResourceGroup,
        rgsdiResourceGroupParamsCollection,
        rgsdiResourceGroupParams,
    }

    public enum ResourceIssueMethodEnum
    {
        rimBackflush,
        rimManual,
    }

    public enum ResourcePropertiesServiceDataInterfaces
    {
        rpsdiResourceProperty,
        rpsdiResourcePropertyParamsCollection,
        rpsdiResourcePropertyParams,
    }

    public enum ResourcesServiceDataInterfaces
    {
        rsdiResource,
        rsdiResourceParamsCollection,
        rsdiResourceParams,
    }

    public enum ResourceTypeEnum
    {
        rtMachine,
        rtLabor,
        rtOther,
    }

    public enum RetirementMethodEnum
    {
        rmGross,
        rmNet,
    }

    public enum RetirementPeriodControlEnum
    {
        rpcProRataTemporis,
        rpcHalfYearConvention,
        rpcOnlyAfterEndOfUsefulLife,
    }

    public enum RetirementProRataTypeEnum
    {
        rprtExactlyDailyBase,
        rprtLastDayOfPriorPeriod,
        rprtLastDayOfCurrentPeriod,
    }

    public enum RetornoCodesServiceDataInterfaces
    {
        rcsRetornoCode = 0,
        rcsRetornoCodeParamsCollection = 1,
        rcsRetornoCodeParams = 2,
    }

    public enum ReturnTypeEnum
    {
        rt26Q = 0,
        rt27Q = 1,
    }

    public enum RiskLevelTypeEnum
    {
        rlt_Low = 0,
        rlt_Medium = 1,
        rlt_High = 2,
    }

    public enum RoundingContextEnum
    {
        rcSum = 7,
        rcPrice = 8,
        rcRate = 9,
        rcQuantity = 10,
        rcMeasure = 11,
        rcPercent = 12,
        rcTax = 13,
        rcTaxPerGroup = 14,
        rcBudgetSum = 16,
        rcPriceListSum = 17,
        rcRealAmountInPayment = 18,
        rcStockSumRoundUp = 19,
        rcDocHeaderTotal = 20,
        rcVatReportAmount = 21,
        rcLineGrossTotal = 22,
        rcExpenseTotal = 23,
        rcWTax = 24,
        rcBASCode = 25,
        rcTaxForPrice = 26,
    }

    public enum RoundingSysEnum
    {
        rsNoRounding = 0,
        rsRoundToTenHundredth = 1,
        rsRoundToOne = 2,
        rsRoundToTen = 3,
        rsRoundToFiveHundredth = 4,
    }

    public enum RoundingTypeEnum
    {
        rt_TruncatedAU = 0,
        rt_CommercialValues = 1,
        rt_NoRounding = 2,
    }

    public enum RouteStagesServiceDataInterfaces
    {
        rstdiRouteStage = 0,
        rstdiRouteStageParamsCollection = 1,
        rstdiRouteStageParams = 2,
    }

    public enum RoutingDateCalculationServiceDataInterfaces
    {
        rdcsdiCalculationInput = 0,
        rdcsdiCalculationOutput = 1,
    }
}
