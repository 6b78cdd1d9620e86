/*
 * Describes a wrapped UI object with a string identifier and a DisposableType value. Callers
 * either supply both directly or pass the wrapper object itself. In that case the second
 * constructor compares the object's exact runtime type against a long chain of known wrapper
 * classes and reads whichever property identifies that kind of object. Collections and settings
 * objects have no such property and get the "N/A" placeholder. Any type not in the chain is tagged
 * Unknown with the same placeholder.
 */
namespace CylaLia.Core.UI.Disposable.Base
{
    using System;

    public class DisposableInfo
    {
        /// <summary>
        /// Placeholder written to Id when no identifier applies or reading it failed; Id then holds
        /// this text rather than null or an empty string.
        /// </summary>
        public const string Empty = "N/A";
        public string Id { get; set; }
        public DisposableType Type { get; set; }

        /// <summary>
        /// Stores both values as given without any checks, so id may be null or empty here.
        /// </summary>
        public DisposableInfo(string id, DisposableType type)
        {
            Id = id;
            Type = type;
        }

        /// <summary>
        /// Each test uses GetType() == typeof(...), which is exact type equality: a subclass of a
        /// listed wrapper does not match its base and ends up as Unknown. A null argument throws
        /// NullReferenceException at the first GetType() call. Every branch returns right after
        /// setting both properties, so at most one branch runs. Because the tests use equality,
        /// their order does not change the result, only how many comparisons run before a match.
        /// </summary>
        public DisposableInfo(object disposableObject)
        {
            // An ActiveX wrapper is identified by its ClassID rather than by a form item.
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableActiveX))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableActiveX).ClassID;
                Type = DisposableType.ActiveX;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableButton))
            {
                // Controls hosted in a form item take the parent item's UniqueID. The as cast
                // gives null when ParentObject is not a DisposableItem, and reading UniqueID then
                // throws; in this branch, as for Folder, Grid, Matrix, OptionButton and
                // StaticText, such an exception reaches the caller.
                Id = ((disposableObject as UI.Disposable.Controls.DisposableButton).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.Button;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableButtonCombo))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableButtonCombo).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.ButtonCombo;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCellPosition))
            {
                // Only the column index goes into Id. A cell position in column 3 yields "3", so
                // positions in different rows of the same column get equal Ids.
                Id = (disposableObject as UI.Disposable.Controls.DisposableCellPosition).ColumnIndex.ToString();
                Type = DisposableType.CellPosition;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCheckBox))
            {
                // Any exception while reading the parent item's UniqueID, such as a null parent or
                // a parent of another type, is caught and Id becomes "N/A". Type is still set to
                // CheckBox. ComboBox, EditText, LinkedButton and PictureBox follow the same
                // pattern.
                try
                {
                    Id = ((disposableObject as UI.Disposable.Controls.DisposableCheckBox).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                }
                catch
                {
                    Id = Empty;
                }
                Type = DisposableType.CheckBox;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableColumnSettings))
            {
                // Settings objects expose no identifier, so they always get the placeholder.
                Id = Empty;
                Type = DisposableType.ColumnSettings;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableColumnTitle))
            {
                // The caption text is used as Id, so two columns with the same caption produce the
                // same Id.
                Id = (disposableObject as UI.Disposable.Controls.DisposableColumnTitle).Caption;
                Type = DisposableType.ColumnTitle;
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
                Type = DisposableType.ComboBox;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCommonSettings))
            {
                Id = Empty;
                Type = DisposableType.CommonSettings;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableDataBind))
            {
                // A data binding is identified by its alias.
                Id = (disposableObject as UI.Disposable.Controls.DisposableDataBind).Alias;
                Type = DisposableType.DataBind;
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
                Type = DisposableType.EditText;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableFolder))
            {
                // Folder reads its parent's UniqueID without a try block, unlike CheckBox.
                Id = ((disposableObject as UI.Disposable.Controls.DisposableFolder).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.Folder;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGrid))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableGrid).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.Grid;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridColumn))
            {
                // A single grid column has its own UniqueID, while the column collection below
                // gets the placeholder.
                Id = (disposableObject as UI.Disposable.Controls.DisposableGridColumn).UniqueID;
                Type = DisposableType.GridColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridColumns))
            {
                // Grid collection wrappers (columns, row headers, rows and selected rows) carry no
                // identifier of their own.
                Id = Empty;
                Type = DisposableType.GridColumns;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridRowHeaders))
            {
                Id = Empty;
                Type = DisposableType.GridRowHeaders;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridRows))
            {
                Id = Empty;
                Type = DisposableType.GridRows;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableGridSelectedRows))
            {
                Id = Empty;
                Type = DisposableType.GridSelectedRows;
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
                Type = DisposableType.LinkedButton;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrix))
            {
                // A matrix is identified through its hosting item, like the other item-based
                // controls.
                Id = ((disposableObject as UI.Disposable.Controls.DisposableMatrix).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.Matrix;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixCell))
            {
                // A single matrix cell also gets the placeholder; nothing on it is read.
                Id = Empty;
                Type = DisposableType.MatrixCell;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixCells))
            {
                Id = Empty;
                Type = DisposableType.MatrixCells;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixColumn))
            {
                // Matrix columns use their own UniqueID, while the column collection gets the
                // placeholder.
                Id = (disposableObject as UI.Disposable.Controls.DisposableMatrixColumn).UniqueID;
                Type = DisposableType.MatrixColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableMatrixColumns))
            {
                Id = Empty;
                Type = DisposableType.MatrixColumns;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableOptionButton))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableOptionButton).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.OptionButton;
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
                Type = DisposableType.PictureBox;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableStaticText))
            {
                Id = ((disposableObject as UI.Disposable.Controls.DisposableStaticText).ParentObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.StaticText;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableValidValue))
            {
                // A valid value entry is identified by its Value string, not by its description.
                Id = (disposableObject as UI.Disposable.Controls.DisposableValidValue).Value;
                Type = DisposableType.ValidValue;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableValidValues))
            {
                Id = Empty;
                Type = DisposableType.ValidValues;
                return;
            }
            // From here the chain checks data source wrappers; every collection type in this group
            // gets the placeholder.
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataSources))
            {
                Id = Empty;
                Type = DisposableType.DataSources;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTable))
            {
                // A data table is identified by its UniqueID, and its columns by Name; cells, rows
                // and the collections get the placeholder.
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDataTable).UniqueID;
                Type = DisposableType.DataTable;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableCell))
            {
                Id = Empty;
                Type = DisposableType.DataTableCell;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableCells))
            {
                Id = Empty;
                Type = DisposableType.DataTableCells;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableColumn))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDataTableColumn).Name;
                Type = DisposableType.DataTableColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableColumns))
            {
                Id = Empty;
                Type = DisposableType.DataTableColumns;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTableRows))
            {
                Id = Empty;
                Type = DisposableType.DataTableRows;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataTables))
            {
                Id = Empty;
                Type = DisposableType.DataTables;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSource))
            {
                // A database data source is identified by its table name, and each of its fields
                // by the field name.
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDbDataSource).TableName;
                Type = DisposableType.DbDataSource;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSourceField))
            {
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDbDataSourceField).Name;
                Type = DisposableType.DbDataSourceField;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSourceFields))
            {
                Id = Empty;
                Type = DisposableType.DbDataSourceFields;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDbDataSources))
            {
                Id = Empty;
                Type = DisposableType.DbDataSources;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableUserDataSource))
            {
                // A user data source is identified by its UID.
                Id = (disposableObject as UI.Disposable.DataSources.DisposableUserDataSource).UID;
                Type = DisposableType.UserDataSource;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableUserDataSources))
            {
                Id = Empty;
                Type = DisposableType.UserDataSources;
                return;
            }
            // The business object wrapper exposes no identifier here.
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableBusinessObject))
            {
                Id = Empty;
                Type = DisposableType.BusinessObject;
                return;
            }
            // From here the chain checks form-level wrappers; a choose-from-list uses its
            // UniqueID.
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableChooseFromList))
            {
                Id = (disposableObject as UI.Disposable.Form.DisposableChooseFromList).UniqueID;
                Type = DisposableType.ChooseFromList;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableChooseFromLists))
            {
                Id = Empty;
                Type = DisposableType.ChooseFromLists;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableCondition))
            {
                // A condition is identified by its Alias, so several conditions on the same alias
                // share an Id.
                Id = (disposableObject as UI.Disposable.Form.DisposableCondition).Alias;
                Type = DisposableType.Condition;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableConditions))
            {
                Id = Empty;
                Type = DisposableType.Conditions;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableDataBrowser))
            {
                // The data browser lives in the DataSources namespace but is checked among the
                // form wrappers; its BrowseBy value becomes the Id.
                Id = (disposableObject as UI.Disposable.DataSources.DisposableDataBrowser).BrowseBy;
                Type = DisposableType.DataBrowser;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableForm))
            {
                // A form is identified by its UniqueID.
                Id = (disposableObject as UI.Disposable.Form.DisposableForm).UniqueID;
                Type = DisposableType.Form;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.DataSources.DisposableFormSettings))
            {
                Id = Empty;
                Type = DisposableType.FormSettings;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableItem))
            {
                // An item uses its own UniqueID. Controls hosted in that item report the same text
                // as their Id, so the pair differ only in Type.
                Id = (disposableObject as UI.Disposable.Form.DisposableItem).UniqueID;
                Type = DisposableType.Item;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableItems))
            {
                Id = Empty;
                Type = DisposableType.Items;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableMenuItem))
            {
                // A menu item is identified by its UID; the menus collection gets the placeholder.
                Id = (disposableObject as UI.Disposable.Form.DisposableMenuItem).UID;
                Type = DisposableType.MenuItem;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Form.DisposableMenus))
            {
                Id = Empty;
                Type = DisposableType.Menus;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableEditTextColumn))
            {
                // These four column wrappers take Id from their TitleObject's Caption. For
                // example, an edit text column titled "Qty" gets Id "Qty". A null TitleObject
                // throws, since there is no try block here.
                Id = (disposableObject as UI.Disposable.Controls.DisposableEditTextColumn).TitleObject.Caption;
                Type = DisposableType.EditTextColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableComboBoxColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableComboBoxColumn).TitleObject.Caption;
                Type = DisposableType.ComboBoxColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposableCheckBoxColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposableCheckBoxColumn).TitleObject.Caption;
                Type = DisposableType.CheckBoxColumn;
                return;
            }
            if (disposableObject.GetType() == typeof(UI.Disposable.Controls.DisposablePictureColumn))
            {
                Id = (disposableObject as UI.Disposable.Controls.DisposablePictureColumn).TitleObject.Caption;
                Type = DisposableType.PictureColumn;
                return;
            }
            // Fallback for any type not matched above, including subclasses of listed wrappers.
            Id = Empty;
            Type = DisposableType.Unknown;
        }
    }
}
