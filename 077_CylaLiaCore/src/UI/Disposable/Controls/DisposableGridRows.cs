/*
 * Wraps a grid's COM rows object so callers can expand, collapse and query rows by index, each
 * method casting OriginalComObject back to the COM rows type and forwarding the call. The
 * constructor also wraps the rows' selected-rows object and registers it with the base as a child.
 */
using CylaLia.Core.UI.Disposable.Base;
using GridRowsLib = SAPbouiCOM.GridRows;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableGridRows:DisposableBase
    {
        private DisposableGridSelectedRows _selectedRows;

        public DisposableGridSelectedRows SelectedRows { get { return this._selectedRows; } }

        /// <summary>
        /// The selected-rows wrapper is built once here, before any other member can run, so
        /// SelectedRows returns that same instance every time.
        /// </summary>
        public DisposableGridRows(GridRowsLib originalComObject, DisposableGrid parentGrid) : base(originalComObject, parentGrid)
        {
            SAPbouiCOM.SelectedRows selectedRows =  ((GridRowsLib)OriginalComObject).SelectedRows;

            this._selectedRows = new DisposableGridSelectedRows(selectedRows, this);
            // The fixed string is the key under which the base keeps this child.
            AddChildObject("25B0198B-B147-40BB-BE6E-D4855A421692", this._selectedRows);
        }


        public void Collapse(int rowIndex)
        {
            ((GridRowsLib)OriginalComObject).Collapse(rowIndex);
        }

        public void CollapseAll()
        {
            ((GridRowsLib)OriginalComObject).CollapseAll();
        }

        public void Expand(int rowIndex)
        {
            ((GridRowsLib)OriginalComObject).Expand(rowIndex);
        }

        public void ExpandAll()
        {
            ((GridRowsLib)OriginalComObject).ExpandAll();
        }

        /// <summary>
        /// No range check happens here, so any rowIndex reaches the COM call unchanged.
        /// </summary>
        public int GetParent(int rowIndex)
        {
            return ((GridRowsLib)OriginalComObject).GetParent(rowIndex);
        }

        public bool IsExpanded(int rowIndex)
        {
            return ((GridRowsLib)OriginalComObject).IsExpanded(rowIndex);
        }

        public bool IsLeaf(int rowIndex)
        {
            return ((GridRowsLib)OriginalComObject).IsLeaf(rowIndex);
        }

        public bool IsSelected(int rowIndex)
        {
            return ((GridRowsLib)OriginalComObject).IsSelected(rowIndex);
        }
    }
}
