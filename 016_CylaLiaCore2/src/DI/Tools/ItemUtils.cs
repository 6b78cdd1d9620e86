/*
 * Static helpers that look up item and employee data through QueryManager simple queries, each
 * scoped by the caller's Token. Each lookup builds a single-table query, runs it with positional
 * parameters, and reads the first columns of the result. Holiday info and quantity precision are
 * loaded on first use into static fields. Later calls return the cached value whatever Token they
 * pass.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
namespace CylaLia.Core2.DI.Tools
{
    [PostSharp.Patterns.Diagnostics.Log]

    public partial class ItemUtils
    {
        internal Dictionary<string, System.Threading.Timer> timerList;        
        private static HolidaysInfo _hinfo;
        /// <summary>
        /// The value -1 means "not loaded yet". GetQuantity_Precision replaces it with the first
        /// query result.
        /// </summary>
        private static int _Quantity_Precision = -1;
        private static string _localCurrency;
        private static ConcurrentDictionary<string, string> _itemNames = new ConcurrentDictionary<string, string>();
        private static ConcurrentDictionary<string, string> _IUOM = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Check if ItemCode is MRP Item
        /// </summary>
        /// <param name="Token">Any non empty string</param>
        public static bool IsMRPMakeItem(string Token, string ItemCode)
        {
            // The catch blocks use a bare throw, so query errors reach the caller unchanged with
            // their original stack trace.
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields(new string[] { "ItemCode" });
                // The value array passed below lines up with these fields by position: ItemCode
                // gets the argument, and PlaningSys and PrcrmntMtd both get "M".
                qm.SetSimpleWhereFields(new string[] { "ItemCode", "PlaningSys", "PrcrmntMtd" });
                using (var recordSet = qm.ExecuteSimpleParameters(Token, new object[] { ItemCode, "M", "M" }))
                {
                    // Only exactly one matching row gives true. An unknown item, or one with
                    // another planning or procurement setting, gives false.
                    return recordSet.RecordCount == 1;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Employee Name by ID
        /// </summary>
        /// <param name="Token">Any non empty string</param>
        /// <param name="EmplID">Employee ID</param>
        public static string GetEmplName(string Token, int EmplID)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OHEM";
                qm.SetSimpleResultFields(new string[] { "firstName", "lastName" });
                qm.SetSimpleWhereFields(new string[] { "empID" });
                using (var recordSet = qm.ExecuteSimpleParameters(Token, new object[] { EmplID }))
                {
                    // A missing employee yields an empty string, not null. Otherwise the names are
                    // joined by a space, so "Ana" and "Lee" become "Ana Lee".
                    if (recordSet.RecordCount == 0) return "";
                    else return string.Format("{0} {1}",recordSet.Fields.Item(0).Value ,recordSet.Fields.Item(1).Value);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Return HolidaysInfo class
        /// </summary>
        /// <param name="Token">Any non empty string</param>
        public static HolidaysInfo GetHolidayInfo(string Token)
        {
            try
            {
                // Only the first call builds the info. After that the same object is returned,
                // even for a different Token.
                if (_hinfo == null)
                {
                    _hinfo = HolidaysInfo.GenerateHolidayInfo(Token);
                }
                return _hinfo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Get Quantity Precision
        /// </summary>
        /// <param name="Token">Any non empty string</param>
        public static int GetQuantity_Precision(string Token)
        {
            try
            {
                if (_Quantity_Precision == -1)
                {
                    var recordSet = Query.Queries.GetQuantityPrecision(Token);
                    // The first field of the precision query becomes the cached value, so -1 is no
                    // longer seen after a successful load.
                    _Quantity_Precision = recordSet.Fields.Item(0).Value;
                    // The record set is released once its value has been copied into the static
                    // field.
                    recordSet.CleanMemory();
                }
                return _Quantity_Precision;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static double GetPurchaseBoxQty(string token, string itemCode)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITM";
                qm.SetSimpleResultFields(new string[] { "NumInBuy" });
                qm.SetSimpleWhereFields(new string[] { "ItemCode" });
                // The returned record set is not kept here; the result is read back through
                // qm.RecordSet instead.
                qm.ExecuteSimpleParameters(token, new object[] { itemCode });
                double numInBuyRatio = 1;
                // An item with no row gives a ratio of 1, so a quantity multiplied by it stays
                // unchanged. For example, an unknown item returns 1.0.
                if (qm.RecordSet.RecordCount == 0)
                    numInBuyRatio = 1;
                else
                    numInBuyRatio = qm.RecordSet.Fields.Item(0).Value;
                // The record set is released only after the ratio has been read, and before the
                // method returns.
                qm.RecordSet.CleanMemory();
                return numInBuyRatio;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
