/*
 * Wraps a SAPbouiCOM matrix Column. The scalar properties are live pass-throughs: every get or set
 * casts OriginalComObject to Column and goes straight to COM, so nothing here goes stale. The six
 * sub-objects are handled differently. The constructor reads each one once, wraps it with this
 * column as parent, and registers it through AddChildObject. Their getters then return those same
 * cached wrapper instances. The base constructor runs before the body, so OriginalComObject is
 * already set when the constructor casts it.
 */
#region

using System;
using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;

#endregion

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableMatrixColumn : DisposableBase
    {
        #region Fields

        /// <summary>
        /// These fields are assigned only in the constructor. Each getter returns the same wrapper
        /// instance on every call instead of re-reading the COM property.
        /// </summary>
        private DisposableMatrixCells _cells;
        private DisposableDataBind _dataBind;
        private DisposableColumnTitle _columnTitle;
        private DisposableValidValues _validValues;
        private DisposableColumnSettings _settings;

        /// <summary>
        /// ExtendedObject is always wrapped as a DisposableLinkedButton, whatever object the COM
        /// column returns for it.
        /// </summary>
        private DisposableLinkedButton _extendedObject;

        #endregion

        #region Properties

        public DisposableMatrixCells Cells
        {
            get { return _cells; }
        }

        public DisposableDataBind DataBind
        {
            get { return _dataBind; }
        }

        public DisposableColumnTitle TitleObject
        {
            get { return _columnTitle; }
        }

        public DisposableValidValues ValidValues
        {
            get { return _validValues; }
        }

        public DisposableColumnSettings ColumnSetting
        {
            get { return _settings; }
        }

        public DisposableLinkedButton ExtendedObject
        {
            get { return _extendedObject; }
        }

        /// <summary>
        /// From here on, each property casts OriginalComObject with `as`. If the stored object is
        /// not a Column, the cast yields null and any access throws NullReferenceException.
        /// </summary>
        public string UniqueID
        {
           get { return (OriginalComObject as Column).UniqueID; }
        }

        public BoFormItemTypes Type
        {
            get { return (OriginalComObject as Column).Type; }
        }

        public bool Editable
        {
            get { return (OriginalComObject as Column).Editable; }
            set { (OriginalComObject as Column).Editable = value; }
        }

        public bool Visible
        {
            get { return (OriginalComObject as Column).Visible; }
            set { (OriginalComObject as Column).Visible = value; }
        }

        public int Width
        {
            get { return (OriginalComObject as Column).Width; }
            set { (OriginalComObject as Column).Width = value; }
        }

        public bool DisplayDesc
        {
            get { return (OriginalComObject as Column).DisplayDesc; }
            set { (OriginalComObject as Column).DisplayDesc = value; }
        }

        public string Description
        {
            get { return (OriginalComObject as Column).Description; }
            set { (OriginalComObject as Column).Description = value; }
        }

        public bool RightJustified
        {
            get { return (OriginalComObject as Column).RightJustified; }
            set { (OriginalComObject as Column).RightJustified = value; }
        }

        /// <summary>
        /// Selected has only a getter, so callers can read the column's selection state but cannot
        /// change it through this wrapper.
        /// </summary>
        public bool Selected
        {
            get { return (OriginalComObject as Column).Selected; }
        }

        /// <summary>
        /// ValOn and ValOff are passed to and from COM as raw strings, with no checking or
        /// conversion.
        /// </summary>
        public string ValOn
        {
            get { return (OriginalComObject as Column).ValOn; }
            set { (OriginalComObject as Column).ValOn = value; }
        }

        public string ValOff
        {
            get { return (OriginalComObject as Column).ValOff; }
            set { (OriginalComObject as Column).ValOff = value; }
        }

        public bool AffectsFormMode
        {
            get { return (OriginalComObject as Column).AffectsFormMode; }
            set { (OriginalComObject as Column).AffectsFormMode = value; }
        }

        /// <summary>
        /// The colour, style and size values are plain ints handed to COM unchanged; no range is
        /// enforced here.
        /// </summary>
        public int ForeColor
        {
            get { return (OriginalComObject as Column).ForeColor; }
            set { (OriginalComObject as Column).ForeColor = value; }
        }

        public int BackColor
        {
            get { return (OriginalComObject as Column).BackColor; }
            set { (OriginalComObject as Column).BackColor = value; }
        }

        public int TextStyle
        {
            get { return (OriginalComObject as Column).TextStyle; }
            set { (OriginalComObject as Column).TextStyle = value; }
        }

        public int FontSize
        {
            get { return (OriginalComObject as Column).FontSize; }
            set { (OriginalComObject as Column).FontSize = value; }
        }

        public string ChooseFromListUID
        {
            get { return (OriginalComObject as Column).ChooseFromListUID; }
            set { (OriginalComObject as Column).ChooseFromListUID = value; }
        }

        public string ChooseFromListAlias
        {
            get { return (OriginalComObject as Column).ChooseFromListAlias; }
            set { (OriginalComObject as Column).ChooseFromListAlias = value; }
        }

        public BoExpandType ExpandType
        {
            get { return (OriginalComObject as Column).ExpandType; }
            set { (OriginalComObject as Column).ExpandType = value; }
        }

        #endregion

        /// <summary>
        /// The parent is typed as DisposableMatrixColumns, so a column wrapper can only be created
        /// under a columns collection.
        /// </summary>
        public DisposableMatrixColumn(Column originalComObject, DisposableMatrixColumns parentColumns)
            : base(originalComObject, parentColumns)
        {
            // All six sub-objects are fetched from COM before any wrapper is built. Each fetch
            // repeats the cast, so the Column must be valid by this point.
            Cells cells = (OriginalComObject as Column).Cells;
            DataBind dataBind = (OriginalComObject as Column).DataBind;
            ColumnTitle columnTitle = (OriginalComObject as Column).TitleObject;
            ValidValues validValues = (OriginalComObject as Column).ValidValues;
            ColumnSetting settings = (OriginalComObject as Column).ColumnSetting;
            // Because this local is dynamic, the DisposableLinkedButton constructor call below is
            // bound at runtime. A type mismatch therefore surfaces as a runtime binder error
            // rather than a compile error.
            dynamic extendedObject = (OriginalComObject as Column).ExtendedObject;

            // Each wrapper receives this column as its parent, tying it to this instance rather
            // than to the columns collection.
            _cells = new DisposableMatrixCells(cells, this);
            _dataBind = new DisposableDataBind(dataBind, this);
            _columnTitle = new DisposableColumnTitle(columnTitle, this);
            _validValues = new DisposableValidValues(validValues, this);
            _settings = new DisposableColumnSettings(settings, this);
            _extendedObject = new DisposableLinkedButton(extendedObject, this);

            // The registration keys are fixed string literals, identical for every column
            // instance. Each child is registered under its own distinct key.
            AddChildObject("D4638299-AA85-4005-BDC8-D10B0496E515", _cells); //Cells
            AddChildObject("21350166-5336-47A3-98E4-D5ED4D797A09", _dataBind); //DataBind
            AddChildObject("880459C3-6173-4DBD-9A1D-83DBDAE08D80", _columnTitle); //TitleObject
            AddChildObject("DC3F9D65-A00C-4046-BD3F-415B01BB42B5", _validValues); //ValidValues
            AddChildObject("26731E3D-0F7E-467B-9568-FF2AE016A085", _settings); //Column Settings
            AddChildObject("A5B91B35-91C1-454E-BDB7-A36A14AE2BFF", _extendedObject); //Extended Object
        }
    }
}
