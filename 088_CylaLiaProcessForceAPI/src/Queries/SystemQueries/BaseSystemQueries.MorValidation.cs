/*
 * Runs named SQL resources for manufacturing order checks: each method loads query text by key,
 * binds parameters and executes under the caller's token. The scalar helpers read the first row
 * and dispose the recordset themselves. The methods returning CTRecordset hand the open recordset
 * to the caller. Each call builds its own QueryManager, so no state is shared.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public double GetYieldForResource(string Token, int DocEntry, int LineNum)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetYieldForResource") };
            // Used when the query returns no rows, so a resource with no stored yield counts as
            // 100.
            double yield = 100.0;
            qm.AddParameter("DocEntry", DocEntry);
            qm.AddParameter("LineNum", LineNum);
            using (var rs = qm.Execute(Token))
            {
                if (rs.RecordCount > 0)
                    yield = rs.Fields.Item(0).Value;
            }
            return yield;
        }

        public CTRecordset GetWhsInfo(string Token, string ItemCode, string WhsCode)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetWhsInfo") };
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            // Not wrapped in using, so disposing the recordset falls to the caller.
            return qm.Execute(Token);
        }
        public CTRecordset MORUpdateValuesAddition(string token, int DocEntry)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("MORUpdateValuesAddition") };
            qm.AddParameter("DocEntry", DocEntry);
            return qm.Execute(token);
        }

        public string MORItemsValuationMethodValidation(string token, IEnumerable<string> itemCodesList)
        {
            // An empty list skips the database call and reports no offending item.
            if (!itemCodesList.Any())
                return string.Empty;

            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("MORItemsValuationMethodValidation") };
            // All codes go in as one generated IN-list value, not one parameter per item.
            qm.AddParameter("itemCodes", QueryManager.GenerateSqlInStatment(itemCodesList));
            using (var recorset = qm.Execute(token))
            {
                if (recorset.RecordCount == 0)
                    return string.Empty;

                // Only the first row's item code is returned, so when several items match, the
                // caller sees just one.
                return recorset.Fields.Item("ItemCode").Value;
            }
        }

        public CTRecordset MORSubcontactingItemsInOpenPurchaseOrderOrRequestLines(string token, int docEntry, int lineNum)
        {
            QueryManager qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("MORSubcontactingItemsInOpenPurchaseOrderOrRequestLines") };
            // DocEntry is bound as its string form, while LineNum stays an int.
            qm.AddParameter("DocEntry", docEntry.ToString());
            qm.AddParameter("LineNum", lineNum);
            return qm.Execute(token);
        }
    }
}
