/*
 * Adds the user-defined fields of a UDO and its child tables as columns on SAP Business One UI
 * grids, matrices and data tables. GetTableColumns reads each table's column metadata from the
 * database into a dictionary keyed by column name, holding caption, mapped field type, size, raw
 * type code and subtype. The data-table and grid methods look up each UDF name of the UDO or child
 * bean in that dictionary to add typed columns and set captions. The matrix methods take captions
 * from the UDF items themselves and bind each new column to the "@"-prefixed user table, fitting
 * column UIDs into ten characters.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Queries.Query;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    /// <summary>
    /// The class has only static members and is never instantiated, so the analyzer rule about
    /// uninstantiated internal classes is suppressed.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    internal class UDFInitializator
    {
        /// <summary>
        /// Builds the per-table column metadata used by the public methods; tuple items are Item1
        /// description, Item2 mapped field type, Item3 size, Item4 raw type code and Item5 subtype.
        /// </summary>
        private static Dictionary<string, Tuple<String, BoFieldsType, int, string, string>> GetTableColumns(string Token, string TableName)
        {
            var baseTableColumn = new Dictionary<string, Tuple<String, BoFieldsType, int, string, string>>();

            // The using block disposes the recordset even when a cast or a duplicate key throws
            // partway through.
            using (CTRecordset recordSet = SystemQueries.GetTableColumns(Token, TableName))
            {
                recordSet.MoveFirst();

                // The loop count comes from RecordCount rather than an end-of-data check, so
                // exactly RecordCount rows are read.
                for (int rowCount = 0; rowCount < recordSet.RecordCount; rowCount++)
                {
                    var ColumnName = (string)recordSet.Fields.Item(0).Value;
                    var ColumnDesc = (string)recordSet.Fields.Item(1).Value;

                    var mType = (string)recordSet.Fields.Item(2).Value;
                    var mSubType = (string)recordSet.Fields.Item(3).Value;

                    // Field index 4 is not read; size and decimals come from indexes 5 and 6 and
                    // are cast directly to int.
                    var mSize = (int)recordSet.Fields.Item(5).Value;
                    var mDecimals = (int)recordSet.Fields.Item(6).Value;

                    // A type code matching no case below keeps this alphanumeric default.
                    var columnType = BoFieldsType.ft_AlphaNumeric;
                    switch (mType)
                    {
                        case "D":
                            columnType = BoFieldsType.ft_Date;
                            break;

                        // Numeric columns with subtype "T" are treated as alphanumeric; any other
                        // numeric subtype becomes an integer column.
                        case "N":
                            if (mSubType == "T")
                                columnType = BoFieldsType.ft_AlphaNumeric;
                            else
                                columnType = BoFieldsType.ft_Integer;

                            break;

                        case "A":
                            columnType = BoFieldsType.ft_AlphaNumeric;
                            break;

                        case "M":
                            columnType = BoFieldsType.ft_Text;
                            break;

                        // Type "B" subtypes map to quantity, percent, price or sum, and an
                        // unrecognised subtype falls back to quantity.
                        case "B":
                            switch (mSubType)
                            {
                                case "Q":
                                    columnType = BoFieldsType.ft_Quantity;
                                    break;

                                case "%":
                                    columnType = BoFieldsType.ft_Percent;
                                    break;

                                case "P":
                                    columnType = BoFieldsType.ft_Price;
                                    break;

                                case "S":
                                    columnType = BoFieldsType.ft_Sum;
                                    break;

                                default:
                                    columnType = BoFieldsType.ft_Quantity;
                                    break;
                            }
                            break;
                    }

                    var columnSetupParams = new Tuple<String, BoFieldsType, int, string, string>(ColumnDesc, columnType, mSize, mType, mSubType);

                    // Dictionary.Add throws ArgumentException if the same column name is returned
                    // twice.
                    baseTableColumn.Add(ColumnName, columnSetupParams);
                    // A failing MoveNext is swallowed, and the loop still stops after RecordCount
                    // iterations.
                    try
                    {
                        recordSet.MoveNext();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return baseTableColumn;
        }

        /// <summary>
        /// Each map entry pairs a grid item UID (Key) with a child table name (Value); every UDF of
        /// that child becomes a typed data-table column with a caption on the grid.
        /// </summary>
        public static void InitializeDataTableUserFields(IUDOBean udoObject, ref Form oForm, Dictionary<string, string> map)
        {
            try
            {
                foreach (var item in map)
                {
                    var dataGrid = (Grid)(oForm.Items.Item(item.Key).Specific);
                    dataGrid.CommonSetting.EnableArrowKey = true;
                    var dataTable = dataGrid.DataTable;

                    // Metadata is read from the table named by the map value with "@" prepended.
                    Dictionary<string, Tuple<String, BoFieldsType, int, string, string>> baseTableColumn =
                    GetTableColumns(((CylaLia.ProcessForce.API.Core.UDOBean)udoObject).Token, string.Concat("@", item.Value));
                    // ChildDictionary turns the map value into the key that indexes Childs.
                    var dbTableName = ((UDOBean)udoObject).ChildDictionary[item.Value];

                    foreach (var ColumnName in ((IUDOChildBean)((UDOBean)udoObject).Childs[dbTableName]).UDFItems.getUDFNames())
                    {
                        // The indexer throws KeyNotFoundException when a UDF has no matching
                        // database column, and that ends the whole call.
                        var columnSetupParams = baseTableColumn[ColumnName];

                        dataTable.Columns.Add(ColumnName, columnSetupParams.Item2, columnSetupParams.Item3);

                        // The grid column is looked up by the same UID straight after the
                        // data-table column is added, so the code relies on the grid showing it
                        // under that UID.
                        var column = dataGrid.Columns.Item(ColumnName);
                        column.TitleObject.Caption = columnSetupParams.Item1;
                        column.Description = columnSetupParams.Item1;
                    }

                    // Runs after all columns are added, so existing choose-from-list settings are
                    // written again over the changed column set.
                    ResetChooseFromListValue(dataGrid);
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// For every edit-text column that has a choose-from-list UID, reads the UID and alias and
        /// assigns the same values back unchanged; other column types and columns without a UID are
        /// skipped.
        /// </summary>
        private static void ResetChooseFromListValue(Grid grid)
        {
            foreach (GridColumn col in grid.Columns)
            {
                if (col.Type == BoGridColumnType.gct_EditText)
                {
                    var textCol = (EditTextColumn)col;
                    var chooseFromListUID = textCol.ChooseFromListUID;
                    if (!string.IsNullOrEmpty(chooseFromListUID))
                    {
                        var alias = textCol.ChooseFromListAlias;
                        textCol.ChooseFromListUID = chooseFromListUID;
                        textCol.ChooseFromListAlias = alias;
                    }
                }
            }
        }

        /// <summary>
        /// Matrix variant: adds one data-table column and one matrix edit column per child UDF,
        /// sets caption, description and width, and returns the UDF names in the order processed.
        /// </summary>
        public static List<string> InitializeDataTableUserFields(IUDOBean udo, Form form, string dataTableId, string matrixId, string dbTableName, int columnWidth = 75)
        {
            try
            {
                DataSource dataSources = form.DataSources;
                SAPbouiCOM.DataTables tbs = dataSources.DataTables;
                DataTable dataTable = tbs.Item(dataTableId);
                DataColumns columns = dataTable.Columns;

                Items items = form.Items;
                var matrixItem = items.Item(matrixId);
                var matrix = matrixItem.Specific as Matrix;

                var columnsColl = matrix.Columns;

                // The capacity of 1 is only an initial size; the list grows with each UDF.
                var result = new List<string>(1);

                try
                {
                    // The same table name is prefixed with "@" for the metadata query and used
                    // unprefixed as the ChildDictionary key.
                    Dictionary<string, Tuple<String, BoFieldsType, int, string, string>> baseTableColumn = GetTableColumns(((CylaLia.ProcessForce.API.Core.UDOBean)udo).Token, "@" + dbTableName);
                    var DBTableName = ((UDOBean)udo).ChildDictionary[dbTableName];
                    foreach (var ColumnName in ((IUDOChildBean)((UDOBean)udo).Childs[DBTableName]).UDFItems.getUDFNames())
                    {
                        result.Add(ColumnName);
                        var columnSetupParams = baseTableColumn[ColumnName];

                        columns.Add(ColumnName, columnSetupParams.Item2, columnSetupParams.Item3);
                        Column dbColumn = null;
                        try
                        {
                            // Matrix column UIDs are limited to ten characters, so longer names
                            // are cut to their first ten; "U_LongFieldName1" becomes "U_LongFiel".
                            dbColumn = columnsColl.Add(ColumnName.Length > 10 ? ColumnName.Substring(0, 10) : ColumnName, BoFormItemTypes.it_EDIT);
                        }
                        catch
                        {
                            // If the first Add throws, for instance because that prefix is already
                            // taken, the last ten characters are tried; "U_LongFieldName1" becomes
                            // "FieldName1". A second failure propagates.
                            dbColumn = columnsColl.Add(ColumnName.Length > 10 ? ColumnName.Substring(ColumnName.Length - 10) : ColumnName, BoFormItemTypes.it_EDIT);
                        }
                        var title = dbColumn.TitleObject;
                        try
                        {
                            if (dbColumn != null)
                            {
                                title.Caption = columnSetupParams.Item1;
                                dbColumn.Description = columnSetupParams.Item1;
                                dbColumn.Width = columnWidth;
                            }
                        }
                        finally
                        {
                            // The title and column COM wrappers are released on each iteration so
                            // they are not held until garbage collection.
                            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(title);
                            CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dbColumn);
                        }
                    }

                    // The return value is taken before the finally block releases the form, matrix
                    // and data-table COM objects.
                    return result;
                }
                finally
                {
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(columnsColl);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(matrix);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(matrixItem);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(items);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(columns);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataTable);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(tbs);
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(dataSources);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Header variant: uses the UDFs of the UDO itself rather than a child and adds each as a
        /// typed data-table column on the named grid.
        /// </summary>
        public static void InitializeDataTableUserFieldsHeader(IUDOBean udoObject, ref Form oForm, string gridName, string tableName)
        {
            try
            {
                var dataGrid = (Grid)(oForm.Items.Item(gridName).Specific);
                var dataTable = dataGrid.DataTable;

                Dictionary<string, Tuple<String, BoFieldsType, int, string, string>> baseTableColumn = GetTableColumns(((CylaLia.ProcessForce.API.Core.UDOBean)udoObject).Token, "@" + tableName);
                foreach (var UDF in udoObject.UDFItems.getUDFNames())
                {
                    // Each UDF has its own try, so a UDF with no metadata or a failed add is
                    // skipped silently and the rest still proceed.
                    try
                    {
                        var columnSetupParams = baseTableColumn[UDF];

                        // Numeric columns with subtype "T" are stored as alphanumeric, and a size
                        // of 6 or less is widened to 10; a size 6 field gets 10 while a size 8
                        // field keeps 8.
                        dataTable.Columns.Add(UDF, columnSetupParams.Item2, columnSetupParams.Item4 == "N" && columnSetupParams.Item5 == "T" && columnSetupParams.Item3 <= 6 ? 10 : columnSetupParams.Item3);

                        var columnGrid = dataGrid.Columns.Item(UDF);
                        columnGrid.TitleObject.Caption = columnSetupParams.Item1;
                        columnGrid.Description = columnSetupParams.Item1;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// For each child table whose item is a matrix on the form, adds one bound column per UDF
        /// and changes the form's active matrix while doing so.
        /// </summary>
        public static void InitializeUserFields(IUDOBean udoObject, ref Form oForm)
        {
            try
            {
                // The form's current matrix UID is saved here because the loop overwrites it for
                // each processed matrix.
                var matrixID = oForm.Settings.MatrixUID;

                SAPbouiCOM.Item item = null;
                SAPbouiCOM.Matrix matrix = null;
                SAPbouiCOM.Column col = null;
                // Each ChildDictionary entry supplies the table name used for binding (Key) and
                // the matrix item UID that also indexes Childs (Value).
                foreach (var dTuple in ((UDOBean)udoObject).ChildDictionary)
                {
                    try
                    {
                        try
                        {
                            // When MatrixInformation has an entry for this form type, only the
                            // matrices listed there are processed; otherwise the item must have
                            // the matrix item type.
                            if (((UDOBean)udoObject).MatrixInformation != null && ((UDOBean)udoObject).MatrixInformation.ContainsKey(oForm.TypeEx))
                            {
                                if (((UDOBean)udoObject).MatrixInformation[oForm.TypeEx].Contains(dTuple.Value))
                                    matrix = (Matrix)oForm.Items.Item(dTuple.Value).Specific;
                                else
                                    continue;
                            }
                            else
                            {
                                item = (oForm.Items.Item(dTuple.Value));
                                if (item.Type == BoFormItemTypes.it_MATRIX)
                                {
                                    matrix = (Matrix)item.Specific;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        catch
                        {
                            // An item that cannot be found or cast causes that child to be skipped
                            // instead of failing the whole form.
                            matrix = null;
                            continue;
                        }

                        var child = ((UDOBean)udoObject).Childs[dTuple.Value];
                        var columnsColl = matrix.Columns;
                        // The list of used UIDs is per matrix, so the same UID may appear on
                        // different matrices.
                        var columnUIDs = new List<string>();

                        foreach (var UDF in child.UDFItems.getUDFNames())
                        {
                            var udf = child.UDFItems.Item(UDF);
                            var UID = string.Empty;
                            try
                            {
                                UID = UDF.Length > 10 ? UDF.Substring(0, 10) : UDF;
                                // Clashes are checked case-insensitively, matching how two UDFs
                                // that share their first ten characters would collide.
                                if (columnUIDs.Where(p => p.Equals(UID, StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
                                    UID = GetUniqueColumnUID(UID, columnUIDs);
                                col = columnsColl.Add(UID, udf.HasValidValues ? BoFormItemTypes.it_COMBO_BOX : BoFormItemTypes.it_EDIT);
                            }
                            catch
                            {
                                // The fallback from the last ten characters is not checked against
                                // columnUIDs.
                                UID = UDF.Length > 10 ? UDF.Substring(UDF.Length - 10) : UDF;
                                col = columnsColl.Add(UID, udf.HasValidValues ? BoFormItemTypes.it_COMBO_BOX : BoFormItemTypes.it_EDIT);
                            }
                            columnUIDs.Add(UID);
                            // Binding to "@" plus the child key with the UDF name as alias lets
                            // the matrix read and write that user-table field directly.
                            col.DataBind.SetBound(true, "@" + dTuple.Key, UDF);
                            col.Editable = true;
                            col.Description = udf.Description;
                            col.TitleObject.Caption = udf.Description;
                            // Only int and double value types are right-justified; every other
                            // type keeps the default alignment.
                            col.RightJustified = udf.GetValueType() == typeof(int) || udf.GetValueType() == typeof(double);

                            // Combo columns show only the valid value's description instead of the
                            // stored code.
                            if (udf.HasValidValues)
                            {
                                col.ExpandType = BoExpandType.et_DescriptionOnly;
                                col.DisplayDesc = true;
                            }
                        }
                        matrix.CommonSetting.EnableArrowKey = true;
                        // Each processed matrix becomes the form's active matrix in turn.
                        oForm.Settings.MatrixUID = dTuple.Value;
                    }
                    catch (Exception ex)
                    {
                        // Failures are rewrapped with the same message and the original exception
                        // as InnerException.
                        throw new Exception(ex.Message, ex);
                    }
                }
                // The saved matrix UID is restored only when it was non-empty; otherwise the last
                // processed matrix stays active.
                if (!string.IsNullOrEmpty(matrixID))
                    oForm.Settings.MatrixUID = matrixID;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Changes the tail of the UID to a counter without changing its length, returning the
        /// first candidate not in the list; "U_LongFiel" tries "U_LongFie0" to "U_LongFie9", then
        /// "U_LongFi10" to "U_LongFi99".
        /// </summary>
        private static string GetUniqueColumnUID(string uID, List<string> columnUIDs)
        {
            if (!string.IsNullOrEmpty(uID))
            {
                // Each pass edits the previous candidate, so positions 0 to 9 replace one
                // character and positions 10 to 99 replace two.
                for (int i = 0; i < 100; i++)
                {
                    if (i < 10)
                        uID = uID.Remove(uID.Length - 1, 1) + i;
                    else
                        uID = uID.Remove(uID.Length - 2, 2) + i;

                    if (columnUIDs.Where(p => p.Equals(uID, StringComparison.InvariantCultureIgnoreCase)).Count() == 0)
                        return uID;
                }
                // After 100 candidates without a free one the method throws.
                throw new Exception("Problem with creation column unique ID");
            }
            // An empty or null UID yields an empty string.
            return string.Empty;
        }

        /// <summary>
        /// DisposableForm variant: adds and binds UDF columns like the overload above, but does not
        /// deduplicate UIDs, set combo display options, enable arrow keys or change the form's
        /// matrix UID.
        /// </summary>
        public static void InitializeUserFields(IUDOBean udoObject, CylaLia.Core.UI.Disposable.Form.DisposableForm form)
        {
            try
            {
                CylaLia.Core.UI.Disposable.Controls.DisposableMatrix matrix = null;
                CylaLia.Core.UI.Disposable.Controls.DisposableMatrixColumn col = null;
                foreach (var dTuple in ((UDOBean)udoObject).ChildDictionary)
                {
                    try
                    {
                        try
                        {
                            // With no MatrixInformation entry for this form type, every child item
                            // is cast to a matrix, and a failed cast is caught below.
                            if (((UDOBean)udoObject).MatrixInformation != null && ((UDOBean)udoObject).MatrixInformation.ContainsKey(form.TypeEx))
                            {
                                if (((UDOBean)udoObject).MatrixInformation[form.TypeEx].Contains(dTuple.Value))
                                    matrix = (CylaLia.Core.UI.Disposable.Controls.DisposableMatrix)form.Items.Item(dTuple.Value).Specific;
                                else
                                    continue;
                            }
                            else
                            {
                                matrix = (CylaLia.Core.UI.Disposable.Controls.DisposableMatrix)form.Items.Item(dTuple.Value).Specific;
                            }
                        }
                        catch
                        {
                            matrix = null;
                            // A child whose item is missing or is not a matrix is skipped.
                            continue;
                        }

                        var child = ((UDOBean)udoObject).Childs[dTuple.Value];

                        foreach (var UDF in child.UDFItems.getUDFNames())
                        {
                            var udf = child.UDFItems.Item(UDF);

                            try
                            {
                                // UIDs are cut to the first ten characters; on a clash the catch
                                // retries with the last ten.
                                col = matrix.Columns.Add((UDF.Length > 10 ? UDF.Substring(0, 10) : UDF), udf.HasValidValues ? BoFormItemTypes.it_COMBO_BOX : BoFormItemTypes.it_EDIT);
                            }
                            catch
                            {
                                col = matrix.Columns.Add((UDF.Length > 10 ? UDF.Substring(UDF.Length - 10) : UDF), udf.HasValidValues ? BoFormItemTypes.it_COMBO_BOX : BoFormItemTypes.it_EDIT);
                            }
                            // Binding uses "@" plus the child key with the UDF name as the field
                            // alias, as in the other overload.
                            col.DataBind.SetBound(true, "@" + dTuple.Key, UDF);
                            col.Editable = true;
                            col.Description = udf.Description;
                            col.TitleObject.Caption = udf.Description;
                            col.RightJustified = udf.GetValueType() == typeof(int) || udf.GetValueType() == typeof(double);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message, ex);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
