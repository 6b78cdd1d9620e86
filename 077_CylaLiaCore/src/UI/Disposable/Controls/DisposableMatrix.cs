/*
 * Wraps an SAP Business One UI Matrix COM object and forwards its properties and methods to it,
 * casting OriginalComObject to SAPbouiCOM.Matrix on every access instead of caching anything. The
 * constructor builds wrappers for the matrix's columns and common settings and registers both as
 * child objects under fixed keys. Cell-focus and cell-specific lookups create a new wrapper on
 * each call and register it under a freshly generated GUID key, so repeated calls keep adding
 * children rather than reusing one. The other methods pass their arguments straight through and
 * return the COM result unchanged.
 */
using System;
using System.Runtime.InteropServices;
using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
/// <summary>
/// PostSharp's Log aspect on the class adds logging around its members without any logging code in
/// the method bodies.
/// </summary>
[Log]


    public class DisposableMatrix : DisposableBase
    {
        #region Properities

        /// <summary>
        /// Set once in the constructor and never reassigned, so Columns returns the same wrapper
        /// for the whole life of this object.
        /// </summary>
        private DisposableMatrixColumns _columns;
        private DisposableCommonSettings _settings;

        public DisposableMatrixColumns Columns
        {
            get { return _columns; }
        }

        public DisposableCommonSettings CommonSetting
        {
            get { return _settings; }
        }

        /// <summary>
        /// Getters and setters read and write the live COM control directly, so a value set here is
        /// visible at once through any other reference to the same matrix.
        /// </summary>
        public SAPbouiCOM.BoMatrixLayoutType Layout
        {
            get { return (OriginalComObject as SAPbouiCOM.Matrix).Layout; }
            set { (OriginalComObject as SAPbouiCOM.Matrix).Layout = value; }
        }

        public int RowCount
        {
            get { return (OriginalComObject as SAPbouiCOM.Matrix).RowCount; }
        }

        public SAPbouiCOM.BoMatrixSelect SelectionMode
        {
            get { return (OriginalComObject as SAPbouiCOM.Matrix).SelectionMode; }
            set { (OriginalComObject as SAPbouiCOM.Matrix).SelectionMode = value; }
        }

        public int TabOrder
        {
            get { return (OriginalComObject as SAPbouiCOM.Matrix).TabOrder; }
            set { (OriginalComObject as SAPbouiCOM.Matrix).TabOrder = value; }
        }

        public int VisualRowCount
        {
            get { return (OriginalComObject as SAPbouiCOM.Matrix).VisualRowCount; }
        }
        #endregion
        #region Constructor

        public DisposableMatrix( SAPbouiCOM.Matrix originalComObject, IDisposableBase parentItem)
            : base(originalComObject, parentItem)
        {
            // Both COM sub-objects are fetched from the matrix first and then wrapped with this
            // instance as their parent.
            SAPbouiCOM.Columns columns = (OriginalComObject as SAPbouiCOM.Matrix).Columns;
            SAPbouiCOM.CommonSetting commonSetting = (OriginalComObject as SAPbouiCOM.Matrix).CommonSetting;
            _columns = new DisposableMatrixColumns(columns, this);
            _settings = new DisposableCommonSettings(commonSetting, this);

            // The keys are constant strings, so every matrix wrapper registers exactly one columns
            // child and one settings child under the same two keys.
            AddChildObject("706B2AC5-FF5A-428A-A0AF-6BB6BDC32974", _columns);
            AddChildObject("6721B49B-652E-4056-96CE-1DE53DA12CD6", _settings);
        }
        #endregion Constructor
        public DisposableCellPosition GetCellFocus()
        {
            
            
            
            
            
                // Each call wraps a new CellPosition and adds it as a child under a new GUID, so
                // calling this in a loop grows the child list by one per call.
                SAPbouiCOM.CellPosition result = (OriginalComObject as SAPbouiCOM.Matrix).GetCellFocus();

                DisposableCellPosition cellPosition = new DisposableCellPosition(result, this);
                string uid = Guid.NewGuid().ToString();
                AddChildObject(uid, cellPosition);
                return cellPosition;
            
        }
        
        public object GetCellSpecific(string vClumnIndex, int lRowIndex)
        {
            
            
            
            
                {
                    // Because lval is dynamic, the GetDisposableSpecific call below is bound at
                    // runtime using the actual type of the returned cell object, together with the
                    // Type of the column looked up by the same vClumnIndex.
                    dynamic lval = (OriginalComObject as SAPbouiCOM.Matrix).GetCellSpecific(vClumnIndex, lRowIndex);
                    dynamic refObject = GetDisposableSpecific(lval, Columns.Item(vClumnIndex).Type, this, true);
                    // Like GetCellFocus, every lookup registers a new child under a fresh GUID,
                    // even for a cell that was fetched before.
                    AddChildObject(Guid.NewGuid().ToString(), refObject);
                    return refObject;
                }
            
        }

        
        /// <summary>
        /// The parameter named RowCount hides the RowCount property inside this method; a bare
        /// AddRow() forwards 1 and -1 unchanged to the COM call.
        /// </summary>
        public void AddRow(int RowCount = 1, int Position = -1)
        {
            
            
            
            
                ((IMatrix)(OriginalComObject as SAPbouiCOM.Matrix)).AddRow(RowCount, Position);
            
        }

        
        public void AutoResizeColumns()
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).AutoResizeColumns();
            
        }

        
        public void Clear()
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).Clear();
            
        }

        
        public void ClearRowData(Int32 RowNum)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).ClearRowData(RowNum);
            
        }

        
        public void ClearSelections()
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).ClearSelections();
            
        }

        
        public void DeleteRow(Int32 RowNum)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).DeleteRow(RowNum);
            
        }

        
        /// <summary>
        /// Moves data in the opposite direction from LoadFromDataSource, so calling the two in the
        /// wrong order can overwrite edits.
        /// </summary>
        public void FlushToDataSource()
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).FlushToDataSource();
            
        }

        
        public void GetLineData(Int32 RowNum)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).GetLineData(RowNum);
            
        }

        
        /// <summary>
        /// Defaults start the search at row 0 in selection order; the COM result is returned as-is,
        /// with no translation of its value.
        /// </summary>
        public Int32 GetNextSelectedRow(Int32 FirstRow = 0, BoOrderType OrderType = BoOrderType.ot_SelectionOrder)
        {
            
            
            
            
                {
                    int result = ((IMatrix)(OriginalComObject as SAPbouiCOM.Matrix)).GetNextSelectedRow(FirstRow, OrderType);
                    return result;
                }
            
        }

        
        public String GetSchema()
        {
            
            
            
            
                {
                    // The schema string comes straight from the control and is not parsed or
                    // validated here.
                    string result = (OriginalComObject as SAPbouiCOM.Matrix).GetSchema();
                    return result;
                }
            
        }

        
        public Boolean IsRowSelected(Int32 RowNum)
        {
            
            
            
            
                {
                    Boolean result = (OriginalComObject as SAPbouiCOM.Matrix).IsRowSelected(RowNum);
                    return result;
                }
            
        }

        
        public void LoadFromDataSource()
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).LoadFromDataSource();
            
        }

        
        /// <summary>
        /// bRebuildMatrix defaults to false and is forwarded unchanged through the IMatrix
        /// interface.
        /// </summary>
        public void LoadFromDataSourceEx(Boolean bRebuildMatrix = false)
        {
            
            
            
            
                ((IMatrix)(OriginalComObject as SAPbouiCOM.Matrix)).LoadFromDataSourceEx(bRebuildMatrix);
            
        }

        
        /// <summary>
        /// All three arguments are forwarded as given; whether other selected rows are kept depends
        /// on MultiSelect.
        /// </summary>
        public void SelectRow(Int32 RowNum, Boolean Select, Boolean MultiSelect)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).SelectRow(RowNum, Select, MultiSelect);
            
        }

        
        public String SerializeAsXML(SAPbouiCOM.BoMatrixXmlSelect matrixXmlSelect)
        {
            
            
            
            
                {
                    // The matrixXmlSelect value picks what the COM call serializes; this wrapper
                    // only returns the resulting string.
                    string result = (OriginalComObject as SAPbouiCOM.Matrix).SerializeAsXML(matrixXmlSelect);
                    return result;
                }
            
        }

        
        /// <summary>
        /// Takes the row first and then an integer column index, unlike SetCellWithoutValidation,
        /// which names the column by its UID string.
        /// </summary>
        public void SetCellFocus(Int32 rowIndex, Int32 ColumnIndex)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).SetCellFocus(rowIndex, ColumnIndex);
            
        }

        
        /// <summary>
        /// The column is identified by its UID string, and Value is passed as text whatever the
        /// column type.
        /// </summary>
        public void SetCellWithoutValidation(Int32 RowNum, String strColUID, String Value)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).SetCellWithoutValidation(RowNum, strColUID, Value);
            
        }

        
        /// <summary>
        /// Shares its row-number convention with GetLineData, so a row read with one and written
        /// with the other uses the same RowNum.
        /// </summary>
        public void SetLineData(Int32 RowNum)
        {
            
            
            
            
                (OriginalComObject as SAPbouiCOM.Matrix).SetLineData(RowNum);
            
        }

    }
}
