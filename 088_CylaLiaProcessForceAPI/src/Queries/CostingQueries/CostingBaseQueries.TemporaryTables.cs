/*
 * Runs costing SQL loaded by key from a resource store, and stages item codes in a table named
 * from a new GUID. ImportItemsDataToTemporaryTable creates that table through
 * CreateTempItemsTable, fills a one-column DataTable and hands it to SaveAllowedItemsInDb. Its
 * returned "#"-prefixed name can then be passed to ExtractBillOfMaterials. Methods that take a
 * DbConnection run on that connection, so the steps for one table should share it; the others use
 * the QueryManager default.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public CTRecordset UpdateAccountCostingOnAllMORs(string token)
        {
            CTRecordset result = null;
            QueryManager queryManager = new QueryManager
            {
                CommandText =
                    QueryResourceManager.GetResurce("UpdateAccountCostingOnAllMORs")
            };

            result=queryManager.Execute(token);

            return result;
        }

        public void CallCleanUpProcedure(string Token)
        {
            
            QueryManager queryManager = new QueryManager
            {
                CommandText =
                    QueryResourceManager.GetResurce("CallCleanUpProcedure")
            };
            queryManager.Execute(Token);
        }

        /// <summary>
        /// The resource text is a format string, and the sanitized name fills its {0} placeholder.
        /// </summary>
        public void CreateTempItemsTable(string Token,string tableName,DbConnection connection)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SetConnection(connection);
            queryManager.CommandText =
               string.Format( QueryResourceManager.GetResurce("CreateTempItemsTable"),SanitizeTableName(tableName));           
            queryManager.Execute(Token);            
        }
       
        public CTRecordset ExtractBillOfMaterials(string Token, string tableName, DbConnection connection)
        {
            CTRecordset result = null;
            QueryManager queryManager = new QueryManager();
            queryManager.SetConnection(connection);
            queryManager.CommandText =
               string.Format(QueryResourceManager.GetResurce("ExtractBillOfMaterials"), SanitizeTableName(tableName));

            result = queryManager.Execute(Token);

            return result;
        }        
        /// <summary>
        /// Returns the "#"-prefixed table name. An empty list still creates the table and saves a
        /// DataTable with no rows.
        /// </summary>
        public string ImportItemsDataToTemporaryTable(string Token, List<string> list, DbConnection conn)
        {
            string result = null;
                        
            Guid guid = Guid.NewGuid();
            // A GUID string holds only hex digits and hyphens, all of which SanitizeTableName
            // keeps.
            string tableName = guid.ToString();            
            //Create Temporary Table
            Query.CostingQueries.CreateTempItemsTable(Token, tableName, conn);
            // The prefix is added only after creation, so CreateTempItemsTable gets the bare GUID
            // while the DataTable and the return value carry "#".
            tableName = string.Format("#{0}", tableName);            
            DataTable dataTable = new DataTable(tableName);

            dataTable.Columns.Add("ItemCode", typeof(String));  
                       
            foreach (string str in list)
            {
                DataRow row = dataTable.NewRow();                                
                row.SetField("ItemCode", str);                
                dataTable.Rows.Add(row);
            }            
            dataTable.AcceptChanges();
                        
            SaveAllowedItemsInDb(dataTable, conn);
            result = tableName;
            

            return result;

        }

        internal void ImportAllowedItems()
        {

        }

        /// <summary>
        /// Keeps letters, digits, '-', '_' and '#' and drops every other character, so "tmp_1.x"
        /// becomes "tmp_1x". Null or empty input is returned unchanged.
        /// </summary>
        private static string SanitizeTableName(string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
                return tableName;

            StringBuilder builder = new StringBuilder(tableName.Length);
            foreach (char c in tableName)
            {
                if (char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '#')
                    builder.Append(c);
            }
            return builder.ToString();
        }

    }
}
