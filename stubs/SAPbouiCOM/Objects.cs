// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): the UI objects as the add-ons call them.
// Written from the members the add-ons call; properties keep their value in the object, as the client
// does for a form on screen. Members with behaviour (Application, forms, items, menus, events) are in the other files.
using System;

namespace SAPbouiCOM
{
    public partial class ActiveX : StandIn
    {
        public string ClassID { get; set; }
        public dynamic Object { get; set; }
    }

    public partial class BusinessObject : StandIn
    {
        public int GetNextSerialNumber(string series, string ObjectType = "") { throw NotOffered("GetNextSerialNumber"); }
        public string Key { get; set; }
        public string Type { get; set; }
    }

    public partial class Button : StandIn
    {
        public Item Item { get; internal set; }
        public string Caption { get; set; }
        public string ChooseFromListUID { get; set; }
        public string Image { get; set; }
        public BoButtonTypes Type { get; set; }
    }

    public partial class ButtonCombo : StandIn
    {
        public string Caption { get; set; }
        public DataBind DataBind { get; set; }
        public BoExpandType ExpandType { get; set; }
        public ValidValue Selected { get; set; }
        public ValidValues ValidValues { get; set; }
    }

    public partial class Cell : StandIn
    {
        public void Click(BoCellClickType ClickType = BoCellClickType.ct_Regular, int ModifiersMask = 0) { throw NotOffered("Click"); }
        public dynamic Specific { get; set; }
    }

    public partial class CellPosition : StandIn
    {
        public int ColumnIndex { get; set; }
        public int rowIndex { get; set; }
    }

    public partial class Cells : StandIn
    {
        public int Count { get; set; }
        public Cell Item(object index) { throw NotOffered("Item"); }
    }

    public partial class CheckBox : StandIn
    {
        public string Caption { get; set; }
        public bool Checked { get; set; }
        public DataBind DataBind { get; set; }
        public string ValOff { get; set; }
        public string ValOn { get; set; }
    }

