/*
 * Lists the kinds of UI, data source and application objects that can be wrapped, from forms,
 * grids and matrices down to single cells, columns and valid values.
 */
namespace CylaLia.Core.UI.Disposable.Base
{
    public enum DisposableType
    {
        /// <summary>
        /// Unknown comes first, so it has the value 0, which is also the value of a DisposableType
        /// field that was never assigned.
        /// </summary>
        Unknown,
        ActiveX,
        Button,
        ButtonCombo,
        CellPosition,
        CheckBox,
        ColumnSettings,
        ColumnTitle,
        ComboBox,
        CommonSettings,
        DataBind,
        EditText,
        Folder,
        Grid,
        GridColumn,
        GridColumns,
        GridRowHeaders,
        GridRows,
        GridSelectedRows,
        LinkedButton,
        Matrix,
        MatrixCell,
        MatrixCells,
        MatrixColumn,
        MatrixColumns,
        OptionButton,
        PictureBox,
        StaticText,
        ValidValue,
        ValidValues,
        DataSources,
        DataTable,
        DataTableCell,
        DataTableCells,
        DataTableColumn,
        DataTableColumns,
        DataTableRows,
        DataTables,
        DbDataSource,
        DbDataSourceField,
        DbDataSourceFields,
        DbDataSources,
        UserDataSource,
        UserDataSources,
        BusinessObject,
        ChooseFromList,
        ChooseFromLists,
        Condition,
        Conditions,
        DataBrowser,
        Form,
        FormSettings,
        Item,
        Items,
        MenuItem,
        Menus,
        EditTextColumn,
        ComboBoxColumn,
        CheckBoxColumn,
        /// <summary>
        /// Members are numbered by their position, so inserting a member anywhere but at the end
        /// shifts the number of every later member.
        /// </summary>
        PictureColumn
    }
    ;
}
