namespace CylaLia.Core.UI.Disposable.Base
{
    using System;

    /// <summary>
    /// Pairs an id with a kind so a wrapper can be named when its release is tracked. Kinds that
    /// carry no natural id get Empty instead.
    /// </summary>
    public class DisposableInfo
    {
        /// <summary>
        /// Placeholder id for collections, cells and settings objects, and for wrappers whose
        /// parent item could not be read.
        /// </summary>
        public const string Empty = "N/A";
        public string Id { get; set; }
        public UI.Attributes.DisposableType Type { get; set; }

        public DisposableInfo(string id, Attributes.DisposableType type)
        {
            Id = id;
            Type = type;
        }

        /// <summary>
        /// Matching uses exact runtime type, not "is", so a subclass of any wrapper listed here
        /// falls through to Unknown. Order of checks therefore does not matter, but every new
        /// wrapper type needs its own branch. A null argument throws at the first GetType call.
        /// </summary>
        public DisposableInfo(object disposableObject)
        {
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableActiveX))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableActiveX).ClassID;
                Type = Attributes.DisposableType.ActiveX;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableButton))
            {
                // Assumes ParentObject is a DisposableItem. If it is not, "as" yields null and
                // reading UniqueID throws, because this branch has no try/catch unlike the check
                // box and combo box branches.
                Id = ((disposableObject as UI.Disposable.Controls.DisposableButton).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.Button;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableButtonCombo))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableButtonCombo).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.ButtonCombo;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCellPosition))
            {
                // The column index is the only id, so two cell positions in the same column get
                // the same Id.
                Id = (disposableObject as UI.Disposable.Controls.DisposableCellPosition).ColumnIndex.ToString();
                Type = Attributes.DisposableType.CellPosition;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCheckBox))
            {
                // Reading the parent item can throw here; the failure is swallowed and the wrapper
                // is still typed, with Id set to Empty.
                try
                {
                    Id = ((disposableObject as UI.Disposable.Controls.DisposableCheckBox).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                }
                catch
                {
                    Id = Empty;
                }
                Type = Attributes.DisposableType.CheckBox;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableColumnSettings))
            {
                Id = Empty;
                Type = Attributes.DisposableType.ColumnSettings;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableColumnTitle))
            {
                // The caption is used as the id, so it is not guaranteed unique and may be empty.
                Id = (disposableObject as UI.Disposable.Controls.DisposableColumnTitle).Caption;
                Type = Attributes.DisposableType.ColumnTitle;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableComboBox))
            {
                try
                {
                    Id = ((disposableObject as UI.Disposable.Controls.DisposableComboBox).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                }
                catch
                {
                    Id = Empty;
                }
                Type = Attributes.DisposableType.ComboBox;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCommonSettings))
            {
                Id = Empty;
                Type = Attributes.DisposableType.CommonSettings;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableDataBind))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableDataBind).Alias;
                Type = Attributes.DisposableType.DataBind;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableEditText))
            {
                try
                {
                    Id = ((disposableObject as UI.Disposable.Controls.DisposableEditText).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                }
                catch
                {
                    Id = Empty;
                }
                Type = Attributes.DisposableType.EditText;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableFolder))
            {
                // Same unguarded parent lookup as the button branch; a missing or non-item parent
                // throws out of the constructor.
                Id = ((disposableObject as UI.Disposable.Controls.DisposableFolder).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.Folder;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGrid))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableGrid).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.Grid;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableGridColumn).UniqueID;
                Type = Attributes.DisposableType.GridColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridColumns))
            {
                Id = Empty;
                Type = Attributes.DisposableType.GridColumns;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridRowHeaders))
            {
                Id = Empty;
                Type = Attributes.DisposableType.GridRowHeaders;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridRows))
            {
                Id = Empty;
                Type = Attributes.DisposableType.GridRows;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridSelectedRows))
            {
                Id = Empty;
                Type = Attributes.DisposableType.GridSelectedRows;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableLinkedButton))
            {
                try
                {
                    Id = ((disposableObject as UI.Disposable.Controls.DisposableLinkedButton).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                }
                catch
                {
                    Id = Empty;
                }
                Type = Attributes.DisposableType.LinkedButton;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrix))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableMatrix).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.Matrix;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixCell))
            {
                Id = Empty;
                Type = Attributes.DisposableType.MatrixCell;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixCells))
            {
                Id = Empty;
                Type = Attributes.DisposableType.MatrixCells;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableMatrixColumn).UniqueID;
                Type = Attributes.DisposableType.MatrixColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixColumns))
            {
                Id = Empty;
                Type = Attributes.DisposableType.MatrixColumns;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableOptionButton))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableOptionButton).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.OptionButton;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposablePictureBox))
            {
                try
                {
                    Id = ((disposableObject as UI.Disposable.Controls.DisposablePictureBox).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                }
                catch
                {
                    Id = Empty;
                }
                Type = Attributes.DisposableType.PictureBox;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableStaticText))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableStaticText).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.StaticText;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableValidValue))
            {
                // The valid value's own value serves as id, so entries are told apart by value
                // only.
                Id = (disposableObject as UI.Disposable.Controls.DisposableValidValue).Value;
                Type = Attributes.DisposableType.ValidValue;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableValidValues))
            {
                Id = Empty;
                Type = Attributes.DisposableType.ValidValues;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataSources))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DataSources;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTable))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDataTable).UniqueID;
                Type = Attributes.DisposableType.DataTable;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableCell))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DataTableCell;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableCells))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DataTableCells;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableColumn))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDataTableColumn).Name;
                Type = Attributes.DisposableType.DataTableColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableColumns))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DataTableColumns;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableRows))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DataTableRows;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTables))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DataTables;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSource))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDbDataSource).TableName;
                Type = Attributes.DisposableType.DbDataSource;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSourceField))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDbDataSourceField).Name;
                Type = Attributes.DisposableType.DbDataSourceField;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSourceFields))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DbDataSourceFields;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSources))
            {
                Id = Empty;
                Type = Attributes.DisposableType.DbDataSources;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableUserDataSource))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableUserDataSource).UID;
                Type = Attributes.DisposableType.UserDataSource;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableUserDataSources))
            {
                Id = Empty;
                Type = Attributes.DisposableType.UserDataSources;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableBusinessObject))
            {
                Id = Empty;
                Type = Attributes.DisposableType.BusinessObject;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableChooseFromList))
            {
                Id = (disposableObject as UI.Disposable.Form.DisposableChooseFromList).UniqueID;
                Type = Attributes.DisposableType.ChooseFromList;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableChooseFromLists))
            {
                Id = Empty;
                Type = Attributes.DisposableType.ChooseFromLists;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableCondition))
            {
                Id = (disposableObject as UI.Disposable.Form.DisposableCondition).Alias;
                Type = Attributes.DisposableType.Condition;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableConditions))
            {
                Id = Empty;
                Type = Attributes.DisposableType.Conditions;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataBrowser))
            {
                // The browse-by field name is used as the data browser's id.
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDataBrowser).BrowseBy;
                Type = Attributes.DisposableType.DataBrowser;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableForm))
            {
                Id = (disposableObject as UI.Disposable.Form.DisposableForm).UniqueID;
                Type = Attributes.DisposableType.Form;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableFormSettings))
            {
                Id = Empty;
                Type = Attributes.DisposableType.FormSettings;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableItem))
            {
                Id = (disposableObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = Attributes.DisposableType.Item;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableItems))
            {
                Id = Empty;
                Type = Attributes.DisposableType.Items;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableMenuItem))
            {
                Id = (disposableObject as UI.Disposable.Form.DisposableMenuItem).UID;
                Type = Attributes.DisposableType.MenuItem;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableMenus))
            {
                Id = Empty;
                Type = Attributes.DisposableType.Menus;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableEditTextColumn))
            {
                // Column wrappers take their id from the title caption; a null TitleObject throws
                // here.
                Id = (disposableObject as UI.Disposable.Controls.DisposableEditTextColumn).TitleObject.Caption;
                Type = Attributes.DisposableType.EditTextColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableComboBoxColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableComboBoxColumn).TitleObject.Caption;
                Type = Attributes.DisposableType.ComboBoxColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCheckBoxColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableCheckBoxColumn).TitleObject.Caption;
                Type = Attributes.DisposableType.CheckBoxColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposablePictureColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposablePictureColumn).TitleObject.Caption;
                Type = Attributes.DisposableType.PictureColumn;
                return;
            }
            // Any type not matched above is recorded as Unknown with no id, rather than rejected.
            Id = Empty;
            Type = Attributes.DisposableType.Unknown;
        }
    }
}
