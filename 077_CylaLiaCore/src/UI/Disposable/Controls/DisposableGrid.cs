/*
 * Wraps an SAPbouiCOM.Grid COM object so that the grid and its sub-objects can be handled through
 * the DisposableBase hierarchy. The constructor reads the grid's data table, rows, row headers,
 * columns and common settings once. It wraps each one with this grid as the parent and hands each
 * to AddChildObject. The read-only properties then return those same wrappers, while the other
 * members cast OriginalComObject back to SAPbouiCOM.Grid and forward the call.
 */
using CylaLia.Core.UI.Disposable.Base;
using PostSharp.Patterns.Diagnostics;
using System;


namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableGrid : DisposableBase
    {
        /// <summary>
        /// These fields are assigned only in the constructor, so the properties below return the
        /// wrappers created then and never read the COM grid again.
        /// </summary>
        private DataSources.DisposableDataTable _dataTable;
        private DisposableGridRows _rows;
        private DisposableGridRowHeaders _rowHeaders;
        private DisposableGridColumns _columns;
        private DisposableCommonSettings _settings;

        public DataSources.DisposableDataTable DataTable => _dataTable;
        public DisposableGridRows Rows => _rows;
        public DisposableGridRowHeaders RowHeaders => _rowHeaders;
        public DisposableGridColumns Columns => _columns;
        public DisposableCommonSettings CommonSetting => _settings;

        public int CollapseLevel
        {
            get
            {
                // The as cast yields null if the wrapped object is not a Grid, and the member
                // access would then throw; every forwarding member here follows the same pattern.
                var tmp = (OriginalComObject as SAPbouiCOM.Grid).CollapseLevel;
                return tmp;
            }
            set { (OriginalComObject as SAPbouiCOM.Grid).CollapseLevel = value; }
        }

        public SAPbouiCOM.BoMatrixSelect SelectionMode
        {
            get { return (OriginalComObject as SAPbouiCOM.Grid).SelectionMode; }
            set { (OriginalComObject as SAPbouiCOM.Grid).SelectionMode = value; }
        }

        public DisposableGrid(SAPbouiCOM.Grid originalComObject, IDisposableBase parent) : base(originalComObject, parent)
        {
            var original_datatable = (OriginalComObject as SAPbouiCOM.Grid).DataTable;
            var original_rows = (OriginalComObject as SAPbouiCOM.Grid).Rows;
            var original_rowHeaders = (OriginalComObject as SAPbouiCOM.Grid).RowHeaders;
            var original_columns = (OriginalComObject as SAPbouiCOM.Grid).Columns;
            var original_settings= (OriginalComObject as SAPbouiCOM.Grid).CommonSetting;

            // Each wrapper gets this grid as its parent and is built before any AddChildObject
            // call, so no field is null when it is registered.
            _dataTable = new DataSources.DisposableDataTable(original_datatable, this);
            _rows = new DisposableGridRows(original_rows, this);
            _rowHeaders = new DisposableGridRowHeaders(original_rowHeaders, this);
            _columns = new DisposableGridColumns(original_columns, this);
            _settings = new DisposableCommonSettings(original_settings, this);

            // Each of the five sub-objects is registered under its own fixed string key rather
            // than a generated one, unlike the cell position below.
            AddChildObject("936F7721-D645-46A2-A203-4E3499A442FC", _dataTable);
            AddChildObject("467B864F-8ED1-4D46-8D41-79308603B152", _rows);
            AddChildObject("26D2CA41-53DD-48F9-B5D9-07133D3849C9", _rowHeaders);
            AddChildObject("BD04EA3A-F998-41EF-9713-5982A9A2A0DE", _columns);
            AddChildObject("6721B49B-652E-4056-96CE-1DE53DA12CD6", _settings);
        }

        public DisposableCellPosition GetCellFocus()
        {
            // A new wrapper and a fresh Guid key are created on every call, so calling this three
            // times adds three separate children.
            var original_cell = (OriginalComObject as SAPbouiCOM.Grid).GetCellFocus();
            var disposable_cell = new DisposableCellPosition(original_cell, this);
            var objID = Guid.NewGuid();
            AddChildObject(objID.ToString(), disposable_cell);
            return disposable_cell;
        }

        public void AutoResizeColumns()
        {
            (OriginalComObject as SAPbouiCOM.Grid).AutoResizeColumns();
        }

        /// <summary>
        /// The COM grid does the mapping from the displayed row index; no bounds check is made
        /// here.
        /// </summary>
        public int GetDataTableRowIndex(int rowIndex)
        {
            return (OriginalComObject as SAPbouiCOM.Grid).GetDataTableRowIndex(rowIndex);
        }

        public void SetCellFocus(int RowNum, int colNum)
        {
            (OriginalComObject as SAPbouiCOM.Grid).SetCellFocus(RowNum, colNum);
        }
    }
}
