/*
 * Database helpers for costing structure validation. SaveAllowedItemsInDb bulk-inserts item codes
 * inside a transaction. PrepareSingleStructureTempTable runs a stored query for one item revision
 * and returns the name of the table it fills. GetAllSingleStructureItems then reads the item codes
 * from that table. The remaining methods each run one stored query and return its recordset.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;


namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        /// <summary>
        /// Copies only the ItemCode column of dt into the table named by dt.TableName. If
        /// WriteToServer throws, Commit is skipped and the transaction is disposed without being
        /// committed.
        /// </summary>
        private void SaveAllowedItemsInDb(DataTable dt, DbConnection connection)
        {
            using DbTransaction trn = connection.BeginTransaction(IsolationLevel.ReadCommitted);
            using var bulkMassiveCopy =
                CylaLia.Core.DI.Database.Bulk.BulkMassiveCopy.CreateBulkMassiveCopy(
                    connection,
                    CylaLia.Core.DI.Database.Bulk.BulkMassiveCopyOptions.KeepNulls,
                    trn);
            // Rows are sent in batches of 500, and the copy times out after 300 seconds.
            bulkMassiveCopy.BatchSize = 500;
            bulkMassiveCopy.BulkCopyTimeout = 300;
            // The table name is quoted for the database type: a table "Allowed" becomes [Allowed]
            // on SQL Server and "Allowed" otherwise.
            bulkMassiveCopy.DestinationTableName = CylaLia.Core.Connection.ConnectionHolder.DbType == CylaLia.Core.Connection.DatabaseType.SQL ? string.Format("[{0}]", dt.TableName) : string.Format("\"{0}\"", dt.TableName);
            bulkMassiveCopy.AddColumnsMapping("ItemCode", "ItemCode");
            bulkMassiveCopy.WriteToServer(dt);
            trn.Commit();
            bulkMassiveCopy.Close();
        }
        public string PrepareSingleStructureTempTable(string Token, DbConnection connection, string baseItemCode, string baseRevisionCode)
        {

            QueryManager qm = new();
            qm.SetConnection(connection);
            // The resource key is the method name, so renaming the method changes which query text
            // is loaded.
            qm.CommandText = QueryResourceManager.GetResurce(nameof(PrepareSingleStructureTempTable));
            qm.AddParameter("ItemCode", baseItemCode);
            qm.AddParameter("RevisionCode", baseRevisionCode);
            
            using CTRecordset rs = qm.Execute(Token);

            // The first field of the result holds the table name that GetAllSingleStructureItems
            // expects as SingleStructureTempTable.
            string table = rs.Fields.Item(0).Value;
            return table;
        }
        public CTRecordset GetAllSingleStructureItems(string Tokem, DbConnection connection, string SingleStructureTempTable)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SetConnection(connection);
            queryManager.SetSimpleResultFields(new string[] { "ItemCode" });
            queryManager.SimpleTableName = SingleStructureTempTable;
            // This recordset is returned undisposed, so the caller owns it.
            CTRecordset rs = queryManager.ExecuteSimpleParameters(Tokem);

            return rs;
        }
        public CTRecordset UpdateCostTypeInJournalEntryLines(string token)
        {
            QueryManager queryManager = new()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(UpdateCostTypeInJournalEntryLines))
            };
            CTRecordset rs = queryManager.Execute(token);

            return rs;
        }

        public CTRecordset ItemCostingDbStructureValidation(string token)
        {
            QueryManager queryManager = new()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(ItemCostingDbStructureValidation))
            };
            CTRecordset rs = queryManager.Execute(token);
            return rs;
        }

        public CTRecordset ResourceCostingDbStructureValidation(string token)
        {
            QueryManager queryManager = new()
            {
                CommandText = QueryResourceManager.GetResurce(nameof(ResourceCostingDbStructureValidation))
            };
            CTRecordset rs = queryManager.Execute(token);
            return rs;
        }
    }
}
