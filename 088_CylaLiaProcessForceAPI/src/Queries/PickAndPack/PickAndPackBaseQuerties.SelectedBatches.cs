/*
 * Runs pick-and-pack lookups through QueryManager. Each method loads its SQL text from
 * PickAndPackResourceManager by a resource key and binds named parameters to it. One method checks
 * whether any given serial or batch number appears on picked items and reports the first matching
 * row. Another returns a bin-quantity recordset for a batch-managed item, and the third returns
 * the query text without running it. List inputs become IN-clause text through
 * QueryManager.GenerateSqlInStatment.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.PickAndPack;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public partial class PickAndPackBaseQuerties
    {
        /// <summary>
        /// Returns true with the first matching row's values, or false with four empty strings; the
        /// out tuple is assigned on both paths.
        /// </summary>
        [Log]
        public bool CheckIfThereIsSerialAtPickedItemsOfPickReceipt(string token, List<string> mnfSerials , List<string> intSerials , List<string> batchIds  ,out Tuple<string, string, string, string> firstValues)
        {
            // Any empty list gets one fixed 40-character value so that each IN list has at least
            // one entry; this changes the caller's own list.
            if (mnfSerials.Count == 0)
            {
                mnfSerials.Add("0123456789012345678901234567890123456789");
            }
            if (intSerials.Count == 0)
            {
                intSerials.Add("0123456789012345678901234567890123456789");
            }
            if (batchIds.Count == 0)
            {
                batchIds.Add("0123456789012345678901234567890123456789");
            }
            QueryManager qm = new QueryManager();
            string sql = PickAndPackResourceManager.GetResurce("CheckIfThereIsSerialAtPickedItemsOfPickReceipt");
            qm.CommandText = sql;
            qm.AddParameter("mnfNumbers", QueryManager.GenerateSqlInStatment(mnfSerials));
            qm.AddParameter("distNumbers", QueryManager.GenerateSqlInStatment(intSerials));
            qm.AddParameter("lotNumbers", QueryManager.GenerateSqlInStatment(batchIds));
            using (CTRecordset recordSet = qm.Execute(token))
            {
                if (recordSet.RecordCount > 0)
                {
                    // Only the first row is read. The tuple order is distribution number,
                    // manufacturer number, lot number, then DocNum, which differs from the
                    // parameter order above.
                    recordSet.MoveFirst();
                    var a = recordSet.Fields.Item("U_SnDistNumber").Value;
                    var b = recordSet.Fields.Item("U_SnMnfNumber").Value;
                    var c = recordSet.Fields.Item("U_SnLotNumber").Value;
                    var d = recordSet.Fields.Item("DocNum").Value;
                    firstValues = new Tuple<string, string, string, string>(a.ToString(), b.ToString(), c.ToString(), d.ToString());
                    return true;
                }
                else
                {
                    firstValues = new Tuple<string, string, string, string>("", "", "", "");
                    return false;
                }
            }
        }

        /// <summary>
        /// The recordset is returned without being disposed, so the caller owns it and must dispose
        /// it.
        /// </summary>
        [Log]
        public CTRecordset BinQtyForItemManagedByBatches(string tokem , string DistNumber, string ItemCode, string WhsCode , int PODocEntry)
        {
            QueryManager qm = new QueryManager();
            string sql = PickAndPackResourceManager.GetResurce("BinQtyForItemManagedByBatches");
            qm.CommandText = sql;
            qm.AddParameter("DistNumber", DistNumber);
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            qm.AddParameter("PODocEntry", PODocEntry);
            return qm.Execute(tokem);
        }

        [Log]
        public string GetInformationsForSelectedBatches(string itemCode, List<string> batches)
        {
            QueryManager qm = new QueryManager();
            string sql = PickAndPackResourceManager.GetResurce("GetInformationsForSelectedBatches");
            qm.CommandText = sql;
            qm.AddParameter("itemCode", itemCode);
            qm.AddParameter("batches", QueryManager.GenerateSqlInStatment(batches));

            // No query is executed and no token is used; the caller receives the text from
            // GetPreparedSQL instead.
            var preparedSql = qm.GetPreparedSQL();
            return preparedSql;
        }
    }
}
