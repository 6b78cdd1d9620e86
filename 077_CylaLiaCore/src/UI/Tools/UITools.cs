/*
 * Static helpers for SAP Business One UI API forms: they read DB data source fields, set up
 * matrices, grids and combo boxes, clear combo boxes and data tables, and query matrix rows and
 * selection. Each helper gets the intermediate COM wrappers it needs (Items, DataSources, Columns)
 * from the form or control, works on them, and then passes them to
 * DI.Tools.Memory.ReleaseComObject. Several helpers release inside finally, so the release runs
 * even when a lookup throws. The only outside state read is the company connection in
 * MakeNameCompatible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;
using SAPbouiCOM;

namespace CylaLia.Core.UI.Tools
{
    public class UITools
    {
        /// <summary>
        /// Reads row 0 of the named DB data source once for each requested field, in argument
        /// order. For example, dbNames ("DocEntry", "DocNum") gives a two-element list, and no
        /// other row is read.
        /// </summary>
        public static List<string> GetDBDataSourcesValue(SAPbouiCOM.Form form, string tableName, params string[] dbNames)
        {
            SAPbouiCOM.DataSources dataSources = form.DataSources;
            SAPbouiCOM.DBDataSources dBDataSources = dataSources.DBDataSources;
            SAPbouiCOM.DBDataSource dbSource = dBDataSources.Item(tableName);

            List<string> result = new List<string>();

            foreach (string dbName in dbNames)
                result.Add(dbSource.GetValue(dbName, 0));

            // The wrappers are released only after the loop, because dbSource is still in use for
            // every field read.
            DI.Tools.Memory.ReleaseComObject(dbSource, dBDataSources, dataSources);

            return result;
        }

        /// <summary>
        /// Turns on arrow-key navigation for each listed matrix. Each matrix wrapper is released
        /// inside the loop, while the shared Items collection is released once at the end.
        /// </summary>
        public static void SetKeyMoveToMatrix(SAPbouiCOM.Form frm, params string[] matrixes)
        {
            SAPbouiCOM.Items items = frm.Items;
            foreach (string matrix in matrixes)
            {
                // If the item is not a matrix, the as-cast gives null and the next line throws.
                SAPbouiCOM.Matrix myMatrix = items.Item(matrix).Specific as SAPbouiCOM.Matrix;
                myMatrix.CommonSetting.EnableArrowKey = true;
                DI.Tools.Memory.ReleaseComObject(myMatrix);
            }
            DI.Tools.Memory.ReleaseComObject(items);
        }

        /// <summary>
        /// Makes the form's combo box list show descriptions only.
        /// </summary>
        public static void SetExpandTypeToCombobox(SAPbouiCOM.Form Frm, string UID)
        {
            SAPbouiCOM.Items items = Frm.Items;
            SAPbouiCOM.Item item = items.Item(UID);
            SAPbouiCOM.ComboBox comboBox = item.Specific as SAPbouiCOM.ComboBox;

            comboBox.ExpandType = SAPbouiCOM.BoExpandType.et_DescriptionOnly;
            DI.Tools.Memory.ReleaseComObject(comboBox, item, items);
        }

        /// <summary>
        /// Matrix-column overload that gives every listed column the same expandType, which
        /// defaults to description-only.
        /// </summary>
        public static void SetExpandTypeToCombobox(SAPbouiCOM.Form Frm, string MatrixUID, string[] Columns, SAPbouiCOM.BoExpandType expandType = BoExpandType.et_DescriptionOnly)
        {
            SAPbouiCOM.Matrix matrix = Frm.Items.Item(MatrixUID).Specific;
            SAPbouiCOM.Columns columns = matrix.Columns;
            foreach (string column in Columns)
            {
                SAPbouiCOM.Column col = columns.Item(column);
                col.ExpandType = expandType;
                DI.Tools.Memory.ReleaseComObject(col);
            }
            DI.Tools.Memory.ReleaseComObject(columns, matrix);
        }

        /// <summary>
        /// Removes valid values at index 0 until Count reaches 0. The remaining entries shift down
        /// after each removal, so index 0 is always valid. An already empty combo box skips the
        /// loop.
        /// </summary>
        public static void ClearComboBox(SAPbouiCOM.ComboBox cbx)
        {

            SAPbouiCOM.ValidValues validValues = cbx.ValidValues;
            while (validValues.Count != 0)
            {
                validValues.Remove(0, BoSearchKey.psk_Index);
            }
            DI.Tools.Memory.ReleaseComObject(validValues);

        }

        /// <summary>
        /// Finds the grid by its UID and delegates to the grid overload. targetType becomes the
        /// column's LinkedObjectType and defaults to "4".
        /// </summary>
        public static void AddYellowArrowToGrid(SAPbouiCOM.Form frm, string gridUID, string column, string targetType = "4")
        {
            AddYellowArrowToGrid(frm.Items.Item(gridUID).Specific, column, targetType);
        }

        public static void AddYellowArrowToGrid(SAPbouiCOM.Grid g, string column, string targetType = "4")
        {
            SAPbouiCOM.GridColumns columns = g.Columns;
            // The column must be an edit-text column, or myColumn is null and the next assignment
            // throws.
            SAPbouiCOM.EditTextColumn myColumn = (object)columns.Item(column) as SAPbouiCOM.EditTextColumn;
            myColumn.LinkedObjectType = targetType;
            DI.Tools.Memory.ReleaseComObject(myColumn,columns);
        }
      
        /// <summary>
        /// Clears the combo box the same way as the one-argument overload, then adds one entry. The
        /// combo box ends up with exactly one valid value, defVal/defDescr.
        /// </summary>
        public static void ClearComboBox(SAPbouiCOM.ComboBox cbx, string defVal, string defDescr)
        {
            SAPbouiCOM.ValidValues validValues = cbx.ValidValues;

            while (validValues.Count != 0)
            {
                validValues.Remove(0, BoSearchKey.psk_Index);
            }
            validValues.Add(defVal, defDescr);
            DI.Tools.Memory.ReleaseComObject(validValues);
        }

        /// <summary>
        /// Empties the rows of every DataTable on the form. The tables themselves stay attached to
        /// the form.
        /// </summary>
        public static void ClearDataTables(SAPbouiCOM.Form frm)
        {
            SAPbouiCOM.DataSources dataSources = frm.DataSources;

            SAPbouiCOM.DataTables myDataTables = dataSources.DataTables;

            for (int i = 0; i < myDataTables.Count; i++)
            {
                myDataTables.Item(i).Rows.Clear();
            }
            DI.Tools.Memory.ReleaseComObject(myDataTables, dataSources);
        }

        /// <summary>
        /// Checks arguments before the lookup. A null form, or a null or empty UID, gives
        /// ArgumentNullException. A UID longer than 8 characters, such as the 9-character
        /// "btnSave01", gives ArgumentException. The returned Item is not released here, so the
        /// caller owns it.
        /// </summary>
        public static SAPbouiCOM.Item GetItemByUniqueId(SAPbouiCOM.Form form, string itemUID)
        {
            if (form == null)
            {
                throw new ArgumentNullException();
            }

            if (string.IsNullOrEmpty(itemUID))
            {
                throw new ArgumentNullException();
            }

            if (itemUID.Length > 8)
            {
                throw new ArgumentException();
            }

            SAPbouiCOM.Items items = form.Items;
           
                SAPbouiCOM.Item itemReturn;
                // The finally releases Items whether the lookup succeeds or throws, for example on
                // an unknown UID.
                try
                {
                    itemReturn = items.Item(itemUID);
                }
                finally
                {
                    DI.Tools.Memory.ReleaseComObject(items);
                }
                return itemReturn;
           
        }

        /// <summary>
        /// Sets every combo-box column of the grid to show and expand descriptions only. Each
        /// visited column wrapper is released whatever its type.
        /// </summary>
        public static void ShowComboBoxDescriptionForGrid(SAPbouiCOM.Grid g)
        {
            foreach (SAPbouiCOM.GridColumn c in g.Columns)
            {
                if (c.Type == BoGridColumnType.gct_ComboBox)
                {
                    var colC = (SAPbouiCOM.ComboBoxColumn)c;
                    colC.DisplayType = SAPbouiCOM.BoComboDisplayType.cdt_Description;
                    colC.ExpandType = SAPbouiCOM.BoExpandType.et_DescriptionOnly;
                    DI.Tools.Memory.ReleaseComObject(colC);
                 }
                DI.Tools.Memory.ReleaseComObject(c);
            }
        }

        /// <summary>
        /// Walks the selection with GetNextSelectedRow, starting from 0, until it returns -1. For
        /// example, if the calls return 2, then 5, then -1, the result is [2, 5] in row order.
        /// </summary>
        public static int[] GetSelectedRowsFromMatrix(SAPbouiCOM.Matrix mtx)
        {
            int i = 0;
            var ls = new System.Collections.Generic.List<int>();
            while (i != -1)
            {
                i = mtx.GetNextSelectedRow(i, SAPbouiCOM.BoOrderType.ot_RowOrder);
                if (i != -1)
                    ls.Add(i);
            }
            return ls.ToArray();
        }

        /// <summary>
        /// Makes the ColName cell editable in each row whose DataTable value is empty after
        /// trimming. The grid column index comes from matching UniqueID and stays 1 when no column
        /// matches.
        /// </summary>
        public static void MakeCellEditableIfValueIsEmpty(SAPbouiCOM.Grid grd, string ColName)
        {
            SAPbouiCOM.DataTable dataTbl = grd.DataTable;
            
            int ColNo = 1;
          
            SAPbouiCOM.GridColumns c = grd.Columns;
            int colCount = c.Count;
            for (int i = 0; i < colCount; i++)
            {
                SAPbouiCOM.GridColumn col = c.Item(i);
                if (col.UniqueID == ColName)
                {
                    ColNo = i;
                  DI.Tools.Memory.ReleaseComObject(col);
                    break;
                }
            }

            // Each DataTable row index is used directly as the grid row passed to SetCellEditable.
            int tabRows = dataTbl.Rows.Count;
            for (int rindex = 0; rindex < tabRows; rindex++)
            {

                if (string.IsNullOrEmpty(dataTbl.GetValue(ColName, rindex).ToString().Trim()))
                {
                    SAPbouiCOM.CommonSetting _oedittext = grd.CommonSetting;

                    _oedittext.SetCellEditable(rindex, ColNo, true);
                    DI.Tools.Memory.ReleaseComObject(_oedittext);
                }
            }


            DI.Tools.Memory.ReleaseComObject(c, dataTbl);
        }

        /// <summary>
        /// Upper-cases the name on HANA connections and leaves it unchanged for SQL Server and any
        /// other server type. For example, "U_MyField" becomes "U_MYFIELD" on HANA.
        /// ConnectionHolder.Company must already be set.
        /// </summary>
        public static string MakeNameCompatible(string name)
        {
            string resultName;
            if (CylaLia.Core.Connection.ConnectionHolder.Company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_MSSQL)
                resultName = name;
            else if (CylaLia.Core.Connection.ConnectionHolder.Company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_HANADB)
                resultName = name.ToUpper();
            else resultName = name;

            return resultName;
        }

        /// <summary>
        /// Returns the matrix's RowCount, which is its number of rows. The wrappers are released in
        /// finally even if reading RowCount throws.
        /// </summary>
        public static int GetMatrixColCount(SAPbouiCOM.Form form, string matrixName)
        {
            SAPbouiCOM.Items items = form.Items;
            SAPbouiCOM.Item item = items.Item(matrixName);
            SAPbouiCOM.Matrix mtx = item.Specific as SAPbouiCOM.Matrix;

            int result;
            try
            {
                result = mtx.RowCount;
            }
            finally
            {
                DI.Tools.Memory.ReleaseComObject(mtx, item, items);
            }
            return result;
        }

        /// <summary>
        /// Double-clicks the cell only when rowNumber is at most RowCount. For example, with
        /// RowCount 3, rowNumber 4 does nothing. The wrappers are released in finally.
        /// </summary>
        public static void DoubleClickOnCell(SAPbouiCOM.Form form, string matrixName, string columnName, int rowNumber)
        {
            SAPbouiCOM.Items items = form.Items;
            SAPbouiCOM.Item item = items.Item(matrixName);
            SAPbouiCOM.Matrix mtx = item.Specific as SAPbouiCOM.Matrix;
            try {
            if (mtx.RowCount >= rowNumber)
                mtx.Columns.Item(columnName).Cells.Item(rowNumber).Click(SAPbouiCOM.BoCellClickType.ct_Double, 0);
          }
            finally {
                DI.Tools.Memory.ReleaseComObject(mtx, item, items);
            }
        }

        /// <summary>
        /// Scans rows 1 to RowCount and returns the first selected row, or -1 when no row is
        /// selected. Later selected rows are ignored.
        /// </summary>
        public static int GetSelectedRow(SAPbouiCOM.Form form, string matrixUid)
        {
            SAPbouiCOM.Matrix matrix = form.Items.Item(matrixUid).Specific as SAPbouiCOM.Matrix;

            int result = -1;

            for (int i = 1; i <= matrix.RowCount; i++)
            {
                if (matrix.IsRowSelected(i))
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets Left on each listed item. Each item wrapper is released in finally, even if the
        /// assignment throws. The Items collection comes from the caller and is not released here.
        /// </summary>
        public static void SetControlsLeftPosition(SAPbouiCOM.Items items, List<string> itemsToSetLeft, int leftValue)
        {
            foreach (string itemRef in itemsToSetLeft)
            {
                SAPbouiCOM.Item it = items.Item(itemRef);
                try {
                    it.Left = leftValue;
                } finally {
                    DI.Tools.Memory.ReleaseComObject(it);
                }
            }
        }
    }

}
