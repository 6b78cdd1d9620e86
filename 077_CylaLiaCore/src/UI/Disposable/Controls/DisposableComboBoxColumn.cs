/*
 * Wraps one SAP Business One UI API combo box grid column so its COM sub-objects are held as
 * registered children of this wrapper. The constructor wraps the title, settings and valid-values
 * objects once and registers each under a fixed key. Every property and Click forward straight to
 * the underlying ComboBoxColumn. GetSelectedValue and SetSelectedValue add a new child wrapper
 * under a fresh random key on each call.
 */
using System;

using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.Core.UI.Disposable.Controls
{
    [Log]
    public class DisposableComboBoxColumn : DisposableBase
    {
        /// <summary>
        /// Set once in the constructor and also registered as children, so each getter below
        /// returns the same wrapper instance on every read.
        /// </summary>
        private DisposableColumnTitle _columnTitle;
        private DisposableColumnSettings _settings;
        private DisposableValidValues _validValues;
        public DisposableColumnTitle TitleObject { get {
                return _columnTitle;
            } }
        public DisposableColumnSettings ColumnSetting { get {
                return _settings;
            } }
        public DisposableValidValues ValidValues { get {
                return _validValues;
            } }

        #region Properties
        /// <summary>
        /// Each property hides the base member of the same name with new and reads or writes the
        /// COM object cast to ComboBoxColumn. The cast cannot yield null because the constructor
        /// only accepts a ComboBoxColumn.
        /// </summary>
        public new bool AffectsFormMode { get { return (OriginalComObject as ComboBoxColumn).AffectsFormMode; } set { (OriginalComObject as ComboBoxColumn).AffectsFormMode = value; } }

        public new int BackColor { get { return (OriginalComObject as ComboBoxColumn).BackColor; } set { (OriginalComObject as ComboBoxColumn).BackColor = value; } }


        public new string Description { get { return (OriginalComObject as ComboBoxColumn).Description; } set { (OriginalComObject as ComboBoxColumn).Description = value; } }

        public new BoComboDisplayType DisplayType { get { return (OriginalComObject as ComboBoxColumn).DisplayType; } set { (OriginalComObject as ComboBoxColumn).DisplayType = value; } }

        public new bool Editable { get { return (OriginalComObject as ComboBoxColumn).Editable; } set { (OriginalComObject as ComboBoxColumn).Editable = value; } }

        public new BoExpandType ExpandType { get { return (OriginalComObject as ComboBoxColumn).ExpandType; } set { (OriginalComObject as ComboBoxColumn).ExpandType = value; } }

        public new int FontSize { get { return (OriginalComObject as ComboBoxColumn).FontSize; } set { (OriginalComObject as ComboBoxColumn).FontSize = value; } }

        public new int ForeColor { get { return (OriginalComObject as ComboBoxColumn).ForeColor; } set { (OriginalComObject as ComboBoxColumn).ForeColor = value; } }

        public new bool RightJustified { get { return (OriginalComObject as ComboBoxColumn).RightJustified; } set { (OriginalComObject as ComboBoxColumn).RightJustified = value; } }

        public new int TextStyle { get { return (OriginalComObject as ComboBoxColumn).TextStyle; } set { (OriginalComObject as ComboBoxColumn).TextStyle = value; } }

        public new BoGridColumnType Type { get { return (OriginalComObject as ComboBoxColumn).Type; } set { (OriginalComObject as ComboBoxColumn).Type = value; } }

        /// <summary>
        /// Read-only because only a getter is forwarded.
        /// </summary>
        public new string UniqueID { get { return (OriginalComObject as ComboBoxColumn).UniqueID; } }

        public new bool Visible { get { return (OriginalComObject as ComboBoxColumn).Visible; } set { (OriginalComObject as ComboBoxColumn).Visible = value; } }

        public new int Width { get { return (OriginalComObject as ComboBoxColumn).Width; } set { (OriginalComObject as ComboBoxColumn).Width = value; } }

        #endregion

        /// <summary>
        /// The three sub-objects are read from the COM column first, and each wrapper is built with
        /// this column as its parent before it is registered.
        /// </summary>
        public DisposableComboBoxColumn(ComboBoxColumn originalComObject, DisposableGridColumn parentColumn) : base(originalComObject, parentColumn)
        {
            ColumnTitle colColumnTitle = (OriginalComObject as ComboBoxColumn).TitleObject;
            ColumnSetting colColumnSetting = (OriginalComObject as ComboBoxColumn).ColumnSetting;
            ValidValues colValidValues = (OriginalComObject as ComboBoxColumn).ValidValues;

            _columnTitle = new DisposableColumnTitle(colColumnTitle, this);
            _settings = new DisposableColumnSettings(colColumnSetting, this);
            _validValues = new DisposableValidValues(colValidValues, this);

            // These keys are fixed strings, so each of the three children has one stable entry per
            // column wrapper.
            AddChildObject("880459C3-6173-4DBD-9A1D-83DBDAE08D80", _columnTitle);
            AddChildObject("26731E3D-0F7E-467B-9568-FF2AE016A085", _settings);
            AddChildObject("DC3F9D65-A00C-4046-BD3F-415B01BB42B5", _validValues);
        }

        /// <summary>
        /// Passes the row index, the double-click flag and the modifier mask through unchanged.
        /// </summary>
        public new void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = 0)
        {
            (OriginalComObject as ComboBoxColumn).Click(rowIndex, doubleClick, ModifiersMask);
         
        }

        /// <summary>
        /// Returns a new wrapper on every call, even for the same row. Two calls for row 3
        /// therefore register two separate children that wrap whatever COM values the column
        /// returned.
        /// </summary>
        public DisposableValidValue GetSelectedValue(int rowIndex)
        {

            SAPbouiCOM.ValidValue nativeResult =  (OriginalComObject as ComboBoxColumn).GetSelectedValue(rowIndex);
            DisposableValidValue _object = new DisposableValidValue(nativeResult, this);
            

           
            // A new Guid per call keeps the key from clashing with the three fixed keys or with
            // earlier results.
            Guid newObjectKey = Guid.NewGuid();
              
            
            AddChildObject(newObjectKey.ToString(),_object);
            DisposableValidValue result = _object;
            
            return result;
        }


        /// <summary>
        /// The caller's wrapper is unwrapped to its raw ValidValue for the native call.
        /// </summary>
        public void SetSelectedValue(int rowIndex, DisposableValidValue ValidValue)
        {


            // A second wrapper is built around the same COM value and registered under a fresh key
            // before the native selection is set.
            DisposableValidValue _disposableObject = new DisposableValidValue(ValidValue.OriginalComObject as ValidValue, this);
            

            Guid newObjectKey = Guid.NewGuid();

            AddChildObject(newObjectKey.ToString(), _disposableObject);
            
            (OriginalComObject as ComboBoxColumn).SetSelectedValue(rowIndex,ValidValue.OriginalComObject as ValidValue);



        }
    }
}
