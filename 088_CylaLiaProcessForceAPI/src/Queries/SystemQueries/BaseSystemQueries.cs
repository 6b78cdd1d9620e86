/*
 * Runs stored database commands for items, batches, column settings and user fields. Each method
 * fetches command text from QueryResourceManager under a key equal to its own name, binds its
 * arguments as named parameters on a new QueryManager, executes it with the caller's token and
 * returns the CTRecordset. No state is shared between calls, so the methods can run in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    [Log]
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// Both update methods bind only ItemCode, so the command text stored under each key
        /// decides which values change.
        /// </summary>
        public CTRecordset UpdateItemCostingDetailsFixedAndVariableValues(string token, string itemCode)
        {
            var qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("UpdateItemCostingDetailsFixedAndVariableValues") };

            qm.AddParameter("ItemCode", itemCode);
            var recordSet = qm.Execute(token);
            return recordSet;
        }

        public CTRecordset UpdateItemRolledCostsFixedAndVariableValues(string token, string itemCode)
        {
            var qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("UpdateItemRolledCostsFixedAndVariableValues") };

            qm.AddParameter("ItemCode", itemCode);
            var recordSet = qm.Execute(token);
            return recordSet;
        }

        public CTRecordset GetColumnConfiguration(string token, string parentId, List<string> columnIds)
        {
            var qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetColumnConfiguration") };

            qm.AddParameter("ParentId", parentId);
            // GenerateSqlInStatment turns the whole id list into one value, so the command gets a
            // single ColumnIds parameter rather than one parameter per id.
            qm.AddParameter("ColumnIds", QueryManager.GenerateSqlInStatment(columnIds));
            var recordSet = qm.Execute(token);
            return recordSet;
        }

        public CTRecordset GetBatchAllDetails(string Token, string ItemCode, string DistNumber)
        {
            var qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetBatchAllDetails") };
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("DistNumber", DistNumber);

            var recordSet = qm.Execute(Token);

            return recordSet;
        }

        public CTRecordset GetUserDataFieldsToCompare(string token, string table1, string table2)
        {
            var qm = new QueryManager { CommandText = QueryResourceManager.GetResurce("GetUserDataFieldsToCompare") };
            // The two table names go in as plain values in argument order: the first becomes
            // Table1 and the second Table2.
            qm.AddParameter("Table1", table1);
            qm.AddParameter("Table2", table2);
            var recordSet = qm.Execute(token);
            return recordSet;
        }
    }
}
