/*
 * Looks up item master data for an item code and collects bin absolute entry numbers for an item
 * in a warehouse. The phantom check reads the Phantom column of OITM through a single-table
 * QueryManager lookup. The three list methods share one pattern: run a named query, read the first
 * column of each row into a List<int> in the order the rows come back, then call CleanMemory on
 * the recordset.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Queries;

using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core.DI.Tools
{
    public partial class ItemUtils
    {
       

        public static bool IsPahntomItem(string Token,string ItemCode)
        {
            QueryManager qm;
            dynamic v;
            CTRecordset rs = null;

            
            // A null or empty item code returns false without running any query.
            if (string.IsNullOrEmpty(ItemCode))
                return false;

            // The query selects Phantom from OITM where ItemCode equals the single parameter
            // passed to ExecuteSimpleParameters.
            qm = new QueryManager();
            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields(new string[] { "Phantom" });
            qm.SetSimpleWhereFields(new string[] { "ItemCode" });

            try
            {
                rs = qm.ExecuteSimpleParameters(Token, ItemCode);
                // An item code with no matching row counts as not phantom.
                if (rs.RecordCount == 0)
                    return false;
                
                v = rs.Fields.Item("Phantom").Value;
                // Only the exact value "Y" yields true, so "N", "y" or any other value gives
                // false.
                return  v == "Y"; 
            }
            finally
            {
                // Disposing in finally releases the recordset on both early returns and when
                // reading a field throws.
                if (rs != null) rs.Dispose();
            }


        }

        /// <summary>
        /// Return List of BinAbs Entry for warehouse with bin manage activated and if exists qantity > 0 (if not empty return entry 0 to list)
        /// </summary>
        public static List<int> GetItemCurrentAndHistoricalBinLocation(string token,string itemCode, string whsCode)
        {
            List<int> lstResult = new List<int>();
            // Because this call sits outside the try block, an exception from the query itself
            // reaches the caller unwrapped.
            CTRecordset rs = Query.Queries.GetItemCurrentAndHistoricalBinLocation(token, itemCode, whsCode);
            try
            {

                if (rs.RecordCount > 0)
                {
                    // The field is taken once before the loop, so each MoveNext is relied on to
                    // make the same field object report the next row's value.
                    var field = rs.Fields.Item(0);
                    while (!rs.EoF)
                    {
                        lstResult.Add(field.Value);
                        rs.MoveNext();
                    }
                }
                rs.CleanMemory();
            }
            catch (System.Exception ex)
            {
                // The new exception keeps the original message and holds the original as
                // InnerException, but callers always see the plain System.Exception type.
                throw new System.Exception(ex.Message, ex);
            }
            finally
            {
            }

            return lstResult;
        }

        /// <summary>
        /// Return List of BinAbs Entry for warehouse with bin manage activated and if exists qantity > 0
        /// </summary>
        public static List<int> GetItemLIFOBinsWitnOnHandQty(string token, string itemCode, string whsCode)
        {
            List<int> lstResult = new List<int>();
            try
            {

                // Unlike the method above, the query runs inside the try block, so its failures
                // are wrapped as well.
                CTRecordset rs = Query.Queries.GetItemLIFOBinsWitnOnHandQty(token, itemCode, whsCode);
                if (rs.RecordCount > 0)
                {
                    var field = rs.Fields.Item(0);
                    while (!rs.EoF)
                    {
                        lstResult.Add(field.Value);
                        rs.MoveNext();
                    }
                }

                rs.CleanMemory();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
            finally
            {
            }


            

            return lstResult;
        }

        /// <summary>
        /// Return List of BinAbs Entry for warehouse with bin manage activated and if exists qantity > 0
        /// </summary>
        public static List<int> GetItemFIFOBinsWitnOnHandQty(string token, string itemCode, string whsCode)
        {
            List<int> lstResult = new List<int>();
            try
            {

                // The method mirrors the LIFO variant and differs only in the query it calls.
                CTRecordset rs = Query.Queries.GetItemFIFOBinsWitnOnHandQty(token, itemCode, whsCode);
                if (rs.RecordCount > 0)
                {
                    var field = rs.Fields.Item(0);
                    while (!rs.EoF)
                    {
                        lstResult.Add(field.Value);
                        rs.MoveNext();
                    }
                }

                rs.CleanMemory();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
            finally
            {
            }




            return lstResult;
        }
    }
}
