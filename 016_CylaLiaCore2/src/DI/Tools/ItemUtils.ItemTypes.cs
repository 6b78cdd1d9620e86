/*
 * Looks up item master data in the OITM table by item code and turns the stored codes into answers
 * the caller can use: the valuation method, whether the item is inventory-tracked, and a
 * manage-type string. Each lookup runs a query with the caller's token, reads the first field of
 * the result and then releases the record set with CleanMemory.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using System;

namespace CylaLia.Core2.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Maps the one-letter EvalSystem code to the enum. An item code with no row and any
        /// unrecognised letter both fall back to FIFO, so "A" gives moving average while "X" or a
        /// missing item gives FIFO.
        /// </summary>
        public static BoInventorySystem GetItemEvalType(string token, string ItemCode)
        {
            var queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields(new string[] { "EvalSystem" });
            queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });
            queryManager.ExecuteSimpleParameters(token, ItemCode);

            try
            {
                if (queryManager.RecordSet.RecordCount == 0)
                {
                    return BoInventorySystem.bis_FIFO;
                }

                switch ((string)queryManager.RecordSet.Fields.Item(0).Value)
                {
                    case "F":
                        return BoInventorySystem.bis_FIFO;

                    case "A":
                        return BoInventorySystem.bis_MovingAverage;

                    case "S":
                        return BoInventorySystem.bis_Standard;

                    case "B":
                        return BoInventorySystem.bis_SNB;

                    default:
                        return BoInventorySystem.bis_FIFO;
                }
            }
            finally
            {
                // Runs on every exit path, including the early return for zero rows, so the record
                // set is released once.
                queryManager.RecordSet.CleanMemory();
            }
        }

        /// <summary>
        /// Returns true only when InvntItem is "Y"; "N" and any other value leave the result false.
        /// </summary>
        public static bool GetItemStockType(string token, string itemCode)
        {
            try
            {
                bool Result = false;
                var queryManager = new QueryManager();
                queryManager.SimpleTableName = "OITM";
                queryManager.SetSimpleResultFields(new string[] { "InvntItem" });
                queryManager.SetSimpleWhereFields(new string[] { "ItemCode" });
                var r = queryManager.ExecuteSimpleParameters(token, itemCode);
                // The value is copied into a local first because the record set is released on the
                // next line.
                var inventoryItem = r.Fields.Item("InvntItem").Value;
                r.CleanMemory();
                if (inventoryItem.Equals("Y"))
                {
                    Result = true;
                }

                if (inventoryItem.Equals("N"))
                {
                    Result = false;
                }

                return Result;
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }
        }

        public static string GetItemManageType(string token, string itemcode)
        {
            try
            {
                return GetItemManageTypeFromDB(token, itemcode);
            }
            catch (Exception ex)
            {
                // The new exception keeps the original message and carries the original as its
                // inner exception.
                throw new Exception(ex.Message, ex);
            }
        }

        private static string GetItemManageTypeFromDB(string Token, string itemcode)
        {
            try
            {
                var ManageType = Query.Queries.GetItemManageType(Token, itemcode);
                // The value must be a string or null, or the cast throws.
                String Result = (String)(ManageType.Fields.Item(0).Value);
                ManageType.CleanMemory();
                return Result;
            }
            finally
            {
            }
        }
    }
}
