/*
 * Runs batch-related SQL queries and returns their recordsets. Every public method follows the
 * same path: load the SQL text from a query resource, bind named parameters on a new QueryManager,
 * and execute it with the caller's token. GetBatchesToCreateAddtitemCodes works differently. A
 * helper picks both the query resource and a table name from the document type, and that table
 * name is formatted into the SQL before the parameters are bound.
 */
using CylaLia.ProcessForce.API.Resources.System;
using CylaLia.Core.DI.Database;
using System.Reflection;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    [Log(AttributePriority = int.MaxValue)]
    public partial class BaseSystemQueries
    {
        public CTRecordset GetAlreadyDefinedAdditionaBatchDetails(string Token, string ItemCode, int SysNumber)
        {
            // The resource key is the name of the running method, so renaming this method changes
            // which query text is loaded.
            string Query = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name);
            var qm = new QueryManager { CommandText = Query };
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("SysNumber", SysNumber);
            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
        public CTRecordset GetItemDetailsExistsForBatch(string Token, string ItemCode, int SysNumber)
        {
            QueryManager qm = new QueryManager();
            string Query = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name);
            qm.CommandText = Query;
            qm.AddParameter("ItemCode", ItemCode);
            // This parameter is bound as SysNum rather than SysNumber, so the loaded query text
            // must use that name.
            qm.AddParameter("SysNum", SysNumber);


            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
        public CTRecordset GetBatchTemplateDetails(string Token, string ItemCode)
        {
            string Query = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name);
            var qm = new QueryManager { CommandText = Query };
            qm.AddParameter("ItemCode", ItemCode);

            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
        /// <summary>
        /// The ItemCoe argument is bound under the ItemCode parameter name.
        /// </summary>
        public CTRecordset GetBaseTypeForbatch(string Token, string ItemCoe, int SysNumber)
        {
            QueryManager qm = new QueryManager();
            string Query = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name);
            qm.CommandText = Query;
            qm.AddParameter("ItemCode", ItemCoe);
            qm.AddParameter("SysNumber", SysNumber);
            CTRecordset rs = qm.Execute(Token);
            return rs;
        }

        public CTRecordset GetBatchesToCreateAddtitemCodes(string Token, int DocEntry, int docType)
        {
            string Query = string.Empty;
            QueryManager qm = new QueryManager();
            // The helper always assigns Query through its out parameter, so the empty initial
            // value is never used.
            var tableName = GetTableNameForDocType(docType, out Query);
            // string.Format replaces the {0} items in the query text with the table name. For
            // docType 20 that table name is pdn1.
            Query = string.Format(Query, tableName);
            qm.CommandText = Query;
            qm.AddParameter("DocEntry", DocEntry);
            // DocType is bound as a query parameter as well as being used to choose the table
            // name.
            qm.AddParameter("DocType", docType);
            var rs = qm.Execute(Token);
            return rs;
        }
        /// <summary>
        /// Loads the base query resource first and returns the table name for the given type. Any
        /// unlisted type, such as 99, falls back to ign1 with the base query.
        /// </summary>
        private string GetTableNameForDocType(int ObjType, out string Query)
        {
            Query = QueryResourceManager.GetResurce("GetBatchesToCreateAddtitemCodes");
            switch (ObjType)
            {
                case 59:
                    return "ign1";
                case 20:
                    return "pdn1";
                case 18:
                    return "pch1";
                case 14:
                    return "rin1";
                case 165:
                    return "csi1";
                case 166:
                    return "csv1";
                case 16:
                    return "rdn1";
                case 163:
                    return "cpi1";
                case 164:
                    return "cpv1";
                case 10000071:
                    // For these two types the base query is replaced by the resource with
                    // Inventory appended, GetBatchesToCreateAddtitemCodesInventory.
                    Query = QueryResourceManager.GetResurce("GetBatchesToCreateAddtitemCodes" + "Inventory");
                    return "IQR1";
                case 310000001:
                    Query = QueryResourceManager.GetResurce("GetBatchesToCreateAddtitemCodes" + "Inventory");
                    return "iqi1";
                default:
                    return "ign1";
            }
        }
    }
}
