/*
 * Builds lists of bin IDs for an item in a warehouse and refreshes the cached name and inventory
 * unit of an item. The three list methods run a query chosen by the session token and copy the
 * first column of each row, in row order, into a list of ints. The two update methods load the
 * item through the company connection for the token and write one value into a static cache keyed
 * by item code.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Gathers the bins the item is in now or was in before, as returned by the query.
        /// </summary>
        public static List<int> GetItemCurrentAndHistoricalBinLocation(string token, string itemCode, string whsCode)
        {
            List<int> tmp = new List<int>();
            CTRecordset rs = Queries.Query.Queries.GetItemCurrentAndHistoricalBinLocation(token, itemCode, whsCode);
            try
            {
                // With no rows the loop is skipped and an empty list is returned rather than null.
                if (rs.RecordCount > 0)
                {
                    // The field is fetched once, and the loop reads it again after each MoveNext,
                    // so it relies on the field following the current row.
                    ICTField f = rs.Fields.Item(0);
                    while (!rs.EoF)
                    {
                        tmp.Add(f.Value);
                        rs.MoveNext();
                    }
                }
                // Frees the recordset only after every row has been read.
                rs.CleanMemory();
            }
            catch (Exception ex)
            {
                // Keeps the original message and passes the caught exception on as the inner
                // exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
            }
            return tmp;
        }
        /// <summary>
        /// Same pattern as the bin-history method, but the query returns bins holding stock, in
        /// LIFO order.
        /// </summary>
        public static List<int> GetItemLIFOBinsWitnOnHandQty(string token, string itemCode, string whsCode)
        {

            List<int> tmp = new List<int>();
            try
            {
                CTRecordset rs = Queries.Query.Queries.GetItemLIFOBinsWitnOnHandQty(token, itemCode, whsCode);
                if (rs.RecordCount > 0)
                {
                    ICTField f = rs.Fields.Item(0);
                    while (!rs.EoF)
                    {
                        tmp.Add(f.Value);
                        rs.MoveNext();
                    }
                }
                rs.CleanMemory();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
            }
            return tmp;
        }
        /// <summary>
        /// Same pattern, with bins holding stock in FIFO order; the list keeps the query's row
        /// order.
        /// </summary>
        public static List<int> GetItemFIFOBinsWitnOnHandQty(string token, string itemCode, string whsCode)
        {
            List<int> tmp = new List<int>();
            try
            {
                CTRecordset rs = Queries.Query.Queries.GetItemFIFOBinsWitnOnHandQty(token, itemCode, whsCode);
                if (rs.RecordCount > 0)
                {
                    ICTField f = rs.Fields.Item(0);
                    while (!rs.EoF)
                    {
                        tmp.Add(f.Value);
                        rs.MoveNext();
                    }
                }
                rs.CleanMemory();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
            }
            return tmp;
        }
        public static void UpdateItemName(string Token, string itemCode)
        {


            Items item = null;
            try
            {
                // Each call gets a new item business object from the company bound to the token.
                item = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as Items;
                item.GetByKey(itemCode);
                string ItemName = item.ItemName;
                // Replaces the cached name, or adds it when the item is not cached yet.
                ItemNames[itemCode] = ItemName;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Same steps as UpdateItemName, but it refreshes the cached inventory unit of measure
        /// instead.
        /// </summary>
        public static void UpdatingItemInventoryUOM(string Token, string itemCode)
        {


            Items item = null;
            try
            {
                item = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as Items;
                item.GetByKey(itemCode);
                string NewIUOM = item.InventoryUOM;
                // Same rule as the name cache: the unit is replaced, or added when not cached yet.
                InventoryUOM[itemCode] = NewIUOM;
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
