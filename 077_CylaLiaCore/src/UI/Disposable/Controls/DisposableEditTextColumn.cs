/*
 * Wraps an SAPbouiCOM EditTextColumn so grid code can reach its properties and actions through a
 * DisposableBase object. The base constructor first receives the COM column and its parent
 * DisposableGridColumn. The constructor body then reads the column's title and setting COM
 * objects, wraps each one, and passes both to AddChildObject. Every property and method recasts
 * OriginalComObject to EditTextColumn with "as" on each access and forwards straight to the COM
 * member. The class keeps no state of its own beyond the two child wrappers.
 */
using CylaLia.Core.UI.Disposable.Base;
using System;
namespace CylaLia.Core.UI.Disposable.Controls
{
    /// <summary>
    /// The parent is typed as DisposableGridColumn, so this wrapper can only be built as the child
    /// of a grid column wrapper.
    /// </summary>
    public class DisposableEditTextColumn : DisposableBase
    {
        /// <summary>
        /// Created once in the constructor and never reassigned, so TitleObject returns the same
        /// wrapper on every read.
        /// </summary>
        DisposableColumnTitle _columnTitle;
        /// <summary>
        /// Has the same lifetime as _columnTitle; ColumnSetting exposes it without a setter.
        /// </summary>
        DisposableColumnSettings _settings;
        public DisposableColumnTitle TitleObject { get => _columnTitle; }
        public DisposableColumnSettings ColumnSetting { get => _settings; }

        /// <summary>
        /// "as" yields null for any other type, so every forwarding member throws
        /// NullReferenceException if OriginalComObject is not an EditTextColumn.
        /// </summary>
        public bool AffectsFormMode { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).AffectsFormMode; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).AffectsFormMode = value; }
        public int BackColor { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).BackColor; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).BackColor = value; }
        public String ChooseFromListAlias { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).ChooseFromListAlias; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).ChooseFromListAlias = value; }
        public String ChooseFromListUID { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).ChooseFromListUID; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).ChooseFromListUID = value; }
        public String Description { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).Description; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).Description = value; }
        public bool Editable { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).Editable; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).Editable = value; }
        public int FontSize { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).FontSize; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).FontSize = value; }
        public int ForeColor { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).ForeColor; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).ForeColor = value; }
        public String LinkedObjectType { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).LinkedObjectType; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).LinkedObjectType = value; }
        /// <summary>
        /// Getter only, so the picker type can be read through this wrapper but not changed.
        /// </summary>
        public SAPbouiCOM.BoPickerType PickerType { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).PickerType; }
        public bool RightJustified { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).RightJustified; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).RightJustified = value; }
        public int TextStyle { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).TextStyle; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).TextStyle = value; }
        public SAPbouiCOM.BoGridColumnType Type { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).Type; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).Type = value; }
        /// <summary>
        /// Read-only here, like PickerType.
        /// </summary>
        public String UniqueID { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).UniqueID; }
        public bool Visible { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).Visible; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).Visible = value; }
        public int Width { get => (OriginalComObject as SAPbouiCOM.EditTextColumn).Width; set => (OriginalComObject as SAPbouiCOM.EditTextColumn).Width = value; }

        /// <summary>
        /// The base constructor runs before this body, which is why OriginalComObject can already
        /// be read below.
        /// </summary>
        public DisposableEditTextColumn(SAPbouiCOM.EditTextColumn originalComObject, DisposableGridColumn parentColumn) : base(originalComObject, parentColumn)
        {
            // Both COM children are fetched into locals so each is read from the column only once.
            var T = (OriginalComObject as SAPbouiCOM.EditTextColumn).TitleObject;
            var S = (OriginalComObject as SAPbouiCOM.EditTextColumn).ColumnSetting;

            // Passing this as the parent ties both child wrappers to this column wrapper rather
            // than to the grid column.
            _columnTitle = new DisposableColumnTitle(T, this);
            _settings = new DisposableColumnSettings(S, this);

            // The keys are constant strings, identical on every instance and different from each
            // other, so the title and setting wrappers are always passed under separate keys.
            AddChildObject("880459C3-6173-4DBD-9A1D-83DBDAE08D80", _columnTitle);
            AddChildObject("26731E3D-0F7E-467B-9568-FF2AE016A085", _settings);
        }

		/// <summary>
		/// @brief: Performs a click event at the specified row.
		/// </summary>
		public void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = default)
		{
				(OriginalComObject as SAPbouiCOM.EditTextColumn).Click(rowIndex, doubleClick, ModifiersMask);
		}

		/// <summary>
		/// @brief: Performs a picker clicking event at the specified row.
		/// </summary>
		public void ClickPicker(int rowIndex)
		{
				(OriginalComObject as SAPbouiCOM.EditTextColumn).ClickPicker(rowIndex);
		}

		/// <summary>
		/// @brief: Returns the text of a ParentEditTextColumn column at Index position
		/// @return: Object content
		/// </summary>
		public string GetText(int rowIndex)
		{
				// The text comes straight from the COM cell, with no conversion or null handling
				// in this wrapper.
				return (OriginalComObject as SAPbouiCOM.EditTextColumn).GetText(rowIndex);
		}

		/// <summary>
		/// @brief: Presses the column specific edit link -- StaticTexTColumn
		/// </summary>
		public void PressLink(int rowIndex)
		{
				(OriginalComObject as SAPbouiCOM.EditTextColumn).PressLink(rowIndex);
		}

		/// <summary>
		/// Programmatically set the value inside a grid's cell. SetText works when the 
		/// grid is Visible, Enabled and not Editable.
		/// @param rowIndex: The row in which a value is set.
		/// @param newVal: A string value which will be set.
		/// </summary>
		public void SetText(int rowIndex, string newVal)
		{
				(OriginalComObject as SAPbouiCOM.EditTextColumn).SetText(rowIndex, newVal);
		}
    }
}
