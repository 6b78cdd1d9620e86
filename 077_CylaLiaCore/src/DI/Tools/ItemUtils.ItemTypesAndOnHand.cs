/*
 * Reads per-item settings from the OITM item table through QueryManager and CTRecordset, keyed by
 * item code and a token that is passed straight to each query. Each lookup builds a one-field
 * query or calls a prepared query, reads the first row, then releases the recordset with
 * CleanMemory. The evaluation system is mapped from a one-letter code to BoInventorySystem, and
 * stock management is read from a Y/N flag. Manage type and on-hand quantity are returned as raw
 * field values, and their public wrappers rewrap any exception.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
        /// <summary>
        /// Returns FIFO both when no row matches the item code and for any letter other than F, A,
        /// S or B, so callers cannot tell an unknown item from an unknown code. Example: a stored
        /// "A" gives bis_MovingAverage.
        /// </summary>
        [Log]
        public static BoInventorySystem GetItemEvalType(string token, string ItemCode)
        {
            try
            {
                QueryManager QM = new QueryManager();
                QM.SimpleTableName = "OITM";
                QM.SetSimpleResultFields(new string[] { "EvalSystem" });
                QM.SetSimpleWhereFields(new string[] { "ItemCode" });
                QM.ExecuteSimpleParameters(token, new object[] { ItemCode });
                try
                {
                    if (QM.RecordSet.RecordCount == 0) { 
                        return BoInventorySystem.bis_FIFO; 
                    }

                    switch ((string)QM.RecordSet.Fields.Item(0).Value)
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
                    // Runs on every return path after the query, including the empty-result and
                    // default cases, so the recordset is released before the result leaves.
                    QM.RecordSet.CleanMemory();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns true only when the flag is "Y". "N" or any other value leaves the default,
        /// false.
        /// </summary>
        [Log]
        public static bool GetItemStockType(string token,string itemCode)
        {
            try
            {
                bool isManageStok = default(bool);
                QueryManager oQueryManager = new QueryManager();
                oQueryManager.SimpleTableName = "OITM";
                oQueryManager.SetSimpleResultFields(new string[]
                {
                    "InvntItem"
                });
                oQueryManager.SetSimpleWhereFields(new string[]
                {
                    "ItemCode"
                });
                CTRecordset recordset =
                    oQueryManager.ExecuteSimpleParameters(token, new object[]
                        {
                            itemCode
                        });
                // The field is read here because the recordset is released on the next line,
                // before the comparison.
                dynamic val = recordset.Fields.Item("InvntItem").Value;
                recordset.CleanMemory();
                try
                {
                    // val is dynamic, so Equals is resolved at runtime. A value that is not one of
                    // these strings matches neither check and falls through to false.
                    if (val.Equals("Y"))
                    {
                        isManageStok = true;
                    }
                    if (val.Equals("N"))
                    {
                        isManageStok = false;
                    }
                    return isManageStok;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public static string GetItemManageType(string token, string itemcode)
        {
            try
            {
                // Any failure is rethrown as a new Exception with the same message, and the
                // original is kept as the inner exception.
                string itemFromDB = Core.DI.Tools.ItemUtils.GetItemManageTypeFromDB(token, itemcode);

                return (string)itemFromDB;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// There is no catch here, so errors from the prepared query or the cast reach the public
        /// wrapper. Only column 0 of the first row is read.
        /// </summary>
        private static string GetItemManageTypeFromDB(string Token, string itemcode)
        {
            try
            {
                CTRecordset _recordset = Core.DI.Queries.Query.Queries.GetItemManageType(Token, itemcode);
                String _returnValue = (string)(_recordset.Fields.Item(0).Value);

                _recordset.CleanMemory();

                return _returnValue;
            }
            finally { }
        }

        [Log]
        public static double GetItemOnHandAll(string token, string itemCode)
        {
            try
            {
                double itemOnHandAll = Core.DI.Tools.ItemUtils.GetItemOnHandAllFromDB(token,itemCode);
                return itemOnHandAll;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        private static double GetItemOnHandAllFromDB(string token, string itemCode)
        {
            QueryManager oQueryManager = new QueryManager();
            oQueryManager.SimpleTableName = "OITM";
            oQueryManager.SetSimpleResultFields(new string[]
            {
                    "OnHand"
            });
            oQueryManager.SetSimpleWhereFields(new string[]
            {
                    "ItemCode"
            });
            CTRecordset recordset =
                oQueryManager.ExecuteSimpleParameters(token, new object[]
                    {
                            itemCode
                    });

            // The cast unboxes the field, so it only succeeds when the value comes back as a
            // double. Otherwise it throws InvalidCastException, which GetItemOnHandAll rewraps.
            double _returnValue = (double)(recordset.Fields.Item("OnHand").Value);

            recordset.CleanMemory();

            return _returnValue;
        }
    }
}