    public partial class CheckBoxColumn : GridColumn
    {
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public void Check(int rowIndex, bool newVal) { throw NotOffered("Check"); }
        public void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = 0) { throw NotOffered("Click"); }
        public ColumnSetting ColumnSetting { get; set; }
        public string Description { get; set; }
        public bool Editable { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public bool IsChecked(int rowIndex) { throw NotOffered("IsChecked"); }
        public bool RightJustified { get; set; }
        public int TextStyle { get; set; }
        public ColumnTitle TitleObject { get; set; }
        public BoGridColumnType Type { get; set; }
        public string UniqueID { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    public partial class ChooseFromList : StandIn
    {
        private Conditions _conditions;
        /// <summary>
        /// This stub returns only what SetConditions last stored and throws before that, whereas
        /// the client returns the list's conditions object even when none have been set.
        /// </summary>
        public Conditions GetConditions() { return _conditions ?? throw NotOffered("GetConditions"); }
        public bool IsSystem { get; set; }
        public string ObjectType { get; set; }
        public void SetConditions(Conditions Conditions) { _conditions = Conditions; }
        public string UniqueID { get; set; }
    }

    public partial class ChooseFromListCollection : StandIn
    {
        public ChooseFromList Add(ChooseFromListCreationParams creationPack) { throw NotOffered("Add"); }
        public int Count { get; set; }
        public ChooseFromList Item(object index) { throw NotOffered("Item"); }
    }

    public partial class Column : StandIn
    {
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public Cells Cells { get; set; }
        public string ChooseFromListAlias { get; set; }
        public string ChooseFromListUID { get; set; }
        public ColumnSetting ColumnSetting { get; set; }
        public DataBind DataBind { get; set; }
        public string Description { get; set; }
        public bool DisplayDesc { get; set; }
        public bool Editable { get; set; }
        public BoExpandType ExpandType { get; set; }
        public dynamic ExtendedObject { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public bool RightJustified { get; set; }
        public bool Selected { get; set; }
        public int TextStyle { get; set; }
        public ColumnTitle TitleObject { get; set; }
        public BoFormItemTypes Type { get; set; }
        public string UniqueID { get; set; }
        public string ValOff { get; set; }
        public string ValOn { get; set; }
        public ValidValues ValidValues { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    public partial class ColumnSetting : StandIn
    {
        public BoColumnDisplayType DisplayType { get; set; }
        public BoColumnSumType SumType { get; set; }
        public string SumValue { get; set; }
    }

    public partial class ColumnTitle : StandIn
    {
        public string Caption { get; set; }
        public void Click(BoCellClickType ClickType = BoCellClickType.ct_Regular, int ModifiersMask = 0) { throw NotOffered("Click"); }
        public void Sort(BoGridSortType sortType) { throw NotOffered("Sort"); }
        public bool Sortable { get; set; }
    }

    public partial class Columns : StandIn
    {
        public Column Add(string UID, BoFormItemTypes Type) { throw NotOffered("Add"); }
        public int Count { get; set; }
        public Column Item(object Index) { throw NotOffered("Item"); }
        public void Remove(object Index) { throw NotOffered("Remove"); }
    }

    public partial class ComboBox : StandIn
    {
        public Item Item { get; internal set; }
        public bool Active { get; set; }
        public DataBind DataBind { get; set; }
        public BoExpandType ExpandType { get; set; }
        public ValidValue Selected { get; set; }
        public int TabOrder { get; set; }
        public ValidValues ValidValues { get; set; }
        private string value;
        public string Value { get => DataBind?.Read(value) ?? value; set { if (DataBind?.Write(value) != true) this.value = value; } }
    }

    public partial class ComboBoxColumn : GridColumn
    {
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = 0) { throw NotOffered("Click"); }
        public ColumnSetting ColumnSetting { get; set; }
        public string Description { get; set; }
        public BoComboDisplayType DisplayType { get; set; }
        public bool Editable { get; set; }
        public BoExpandType ExpandType { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public ValidValue GetSelectedValue(int rowIndex) { throw NotOffered("GetSelectedValue"); }
        public bool RightJustified { get; set; }
        public void SetSelectedValue(int rowIndex, ValidValue ValidValue) { throw NotOffered("SetSelectedValue"); }
        public int TextStyle { get; set; }
        public ColumnTitle TitleObject { get; set; }
        public BoGridColumnType Type { get; set; }
        public string UniqueID { get; set; }
        public ValidValues ValidValues { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    public partial class CommonSetting : StandIn
    {
        public bool EnableArrowKey { get; set; }
        public int FixedColumnsCount { get; set; }
        public int GetCellBackColor(int RowNum, int colNum) { throw NotOffered("GetCellBackColor"); }
        public bool GetCellEditable(int RowNum, int colNum) { throw NotOffered("GetCellEditable"); }
        public int GetCellFontColor(int RowNum, int colNum) { throw NotOffered("GetCellFontColor"); }
        public int GetCellFontSize(int RowNum, int colNum) { throw NotOffered("GetCellFontSize"); }
        public BoFontStyle GetCellFontStyle(int RowNum, int colNum) { throw NotOffered("GetCellFontStyle"); }
        public void MergeCell(int RowNum, int startCol, bool bMerge = true) { throw NotOffered("MergeCell"); }
        public void SeparateLine(int RowNum, int color, BoSeparateLineType separateLineType, bool bDraw = true) { throw NotOffered("SeparateLine"); }
        public void SetCellBackColor(int RowNum, int colNum, int rgbColor) { throw NotOffered("SetCellBackColor"); }
        public void SetCellEditable(int RowNum, int colNum, bool bEditableFlag) { throw NotOffered("SetCellEditable"); }
        public void SetCellFontColor(int RowNum, int colNum, int rgbColor) { throw NotOffered("SetCellFontColor"); }
        public void SetCellFontSize(int RowNum, int colNum, int FontSize) { throw NotOffered("SetCellFontSize"); }
        public void SetCellFontStyle(int RowNum, int colNum, BoFontStyle fontStyle) { throw NotOffered("SetCellFontStyle"); }
        public void SetRowBackColor(int RowNum, int rgbColor) { throw NotOffered("SetRowBackColor"); }
        public void SetRowEditable(int RowNum, bool bEditableFlag) { throw NotOffered("SetRowEditable"); }
        public void SetRowFontColor(int RowNum, int rgbColor) { throw NotOffered("SetRowFontColor"); }
        public void SetRowFontSize(int RowNum, int FontSize) { throw NotOffered("SetRowFontSize"); }
        public void SetRowFontStyle(int RowNum, BoFontStyle fontStyle) { throw NotOffered("SetRowFontStyle"); }
    }

    public partial class Condition : StandIn
    {
        public string Alias { get; set; }
        public int BracketCloseNum { get; set; }
        public int BracketOpenNum { get; set; }
        public bool CompareFields { get; set; }
        public string ComparedAlias { get; set; }
        public string CondEndVal { get; set; }
        public string CondVal { get; set; }
        public BoConditionOperation Operation { get; set; }
        public BoConditionRelationship Relationship { get; set; }
        public bool UseResult { get; set; }
    }

    public partial class Conditions : StandIn
    {
        public Condition Add() { throw NotOffered("Add"); }
        public int Count { get; set; }
        public string GetAsXML() { throw NotOffered("GetAsXML"); }
        public Condition Item(object index) { throw NotOffered("Item"); }
        public void LoadFromXML(string XmlStr) { throw NotOffered("LoadFromXML"); }
    }

    public partial class DataBind : StandIn
    {
        public string Alias { get; set; }
        public void Bind(string UID, string columnUid) { throw NotOffered("Bind"); }
        public bool DataBound { get; set; }
        internal Item Item;
        private DBDataSource source;

        /// <summary>Binds the item to the field of its form's data source of that table: the item shows and sets the field.</summary>
        public void SetBound(bool Bound = false, string TableName = "", string Alias = "")
        {
            DataBound = Bound;
            this.TableName = TableName;
            this.Alias = Alias;
            source = Bound ? Item.Form.DataSources.DBDataSources.Item(TableName) : null;
            if (source == null) return;
            source.Bound.Add(Alias);
            if (source.Size == 0) source.InsertRecord(0);
        }

        internal string Read(string own) => source != null ? source.GetValue(Alias, source.Offset) : own;

        internal bool Write(string value)
        {
            source?.SetValue(Alias, source.Offset, value);
            return source != null;
        }
        public string TableName { get; set; }
        public void UnBind() { throw NotOffered("UnBind"); }
    }

    public partial class DataCell : StandIn
    {
        public dynamic Value { get; set; }
    }

    public partial class DataCells : StandIn
    {
        internal readonly System.Collections.Generic.List<DataCell> List = new System.Collections.Generic.List<DataCell>();
        public int Count => List.Count;
        public DataCell Item(object index) { return List[Convert.ToInt32(index)]; }
    }

    public partial class DataColumn : StandIn
    {
        public DataCells Cells { get; set; }
        public int MaxLength { get; set; }
        public string Name { get; set; }
        public BoFieldsType Type { get; set; }
    }

    public partial class DataColumns : StandIn
    {
        internal readonly System.Collections.Generic.List<DataColumn> List = new System.Collections.Generic.List<DataColumn>();
        public DataColumn Add(string UID, BoFieldsType ColFieldType, int DataSize = 254) { throw NotOffered("Add"); }
        public int Count => List.Count;
        public DataColumn Item(object index)
        {
            // An integer index past the end throws the list's ArgumentOutOfRangeException here,
            // and only an unknown name gives the COMException, whereas the client raises a
            // COMException for both.
            var column = index is string name ? List.Find(c => c.Name == name) : List[Convert.ToInt32(index)];
            if (column == null) throw new System.Runtime.InteropServices.COMException("Column - Invalid column", -7020);
            return column;
        }
        public void Remove(object Index) { throw NotOffered("Remove"); }
    }

    public partial class DataRows : StandIn
    {
        public void Add(int count = 1) { throw NotOffered("Add"); }
        public void Clear() { throw NotOffered("Clear"); }
        public int Count { get; set; }
        public int Offset { get; set; }
        public void Remove(object Index) { throw NotOffered("Remove"); }
    }

    public partial class DataTable : StandIn
    {
        public void Clear() { throw NotOffered("Clear"); }
        public DataColumns Columns { get; set; }
        public void CopyFrom(DataTable iSource) { throw NotOffered("CopyFrom"); }
        internal Application Application;

        /// <summary>Runs the query on the company (the DI stand-in's recordset): the table takes its columns and rows.</summary>
        public void ExecuteQuery(string Query)
        {
            object company = Application.Company.GetDICompany(), recordsetObject = ((SAPbobsCOM.Company)company).GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
            var recordset = (SAPbobsCOM.Recordset)recordsetObject;
            recordset.DoQuery(Query);
            Columns = new DataColumns();
            for (int i = 0; i < recordset.Fields.Count; i++)
            {
                var field = recordset.Fields.Item(i);
                var type = field.Type == SAPbobsCOM.BoFieldTypes.db_Numeric ? BoFieldsType.ft_Integer : field.Type == SAPbobsCOM.BoFieldTypes.db_Float ? BoFieldsType.ft_Float
                    : field.Type == SAPbobsCOM.BoFieldTypes.db_Date ? BoFieldsType.ft_Date : field.Type == SAPbobsCOM.BoFieldTypes.db_Memo ? BoFieldsType.ft_Text : BoFieldsType.ft_AlphaNumeric;
                Columns.List.Add(new DataColumn { Name = field.Name, Type = type, MaxLength = field.Size, Cells = new DataCells() });
            }
            for (; !recordset.EoF; recordset.MoveNext())
                for (int i = 0; i < Columns.Count; i++) { object value = recordset.Fields.Item(i).Value; Columns.List[i].Cells.List.Add(new DataCell { Value = value }); }
            Rows = new DataRows { Count = recordset.RecordCount };
            IsEmpty = recordset.RecordCount == 0;
        }
        public string GetAsXML() { throw NotOffered("GetAsXML"); }
        public string GetSchema() { throw NotOffered("GetSchema"); }
        public dynamic GetValue(object Column, int rowIndex) { throw NotOffered("GetValue"); }
        public bool IsEmpty { get; set; }
        public void LoadFromXML(string xml) { throw NotOffered("LoadFromXML"); }
        public void LoadSerializedXML(BoDataTableXmlSelect dataTableXmlSelect, string xml) { throw NotOffered("LoadSerializedXML"); }
        public DataRows Rows { get; set; }
        public string SerializeAsXML(BoDataTableXmlSelect dataTableXmlSelect) { throw NotOffered("SerializeAsXML"); }
        public void SetValue(object Column, int rowIndex, object Value) { throw NotOffered("SetValue"); }
        public string UniqueID { get; set; }
    }

    public partial class DataTables : StandIn
    {
        internal Application Application;
        private readonly System.Collections.Generic.List<DataTable> list = new System.Collections.Generic.List<DataTable>();
        public DataTable Add(string UniqueID)
        {
            if (list.Exists(t => t.UniqueID == UniqueID))
                throw new System.Runtime.InteropServices.COMException("DataTable - Already exists", -7020);
            var table = new DataTable { UniqueID = UniqueID, Application = Application, Columns = new DataColumns(), Rows = new DataRows(), IsEmpty = true };
            list.Add(table);
            return table;
        }
        public int Count => list.Count;
        public DataTable Item(object index)
        {
            var table = index is string uid ? list.Find(t => t.UniqueID == uid) : Convert.ToInt32(index) < list.Count ? list[Convert.ToInt32(index)] : null;
            if (table == null) throw new System.Runtime.InteropServices.COMException("DataTable - Not found", -7020);
            return table;
        }
    }

    public partial class EditText : StandIn
    {
        public Item Item { get; internal set; }
        public bool Active { get; set; }
        public int BackColor { get; set; }
        public string ChooseFromListAlias { get; set; }
        public string ChooseFromListUID { get; set; }
        public void ClickPicker() { throw NotOffered("ClickPicker"); }
        public DataBind DataBind { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public bool IsPassword { get; set; }
        public BoPickerType PickerType { get; set; }
        public BoScrollBars ScrollBars { get; set; }
        public string String { get; set; }
        public bool SuppressZeros { get; set; }
        public int TabOrder { get; set; }
        public int TextStyle { get; set; }
        private string value;
        public string Value { get => DataBind?.Read(value) ?? value; set { if (DataBind?.Write(value) != true) this.value = value; } }
    }

    public partial class EditTextColumn : GridColumn
    {
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public string ChooseFromListAlias { get; set; }
        public string ChooseFromListUID { get; set; }
        public void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = 0) { throw NotOffered("Click"); }
        public void ClickPicker(int rowIndex) { throw NotOffered("ClickPicker"); }
        public ColumnSetting ColumnSetting { get; set; }
        public string Description { get; set; }
        public bool Editable { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public string GetText(int rowIndex) { throw NotOffered("GetText"); }
        public string LinkedObjectType { get; set; }
        public BoPickerType PickerType { get; set; }
        public void PressLink(int rowIndex) { throw NotOffered("PressLink"); }
        public bool RightJustified { get; set; }
        public void SetText(int rowIndex, string newVal) { throw NotOffered("SetText"); }
        public int TextStyle { get; set; }
        public ColumnTitle TitleObject { get; set; }
        public BoGridColumnType Type { get; set; }
        public string UniqueID { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    public partial class Field : StandIn
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public BoFieldsType Type { get; set; }
    }

    public partial class Fields : StandIn
    {
        public int Count { get; set; }
        public Field Item(object index) { throw NotOffered("Item"); }
    }

    public partial class Folder : StandIn
    {
        public bool AutoPaneSelection { get; set; }
        public string Caption { get; set; }
        public DataBind DataBind { get; set; }
        public void GroupWith(string TargetUID) { throw NotOffered("GroupWith"); }
        public int Pane { get; set; }
        public void Select() { throw NotOffered("Select"); }
        public bool Selected { get; set; }
        public string ValOff { get; set; }
        public string ValOn { get; set; }
    }

    public partial class FormSettings : StandIn
    {
        public bool EnableRowFormat { get; set; }
        public bool Enabled { get; set; }
        public string MatrixUID { get; set; }
    }

    public partial class Grid : StandIn
    {
        /// <summary>
        /// The empty body leaves the column widths unchanged, whereas the client resizes each
        /// column to fit its content.
        /// </summary>
        public void AutoResizeColumns() { }
        public int CollapseLevel { get; set; }
        public GridColumns Columns { get; set; } = new GridColumns();
        public CommonSetting CommonSetting { get; set; }
        private DataTable dataTable;

        /// <summary>Binding a data table rebuilds the grid's columns, one editable text column per table column.</summary>
        public DataTable DataTable
        {
            get => dataTable;
            set
            {
                dataTable = value;
                Columns = new GridColumns();
                for (int i = 0; i < value.Columns.Count; i++)
                {
                    string name = value.Columns.Item(i).Name;
                    Columns.List.Add(new GridColumn { UniqueID = name, Editable = true, Visible = true, Type = BoGridColumnType.gct_EditText, TitleObject = new ColumnTitle { Caption = name } });
                }
                Rows = new GridRows { Count = value.Rows.Count };
            }
        }
        public CellPosition GetCellFocus() { throw NotOffered("GetCellFocus"); }
        public int GetDataTableRowIndex(int rowIndex) { throw NotOffered("GetDataTableRowIndex"); }
        public RowHeaders RowHeaders { get; set; } = new RowHeaders { TitleObject = new ColumnTitle() };
        public GridRows Rows { get; set; }
        public BoMatrixSelect SelectionMode { get; set; }
        public void SetCellFocus(int RowNum, int colNum) { throw NotOffered("SetCellFocus"); }
    }

    public partial class GridColumn : StandIn
    {
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public void Click(int rowIndex = -1, bool doubleClick=false, int ModifiersMask=0) { throw NotOffered("Click"); }
        public string Description { get; set; }
        public bool Editable { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public bool RightJustified { get; set; }
        public int TextStyle { get; set; }
        public ColumnTitle TitleObject { get; set; }
        public BoGridColumnType Type { get; set; }
        public string UniqueID { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    public partial class GridColumns : StandIn
    {
        internal readonly System.Collections.Generic.List<GridColumn> List = new System.Collections.Generic.List<GridColumn>();
        public int Count => List.Count;
        public GridColumn Item(object index)
        {
            var column = index is string uid ? List.Find(c => c.UniqueID == uid) : List[Convert.ToInt32(index)];
            if (column == null) throw new System.Runtime.InteropServices.COMException("Column - Invalid column", -7020);
            return column;
        }
    }

    public partial class GridRows : StandIn
    {
        public void Collapse(int rowIndex) { throw NotOffered("Collapse"); }
        public void CollapseAll() { throw NotOffered("CollapseAll"); }
        public int Count { get; set; }
        public void Expand(int rowIndex) { throw NotOffered("Expand"); }
        public void ExpandAll() { throw NotOffered("ExpandAll"); }
        public int GetParent(int rowIndex) { throw NotOffered("GetParent"); }
        public bool IsExpanded(int rowIndex) { throw NotOffered("IsExpanded"); }
        public bool IsLeaf(int rowIndex) { throw NotOffered("IsLeaf"); }
        public bool IsSelected(int rowIndex) { throw NotOffered("IsSelected"); }
        public SelectedRows SelectedRows { get; set; }
    }

    public partial class LinkedButton : StandIn
    {
        public string LinkedFormXmlPath { get; set; }
        public BoLinkedObject LinkedObject { get; set; }
        public string LinkedObjectType { get; set; }
    }

    public partial class Matrix : StandIn
    {
        public void AutoResizeColumns() { throw NotOffered("AutoResizeColumns"); }
        public void Clear() { throw NotOffered("Clear"); }
        public void ClearRowData(int RowNum) { throw NotOffered("ClearRowData"); }
        public void ClearSelections() { throw NotOffered("ClearSelections"); }
        public Columns Columns { get; set; }
        public CommonSetting CommonSetting { get; set; }
        public void DeleteRow(int RowNum) { throw NotOffered("DeleteRow"); }
        public void FlushToDataSource() { throw NotOffered("FlushToDataSource"); }
        public CellPosition GetCellFocus() { throw NotOffered("GetCellFocus"); }
        public dynamic GetCellSpecific(string vClumnIndex, int lRowIndex) { throw NotOffered("GetCellSpecific"); }
        public void GetLineData(int RowNum) { throw NotOffered("GetLineData"); }
        public string GetSchema() { throw NotOffered("GetSchema"); }
        public bool IsRowSelected(int RowNum) { throw NotOffered("IsRowSelected"); }
        public BoMatrixLayoutType Layout { get; set; }
        public void LoadFromDataSource() { throw NotOffered("LoadFromDataSource"); }
        public int RowCount { get; set; }
        public void SelectRow(int RowNum, bool Select, bool MultiSelect) { throw NotOffered("SelectRow"); }
        public BoMatrixSelect SelectionMode { get; set; }
        public string SerializeAsXML(BoMatrixXmlSelect matrixXmlSelect) { throw NotOffered("SerializeAsXML"); }
        public void SetCellFocus(int rowIndex, int ColumnIndex) { throw NotOffered("SetCellFocus"); }
        public void SetCellWithoutValidation(int RowNum, string strColUID, string Value) { throw NotOffered("SetCellWithoutValidation"); }
        public void SetLineData(int RowNum) { throw NotOffered("SetLineData"); }
        public int TabOrder { get; set; }
        public int VisualRowCount { get; set; }
    }

    public partial class OptionBtn : StandIn
    {
        public string Caption { get; set; }
        public DataBind DataBind { get; set; }
        public void GroupWith(string TargetUID) { throw NotOffered("GroupWith"); }
        public bool Selected { get; set; }
        public string ValOff { get; set; }
        public string ValOn { get; set; }
    }

    public partial class PictureBox : StandIn
    {
        public DataBind DataBind { get; set; }
        public string Picture { get; set; }
    }

    public partial class PictureColumn : GridColumn
    {
        public bool AffectsFormMode { get; set; }
        public int BackColor { get; set; }
        public ColumnSetting ColumnSetting { get; set; }
        public string Description { get; set; }
        public bool Editable { get; set; }
        public int FontSize { get; set; }
        public int ForeColor { get; set; }
        public string GetPath(int rowIndex) { throw NotOffered("GetPath"); }
        public bool RightJustified { get; set; }
        public void SetPath(int rowIndex, string newVal) { throw NotOffered("SetPath"); }
        public int TextStyle { get; set; }
        public ColumnTitle TitleObject { get; set; }
        public BoGridColumnType Type { get; set; }
        public string UniqueID { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }

    public partial class RowHeaders : StandIn
    {
        public string GetText(int rowIndex) { throw NotOffered("GetText"); }
        public void SetText(int rowIndex, string newVal) { throw NotOffered("SetText"); }
        public ColumnTitle TitleObject { get; set; }
        public int Width { get; set; }
    }

    public partial class SelectedRows : StandIn
    {
        public void Add(int rowIndex) { throw NotOffered("Add"); }
        public void AddRange(int rowIndex, int RowCount) { throw NotOffered("AddRange"); }
        public void Clear() { throw NotOffered("Clear"); }
        public int Count { get; set; }
        public void Remove(object rowIndex) { throw NotOffered("Remove"); }
    }

    public partial class StaticText : StandIn
    {
        public Item Item { get; internal set; }
        public string Caption { get; set; }
    }

}
