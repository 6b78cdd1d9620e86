/*
 * Four lookups each load a named query text from the resources, bind their arguments by name, run
 * it under the caller's token and read the resulting recordset row by row into a new collection.
 * The batch and serial quantity lookups build dictionaries from the first two columns, while the
 * other two collect only the first column into integer lists. Each recordset is disposed by its
 * using block before the collection is returned, and no state is shared between calls.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// Dictionary Quantity represented by WhsCode
        /// Key : WhsCode
        /// Value : Quantity
        /// </summary>
        /// <param name="ItemCode">mandatory</param>
        /// <param name="DistNumber">mandatory</param>
        /// <returns>Key WhsCode, Value Quantity</returns>
        public Dictionary<string, double> GetBatchQuantity(string token,string ItemCode, string DistNumber)
        {
            
            // Dictionary.Add throws on a repeated key, so the query must return each warehouse
            // code at most once; no rows gives an empty dictionary, not null.
            Dictionary<string, double> whsQuantities = new Dictionary<string, double>();
            // The resource key must match an entry in the query resources, or no command text is
            // found.
            QueryManager qb = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBatchQuantity")
            };
            // Parameter names must match the placeholders used in the query text.
            qb.AddParameter("ItemCode", ItemCode);
            qb.AddParameter("DistNumber", DistNumber);

            // The using block disposes the recordset even when Add throws part way through the
            // rows.
            using (CTRecordset recordset = qb.Execute(token))
            {
                while (!recordset.EoF)
                {
                    // Column order matters: the first column becomes the key and the second the
                    // quantity.
                    whsQuantities.Add(recordset.Fields.Item(0).Value, recordset.Fields.Item(1).Value);
                    // Without MoveNext, EoF never turns true and the loop adds the same row again.
                    recordset.MoveNext();
                }
            }
            return whsQuantities;
        }

        /// <summary>
        /// Dictionary Quantity represented by WhsCode
        /// Key : WhsCode
        /// Value : Quantity
        /// </summary>
        /// <param name="ItemCode">mandatory</param>
        /// <param name="SysNumber">mandatory</param>
        /// <returns>Key WhsCode, Value Quantity</returns>
        public Dictionary<string, double> GetSerialNumberQuantity(string token, string ItemCode, int SysNumber)
        {
            // Same reading as the batch lookup; a repeated warehouse code in the result throws.
            Dictionary<string, double> whsQuantities = new Dictionary<string, double>();
            QueryManager qb = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetSerialNumberQuantity")
            };
            qb.AddParameter("ItemCode", ItemCode);
            qb.AddParameter("SysNumber", SysNumber);

            using (CTRecordset recordset = qb.Execute(token))
            {
                while (!recordset.EoF)
                {
                    whsQuantities.Add(recordset.Fields.Item(0).Value, recordset.Fields.Item(1).Value);
                    recordset.MoveNext();
                }
            }
            return whsQuantities;
        }

        /// <param name="ItemCode">mandatory</param>
        /// <param name="WhsCode">optional</param>
        public List<int> GetSerialNumbersFromWarehouse(string token, string ItemCode, string WhsCode)
        {
            List<int> sysNumbers = new List<int>();
            QueryManager qb = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetSerialNumbersFromWarehouse")
            };
            qb.AddParameter("ItemCode", ItemCode);
            // WhsCode is documented as optional and is passed on exactly as given, so its meaning
            // when null or empty rests on the query text.
            qb.AddParameter("WhsCode", WhsCode);

            using (CTRecordset recordset = qb.Execute(token))
            {
                while (!recordset.EoF)
                {
                    // Rows are appended in the order the query returns them, and repeated numbers
                    // are kept.
                    sysNumbers.Add(recordset.Fields.Item(0).Value);
                    recordset.MoveNext();
                }
            }
            return sysNumbers;
        }


        /// <summary>
        /// Gets list of Production Issues that are selected by user to manual close process
        /// </summary>
        /// <param name="MorEntry">- mandatory</param>
        /// <returns>List with PickOrders Entries</returns>
        public List<int> PickOrdersToClose(string Token, int MorEntry)
        {
            List<int> PasLines = new List<int>();
            QueryManager qb = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("PickOrdersToClose")
            };
            qb.AddParameter("MorEntry", MorEntry);
            using (CTRecordset recordset = qb.Execute(Token))
            {
                // A query with no rows leaves the list empty rather than null.
                while (!recordset.EoF)
                {
                    PasLines.Add(recordset.Fields.Item(0).Value);
                    recordset.MoveNext();
                }
            }
            return PasLines;
        }
    }
}
