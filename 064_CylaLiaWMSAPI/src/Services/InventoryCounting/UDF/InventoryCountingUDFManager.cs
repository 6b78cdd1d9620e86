/*
 * Stores and reloads user-defined field values for inventory countings in two user tables, and
 * copies changed values onto the matching OINC documents and INC1 lines. The header table is keyed
 * by the counting code alone. The line table adds item, warehouse and bin to that key. Saves
 * delete the rows for a key and then add new rows through a UDO, so the set sent on a save
 * replaces the stored set for that key. The sync runs in three steps:
 * GetDataFromOINC/GetDataFromINC1 read the current document values, GetDeltaFor… keeps the stored
 * values that differ from them, and SaveOINCUDFS/SaveINC1UDFS load each affected document once,
 * set those fields and update it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.WMS.API.Services.InventoryCounting.UDF
{
    public class InventoryCountingUDFManager
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a single-quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null comes back as null, and string concatenation turns that into an
        /// empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //UDF HEADER
        public static void SaveHeaderUDF(WMSConnection conn, IEnumerable<BusinessProperty> udfs, string wmsICCode)
        {
            // The delete runs before the adds. Without it, saving twice would leave the old rows
            // next to the new ones, and loads would return two values for one name.
            DeleteExistingHeaderUdfs(conn, wmsICCode);
            var udfsToAdd = InventoryCountingUDFMapper.UdfBusinessPropertiesToHeaderModel(wmsICCode, udfs);

            CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeaderUDFUDO udo = null;

            // One UDO instance is fetched for the header table and reused for every row: each loop
            // pass fills it from the next model and calls Add on it.
            udo = CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_WMS_OINU") as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header.IInventoryCountingHeaderUDFUDO;
            foreach (var udf in udfsToAdd)
            {
                udo = InventoryCountingUDFMapper.HeaderUDFUDOFill(udo, udf);
                udo.Add();
            }

            // Update is called once, after all Add calls, and is still called when udfsToAdd is
            // empty.
            udo.Update();
        }

        private static void DeleteExistingHeaderUdfs(WMSConnection conn, string wmsICCode)
        {
            // Matches on the counting code only, so every header UDF row of this counting is
            // removed, whichever names it holds.
            string deleteQuery = "DELETE FROM \"@CT_WMS_OINU\" WHERE \"U_ICWMSCode\" = '" + EscapeSqlValue(wmsICCode) + "'";
            conn.ExecuteQuery(deleteQuery);
        }

        //UDF LINE
        public static void SaveLineUDF(WMSConnection conn, IEnumerable<BusinessProperty> udfs, string wmsICCode, string itemCode, string whsCode, string binAbs)
        {
            // Only rows matching all four key values are removed, so UDF rows for other items,
            // warehouses or bins of the same counting stay in place.
            DeleteExistingLineUdfs(conn, wmsICCode, itemCode, whsCode, binAbs);
            var udfsToAdd = InventoryCountingUDFMapper.UdfBusinessPropertiesToLineModel(wmsICCode, itemCode, whsCode, binAbs, udfs);

            CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines.IInventoryCountingLineUDFUDO udo = null;

            udo = CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_WMS_INU1") as CylaLia.WMS.API.BusinessObjects.InventoryCounting.Lines.IInventoryCountingLineUDFUDO;
            foreach (var udf in udfsToAdd)
            {
                udo = InventoryCountingUDFMapper.LineUDFUdoFill(udo, udf);
                udo.Add();
            }

            udo.Update();
        }

        private static void DeleteExistingLineUdfs(WMSConnection conn, string wmsICCode, string itemCode, string whsCode, string binAbs)
        {
            // Each value is escaped separately. A null argument becomes '', so it matches only
            // rows whose column holds an empty string.
            string deleteQuery = "DELETE FROM \"@CT_WMS_INU1\" WHERE \"U_ICWMSCode\" = '" + EscapeSqlValue(wmsICCode) + "' AND \"U_ItemCode\" = '" + EscapeSqlValue(itemCode) + "' AND \"U_WhsCode\" = '" + EscapeSqlValue(whsCode) + "' AND \"U_BinAbs\" = '" + EscapeSqlValue(binAbs) + "'";
            conn.ExecuteQuery(deleteQuery);
        }

        // HEADER BO
        public static SimpleBusinessItem LoadHeaderUDFToBO(WMSConnection conn, string wmsICCode)
        {
            // Returns an empty item rather than null when no rows exist. Each stored row becomes
            // one name/value property in Header.
            SimpleBusinessItem bo = new SimpleBusinessItem();

            string query = "SELECT \"U_UDFName\", \"U_UDFValue\" FROM \"@CT_WMS_OINU\" WHERE \"U_ICWMSCode\" = '" + EscapeSqlValue(wmsICCode) + "'";
            var qM = new QueryManager();
            qM.CommandText = query;
            using (var rs = qM.Execute(conn.Token))
            {
                if (rs.RecordCount > 0)
                {
                    // The loop runs RecordCount times and reads the current row before MoveNext.
                    // Without MoveNext, every pass would read the first row again.
                    for (int rowIndex = 0; rowIndex < rs.RecordCount; rowIndex++)
                    {
                        bo.Header.Add(new BusinessProperty()
                        {
                            Name = rs.Fields.Item("U_UDFName").Value,
                            Value = rs.Fields.Item("U_UDFValue").Value
                        });
                        rs.MoveNext();
                    }
                }
            }
            return bo;
        }

        /// <summary>
        /// Uses the same query as LoadHeaderUDFToBO, but builds typed models. ICWMSCode is filled
        /// from the argument because the query does not select it.
        /// </summary>
        public static IEnumerable<InventoryCountingHeaderUDF> LoadHeaderUDF(string token, string wmsICCode)
        {
            List<InventoryCountingHeaderUDF> headerUdfs = new List<InventoryCountingHeaderUDF>();
            string query = "SELECT \"U_UDFName\", \"U_UDFValue\" FROM \"@CT_WMS_OINU\" WHERE \"U_ICWMSCode\" = '" + EscapeSqlValue(wmsICCode) + "'";
            var qM = new QueryManager();
            qM.CommandText = query;

            using (var rs = qM.Execute(token))
            {
                if (rs.RecordCount > 0)
                {
                    for (int rowIndex = 0; rowIndex < rs.RecordCount; rowIndex++)
                    {
                        InventoryCountingHeaderUDF bo = new InventoryCountingHeaderUDF();
                        bo.ICWMSCode = wmsICCode;
                        bo.UDFName = rs.Fields.Item("U_UDFName").Value;
                        bo.UDFValue = rs.Fields.Item("U_UDFValue").Value;
                        headerUdfs.Add(bo);
                        rs.MoveNext();
                    }
                }
            }
            return headerUdfs;
        }

        // LINE BO
        public static SimpleBusinessItem LoadLineUDFToBO(WMSConnection conn, string wmsICCode, string itemCode, string whsCode, string binAbs)
        {
            // The line values also go into Header, as flat name/value pairs, because
            // SimpleBusinessItem is used here only as a property bag.
            SimpleBusinessItem bo = new SimpleBusinessItem();

            string query = "SELECT \"U_UDFName\", \"U_UDFValue\" FROM \"@CT_WMS_INU1\" WHERE \"U_ICWMSCode\" = '" + EscapeSqlValue(wmsICCode) + "' AND \"U_ItemCode\" = '" + EscapeSqlValue(itemCode) + "' AND \"U_WhsCode\" = '" + EscapeSqlValue(whsCode) + "' AND \"U_BinAbs\" = '" + EscapeSqlValue(binAbs) + "'";
            var qM = new QueryManager();
            qM.CommandText = query;
            using (var rs = qM.Execute(conn.Token))
            {
                if (rs.RecordCount > 0)
                {
                    for (int rowIndex = 0; rowIndex < rs.RecordCount; rowIndex++)
                    {
                        bo.Header.Add(new BusinessProperty()
                        {
                            Name = rs.Fields.Item("U_UDFName").Value,
                            Value = rs.Fields.Item("U_UDFValue").Value
                        });
                        rs.MoveNext();
                    }
                }
            }
            return bo;
        }

        /// <summary>
        /// Reads every line UDF row of the counting across all items, warehouses and bins. It
        /// selects the key columns too, so GetDeltaForLineUDfs can match each row to a document
        /// line.
        /// </summary>
        public static IEnumerable<InventoryCountingLineUDF> LoadLineUDF(string token, string wmsICCode)
        {
            List<InventoryCountingLineUDF> lineUdf = new List<InventoryCountingLineUDF>();

            string query = "SELECT \"U_UDFName\", \"U_UDFValue\", \"U_ItemCode\", \"U_WhsCode\", \"U_BinAbs\" FROM \"@CT_WMS_INU1\" WHERE \"U_ICWMSCode\" = '" + EscapeSqlValue(wmsICCode) + "' ";
            var qM = new QueryManager();
            qM.CommandText = query;
            using (var rs = qM.Execute(token))
            {
                if (rs.RecordCount > 0)
                {
                    for (int rowIndex = 0; rowIndex < rs.RecordCount; rowIndex++)
                    {
                        InventoryCountingLineUDF bo = new InventoryCountingLineUDF();
                        bo.ICWMSCode = wmsICCode;
                        bo.UDFName = rs.Fields.Item("U_UDFName").Value;
                        bo.UDFValue = rs.Fields.Item("U_UDFValue").Value;
                        bo.ItemCode = rs.Fields.Item("U_ItemCode").Value;
                        bo.WhsCode = rs.Fields.Item("U_WhsCode").Value;
                        bo.BinAbs = rs.Fields.Item("U_BinAbs").Value;
                        lineUdf.Add(bo);
                        rs.MoveNext();
                    }
                }
            }
            return lineUdf;
        }

        /// <summary>
        /// Adds one aliased column per custom field. A field named Shift adds , "U_Shift" AS
        /// "Shift", so the result column carries the bare name that GetDeltaForHeaderUDfs looks up
        /// with Header[udf.UDFName].
        /// </summary>
        public static IEnumerable<SimpleBusinessItem> GetDataFromOINC(string token, string wmsICCode,
          List<ICustomField> udfs)
        {
            List<SimpleBusinessItem> sbList = new List<SimpleBusinessItem>();
            string udfsString = string.Empty;
            foreach (var customField in udfs)
            {
                udfsString = udfsString + ", \"U_" + customField.GetName() + "\" AS \"" + customField.GetName() + "\"";
            }

            // Returns one item per OINC row whose U_WMSCode equals the code. With an empty udfs
            // list, only DocEntry and U_WMSCode are returned.
            string query = "SELECT \"DocEntry\", \"U_WMSCode\" " + udfsString + " FROM \"OINC\" WHERE \"U_WMSCode\" = '" + EscapeSqlValue(wmsICCode) + "'";

            var qM = new QueryManager();
            qM.CommandText = query;

            using (var rs = qM.Execute(token))
            {
                if (rs.RecordCount > 0)
                {
                    for (int rowIndex = 0; rowIndex < rs.RecordCount; rowIndex++)
                    {
                        var sb = new SimpleBusinessItem();
                        // Every result column is copied into Header in result order. Date columns
                        // are tagged BODate, and other columns keep the default DataType.
                        for (int fieldIndex = 0; fieldIndex < rs.Fields.Count; fieldIndex++)
                        {
                            if (rs.Fields.Item(fieldIndex).Type == BoFieldTypes.db_Date)
                            {
                                sb.Header.Add(new BusinessProperty()
                                {
                                    Name = rs.Fields.Item(fieldIndex).Name,
                                    Value = rs.Fields.Item(fieldIndex).Value,
                                    DataType = PropertyDataType.BODate
                                });

                            }
                            else
                            {
                                sb.Header.Add(new BusinessProperty()
                                {
                                    Name = rs.Fields.Item(fieldIndex).Name,
                                    Value = rs.Fields.Item(fieldIndex).Value,

                                });

                            }
                        }

                        sbList.Add(sb);
                        rs.MoveNext();
                    }
                }
            }

            return sbList;
        }

        /// <summary>
        /// Works like GetDataFromOINC, but joins each document to its lines, so one item is
        /// returned per INC1 line. The custom columns are read from the line alias i1.
        /// </summary>
        public static IEnumerable<SimpleBusinessItem> GetDataFromINC1(string token, string wmsICCode, List<ICustomField> udfs)

        {
            List<SimpleBusinessItem> sbList = new List<SimpleBusinessItem>();
            string udfsString = string.Empty;
            foreach (var customField in udfs)
            {
                udfsString = udfsString + ", i1.\"U_" + customField.GetName() + "\" AS \"" + customField.GetName() + "\"";
            }

            // COALESCE turns a missing BinEntry into '-1'. A line without a bin therefore matches
            // a stored BinAbs of "-1" in GetDeltaForLineUDfs.
            string query = @"SELECT h.""DocEntry"", i1.""LineNum"", i1.""ItemCode"", i1.""WhsCode"", COALESCE(i1.""BinEntry"", '-1') AS ""BinEntry"", h.""U_WMSCode"" " + udfsString + @" 
FROM ""OINC"" h
JOIN ""INC1"" i1 ON i1.""DocEntry"" = h.""DocEntry""
WHERE h.""U_WMSCode"" = '" + EscapeSqlValue(wmsICCode) + "'";

            var qM = new QueryManager();
            qM.CommandText = query;

            using (var rs = qM.Execute(token))
            {
                if (rs.RecordCount > 0)
                {
                    for (int rowIndex = 0; rowIndex < rs.RecordCount; rowIndex++)
                    {
                        var sb = new SimpleBusinessItem();
                        for (int fieldIndex = 0; fieldIndex < rs.Fields.Count; fieldIndex++)
                        {
                            // Date columns are tagged BODate, as in GetDataFromOINC. Other columns
                            // keep the default DataType.
                            if (rs.Fields.Item(fieldIndex).Type == BoFieldTypes.db_Date)
                            {
                                sb.Header.Add(new BusinessProperty()
                                {
                                    Name = rs.Fields.Item(fieldIndex).Name,
                                    Value = rs.Fields.Item(fieldIndex).Value,
                                    DataType = PropertyDataType.BODate
                                });

                            }
                            else
                            {
                                sb.Header.Add(new BusinessProperty()
                                {
                                    Name = rs.Fields.Item(fieldIndex).Name,
                                    Value = rs.Fields.Item(fieldIndex).Value,

                                });

                            }
                        }

                        sbList.Add(sb);
                        rs.MoveNext();
                    }
                }
            }

            return sbList;
        }

        /// <summary>
        /// For each stored header UDF, selects every OINC row whose current value differs, using a
        /// case-insensitive string compare. Example: stored Shift=B, document 10 holds "b",
        /// document 11 holds "A". Document 10 counts as equal and is skipped, and document 11 gets
        /// a delta setting Shift to B.
        /// </summary>
        internal static IEnumerable<OINCUDFDelta> GetDeltaForHeaderUDfs(IEnumerable<InventoryCountingHeaderUDF> headerUdfs, IEnumerable<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem> oincData)
        {
            List<OINCUDFDelta> lista = new List<OINCUDFDelta>();

            foreach (var udf in headerUdfs)
            {
                var oincRow = oincData.Where(x => !x.Header[udf.UDFName].ToString().Equals(udf.UDFValue, StringComparison.InvariantCultureIgnoreCase));

                foreach (var block in oincRow)
                {
                    // Looks up an existing delta by DocEntry, so a document that differs in
                    // several fields gets one delta listing all of them instead of one delta per
                    // field.
                    var itemToUpdate = lista.Where(x => x.OINCDocEntry == block.Header["DocEntry"]).FirstOrDefault();

                    if (itemToUpdate == null)
                    {
                        itemToUpdate = new OINCUDFDelta();
                        itemToUpdate.OINCDocEntry = block.Header["DocEntry"];
                        itemToUpdate.UDFs = new List<InventoryCountingHeaderUDF>();
                        InventoryCountingHeaderUDF headerUDFToUpdate = new InventoryCountingHeaderUDF();
                        headerUDFToUpdate.UDFName = udf.UDFName;
                        headerUDFToUpdate.UDFValue = udf.UDFValue;

                        itemToUpdate.UDFs.Add(headerUDFToUpdate);
                        lista.Add(itemToUpdate);
                    }
                    else
                    {
                        InventoryCountingHeaderUDF headerUDFToUpdate = new InventoryCountingHeaderUDF();
                        headerUDFToUpdate.UDFName = udf.UDFName;
                        headerUDFToUpdate.UDFValue = udf.UDFValue;
                        itemToUpdate.UDFs.Add(headerUDFToUpdate);
                    }

                }
            }

            return lista;
        }

        /// <summary>
        /// For each distinct DocEntry, loads the document through the service, writes every changed
        /// field and calls Update once. The passed-in params object is changed, so after the call
        /// its DocumentEntry holds the last entry processed. The passed-in header is replaced by
        /// each Get.
        /// </summary>
        internal static void SaveOINCUDFS(IEnumerable<OINCUDFDelta> delta, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            var uniqueOINCDocEntries = delta.Select(x => x.OINCDocEntry).Distinct();

            foreach (var oincDocEntry in uniqueOINCDocEntries)
            {
                inventoryCountingParams.DocumentEntry = oincDocEntry;
                inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);

                // FirstOrDefault is enough here because GetDeltaForHeaderUDfs builds at most one
                // delta per DocEntry, and that delta holds all its fields.
                foreach (var item in delta.Where(x => x.OINCDocEntry == oincDocEntry).FirstOrDefault().UDFs)
                {
                    // The stored value is assigned as is, with no conversion by field type, unlike
                    // in SaveINC1UDFS.
                    inventoryCountingHeader.UserFields.Item("U_" + item.UDFName).Value = item.UDFValue;
                }

                inventoryCountingService.Update(inventoryCountingHeader);
            }

        }

        /// <summary>
        /// For each stored line UDF, takes only the first INC1 row that matches its item, warehouse
        /// and bin and holds a different value. ItemCode and WhsCode use Equals' default
        /// case-sensitive compare. BinEntry and the value compare ignore case.
        /// </summary>
        internal static IEnumerable<INC1UDFDelta> GetDeltaForLineUDfs(IEnumerable<InventoryCountingLineUDF> lineUdfs, IEnumerable<SimpleBusinessItem> inc1Data)
        {
            List<INC1UDFDelta> lista = new List<INC1UDFDelta>();
            foreach (var udf in lineUdfs)
            {
                SimpleBusinessItem inc1RowToUpdate = null;

                inc1RowToUpdate = inc1Data.Where(x => !x.Header[udf.UDFName].ToString().Equals(udf.UDFValue, StringComparison.InvariantCultureIgnoreCase)
                                                        && x.Header.GetValue<string>("ItemCode").Equals(udf.ItemCode)
                                                        && x.Header.GetValue<string>("WhsCode").Equals(udf.WhsCode)
                                                        && x.Header["BinEntry"].ToString().Equals(udf.BinAbs, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                if (inc1RowToUpdate != null)
                {
                    // The grouping key is DocEntry plus LineNum, so one delta collects every
                    // changed field of a single document line.
                    var itemToUpdate = lista.Where(x => x.OINCDocEntry == inc1RowToUpdate.Header["DocEntry"] && x.OINCLineNum == inc1RowToUpdate.Header["LineNum"]).FirstOrDefault();

                    if (itemToUpdate == null)
                    {
                        itemToUpdate = new INC1UDFDelta();
                        itemToUpdate.OINCDocEntry = inc1RowToUpdate.Header["DocEntry"];
                        itemToUpdate.OINCLineNum = inc1RowToUpdate.Header["LineNum"];
                        itemToUpdate.UDFs = new List<InventoryCountingLineUDF>();
                        InventoryCountingLineUDF lineUDFToUpdate = new InventoryCountingLineUDF();
                        lineUDFToUpdate.UDFName = udf.UDFName;
                        lineUDFToUpdate.UDFValue = udf.UDFValue;

                        itemToUpdate.UDFs.Add(lineUDFToUpdate);
                        lista.Add(itemToUpdate);
                    }
                    else
                    {
                        InventoryCountingLineUDF headerUDFToUpdate = new InventoryCountingLineUDF();
                        headerUDFToUpdate.UDFName = udf.UDFName;
                        headerUDFToUpdate.UDFValue = udf.UDFValue;
                        itemToUpdate.UDFs.Add(headerUDFToUpdate);
                    }
                }
            }

            return lista;
        }

        /// <summary>
        /// Groups the deltas by DocEntry so each document is fetched once. All of its lines are
        /// edited in memory before one Update.
        /// </summary>
        internal static void SaveINC1UDFS(IEnumerable<INC1UDFDelta> delta, InventoryCountingsService inventoryCountingService, InventoryCountingParams inventoryCountingParams, CylaLia.BaseLayer.DI.InventoryCounting inventoryCountingHeader)
        {
            var uniqueOINCDocEntries = delta.Select(x => x.OINCDocEntry).Distinct();

            foreach (var oincDocEntry in uniqueOINCDocEntries)
            {
                inventoryCountingParams.DocumentEntry = oincDocEntry;
                inventoryCountingHeader = inventoryCountingService.Get(inventoryCountingParams);
                var docLines = inventoryCountingHeader.InventoryCountingLines;

                foreach (var item in delta.Where(x => x.OINCDocEntry == oincDocEntry))
                {
                    int lineNum = item.OINCLineNum;
                    // The lines collection of the loaded document and the stored LineNum are
                    // passed to GetExistingInventoryCountingLine to get the line to edit.
                    var existingDocLine = InventoryCountingSerivice.GetExistingInventoryCountingLine(docLines, lineNum);

                    foreach (var udf in item.UDFs)
                    {
                        var field = existingDocLine.UserFields.Item("U_" + udf.UDFName);
                        switch (field.Type)
                        {
                            case BoFieldTypes.db_Numeric:
                                field.Value = Convert.ToInt32(udf.UDFValue);
                                break;
                            case BoFieldTypes.db_Float:
                                field.Value = Convert.ToDouble(udf.UDFValue);
                                break;
                            case BoFieldTypes.db_Alpha:
                                field.Value = Convert.ToString(udf.UDFValue);
                                break;
                            // Date and other field types get the stored value without conversion.
                            default:
                                field.Value = udf.UDFValue;
                                break;
                        }
                    }
                }

                // One Update per document, after every delta line for that DocEntry has been set.
                inventoryCountingService.Update(inventoryCountingHeader);
            }

        }
    }
}
