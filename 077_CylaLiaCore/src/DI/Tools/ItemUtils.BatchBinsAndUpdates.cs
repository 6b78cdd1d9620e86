using CylaLia.Core.DI.Queries;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.Core.DI.Tools
{
    /// <summary>
    ///  Set of methods and properties to help with Item control and  data
    /// </summary>
    /// <version>2.10</version>
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns , List of bin entries, for item with available quantity in bins sorted by ABSETNRY (LIFO for Fifo Warehouses).
        /// </summary>
        /// <param name="token">Connection token</param>
        /// <param name="itemCode">Item code</param>
        /// <param name="whsCode">Warehouse code</param>
        /// <returns>List of Integers (abs entry)</returns>
        /// <version>2.10</version>
        public static List<int> GetItemLIFOBinsWitnOnHandQty(string token, string itemCode, string batchCode, string whsCode)
        {
            try
            {
                List<int> R = new List<int>();
                Database.CTRecordset rs = Query.Queries.GetItemLIFOBinsWitnOnHandQty(token, itemCode, batchCode, whsCode);
                    // The field is taken once and read on each pass, so every value comes from
                    // column 0 of the current row; a query with no rows yields an empty list, not
                    // null.
                    if (rs.RecordCount > 0)
                    {
                        Database.ICTField f = rs.Fields.Item(0);
                        while (!rs.EoF)
                        {
                            R.Add(f.Value);
                            rs.MoveNext();
                        }
                    }
                // Cleanup is reached only when reading succeeds; an exception skips it and is
                // rethrown with the same message and the original as inner exception.
                rs.CleanMemory();
                return R;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns List of bin entries, for item with available quantity in bins sorted by ABSETNRY (FIFO for Fifo Warehouses).
        /// </summary>
        /// <param name="token">Connection token</param>
        /// <param name="itemCode">Item code</param>
        /// <param name="whsCode">Warehouse code</param>
        /// <returns>List of Integers (abs entry)</returns>
        /// <version>2.10</version>
        public static List<int> GetItemFIFOBinsWitnOnHandQty(string token, string itemCode, string batchCode, string whsCode)
        {
            try
            {
                List<int> R = new List<int>();
                Database.CTRecordset rs = Query.Queries.GetItemFIFOBinsWitnOnHandQty(token, itemCode, batchCode, whsCode);
                    // Same reading loop as the LIFO variant; the order of the returned entries is
                    // the order the FIFO query returns.
                    if (rs.RecordCount > 0)
                    {
                        Database.ICTField f = rs.Fields.Item(0);
                        while (!rs.EoF)
                        {
                            R.Add(f.Value);
                            rs.MoveNext();
                        }
                    }
                rs.CleanMemory();
                return R;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Update item name in Inventory Manger, based on operation code in task
        /// </summary>
        /// <param name="itemCode"></param>
        /// <version>2.8</version>
        public static void UpdateItemName(string itemCode)
        {
            SAPbobsCOM.Items itm = (SAPbobsCOM.Items)Connection.ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oItems);
            // The GetByKey result is not checked, so for a missing code the name read next comes
            // from an unloaded object.
            itm.GetByKey(itemCode);
            string name = itm.ItemName;
            // Replaces the cached name, or adds it when the code is not cached yet.
            ItemNames[itemCode] = name;
        }

        /// <summary>
        /// Update item inventory UOM in the object Inventory Managment (UOMS sheet)
        /// </summary>
        /// <param name="itemCode"></param>
        /// <version>2.10</version>
        public static void UpdatingItemInventoryUOM(string itemCode)
        {
            SAPbobsCOM.Items itm = (SAPbobsCOM.Items)Connection.ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oItems);
            itm.GetByKey(itemCode);
            string uom = itm.InventoryUOM;
            // Replaces the cached unit, or adds it when the code is not cached yet.
            InventoryUOM[itemCode] = uom;
        }
        /// <summary>
        /// Get the serial unique reference key on item master data
        /// </summary>
        /// <param name="Tokem">Connection token</param>
        /// <returns>SerialUniqueBy</returns>
        /// <version>2.9</version>
        public static SerialUniqueBy GetSerialUniqueBy(string Tokem)
        {
            string r;
            SerialUniqueBy x;
            try
            {
                r = Query.Queries.GetSerialUniqueBy(Tokem);
                // Codes "2", "3" and "4" map to the unique-by fields; any other result, including
                // null, falls to None rather than failing.
                switch (r)
                {
                    case "2":
                        x = SerialUniqueBy.MnfSerial;
                        break;
                    case "3":
                        x = SerialUniqueBy.SerialNumber;
                        break;
                    case "4":
                        x = SerialUniqueBy.LotNumber;
                        break;
                    default:
                        x = SerialUniqueBy.None;
                        break;
                }

                return x;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
