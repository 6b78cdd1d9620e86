/*
 * Wraps a SAP Business One UI API checkbox grid column so that it can live in the disposable
 * object tree under a parent grid column. Every property and method re-casts OriginalComObject to
 * SAPbouiCOM.CheckBoxColumn and forwards the read, write or call straight to the COM object, so
 * nothing is cached except the two child wrappers. The constructor builds those child wrappers
 * once, for the column title and the column settings, and registers them with the base class.
 */
using CylaLia.Core.UI.Disposable.Base;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    [Log]
    public class DisposableCheckBoxColumn : DisposableBase
    {
        /// <summary>
        /// Created once in the constructor and never reassigned, so TitleObject and ColumnSetting
        /// always return the same wrapper instances.
        /// </summary>
        private DisposableColumnTitle _columnTitle;
        private DisposableColumnSettings _settings;

        public DisposableColumnTitle TitleObject { get { return _columnTitle; } }
        public DisposableColumnSettings ColumnSetting { get { return _settings; } }

        /// <summary>
        /// Each accessor uses an "as" cast, so if OriginalComObject were not a CheckBoxColumn the
        /// cast would give null and the member access would throw NullReferenceException.
        /// </summary>
        public bool AffectsFormMode { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).AffectsFormMode; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).AffectsFormMode = value; }
        public int BackColor { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).BackColor; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).BackColor = value; }
        public string Description { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Description; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Description = value; }
        public bool Editable { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Editable; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Editable = value; }
        public int FontSize { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).FontSize; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).FontSize = value; }
        public int ForeColor { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).ForeColor; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).ForeColor = value; }
        public bool RightJustified { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).RightJustified; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).RightJustified = value; }
        public int TextStyle { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).TextStyle; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).TextStyle = value; }
        public SAPbouiCOM.BoGridColumnType Type { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Type; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Type = value; }
        /// <summary>
        /// Only a getter is exposed here, unlike the other forwarded properties.
        /// </summary>
        public string UniqueID { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).UniqueID; }
        public bool Visible { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Visible; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Visible = value; }
        public int Width { get => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Width; set => (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Width = value; }

        /// <summary>
        /// The base constructor runs first, so OriginalComObject is already set when the body reads
        /// TitleObject and ColumnSetting from it.
        /// </summary>
        public DisposableCheckBoxColumn(SAPbouiCOM.CheckBoxColumn originalComObject, DisposableGridColumn parentColumn)
            : base(originalComObject, parentColumn)
        {
            SAPbouiCOM.ColumnTitle originalColumnTitle = (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).TitleObject;
            SAPbouiCOM.ColumnSetting originalColumnSetting = (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).ColumnSetting;

            _columnTitle = new DisposableColumnTitle(originalColumnTitle, this);
            _settings = new DisposableColumnSettings(originalColumnSetting, this);
            // Each child is registered under its own fixed key string.
            AddChildObject("880459C3-6173-4DBD-9A1D-83DBDAE08D80", _columnTitle);
            AddChildObject("26731E3D-0F7E-467B-9568-FF2AE016A085", _settings);
        }

        /// <summary>
        /// The row index and new state go to the COM column unchanged; no range check happens here.
        /// </summary>
        public void Check(int rowIndex, bool newVal)
        {
            (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Check(rowIndex, newVal);
        }
        /// <summary>
        /// With the defaults, the call forwards a single click with a modifier mask of 0.
        /// </summary>
        public void Click(int rowIndex, bool doubleClick = false, int ModifiersMask = 0)
        {
            (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).Click(rowIndex, doubleClick, ModifiersMask);
        }
        /// <summary>
        /// Reads the state live from the COM column on each call.
        /// </summary>
        public bool IsChecked(int rowIndex)
        {
            return (this.OriginalComObject as SAPbouiCOM.CheckBoxColumn).IsChecked(rowIndex);
        }

    }
}
