/*
 * Builds technology queries from named resource templates. Some methods run them through a new
 * QueryManager with the session token and return recordsets or a lookup. Others only format and
 * return SQL text for the caller to run. No state is shared between calls.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Resources;
using CylaLia.ProcessForce.API.Services;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    [Log]
    public partial class BaseTechnologyQueries
    {



        /// <summary>
        /// DocEntry is bound as a parameter, and the open recordset is returned for the caller to
        /// read.
        /// </summary>
        public CTRecordset GetOperationNames(string Token, int DocEntry)
        {
            CTRecordset rs;
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetOperationNames")
            };
            qm.AddParameter("DocEntry", DocEntry);
            rs = qm.Execute(Token);
            return rs;


        }

        public Dictionary<(string itemCode, string Revision), string> GetBomsCodes(string Token , List<(string itemCode, string Revision)> itemsRevisions)
        {
            var returnvalue = new Dictionary<(string itemCode, string Revision), string>();
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetBomsCodes")
            };
            // Only distinct item codes go into the IN list, so requesting (A,1) and (A,2) sends A
            // once. Revisions are matched later, in memory.
            qm.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemsRevisions.Select(ir => ir.itemCode).ToList().Distinct()));
            using (var rs = qm.Execute(Token))
            {
                while (!rs.EoF)
                {
                    string ic = rs.Fields.Item("U_ItemCode").Value;
                    string rev = rs.Fields.Item("U_Revision").Value;
                    string code = rs.Fields.Item("Code").Value;
                    // A row for a requested item with an unrequested revision, such as (A,3), is
                    // skipped. A pair returned twice would make Dictionary.Add throw.
                    if (itemsRevisions.Contains((ic, rev))) returnvalue.Add((ic,rev),code);
                    rs.MoveNext();
                }
            }
            return returnvalue;
        }

        public string GetAvailableParentMors(int DocEntry, string baseItemCode)
        {
            string query;
            // The text is returned without being run. Single quotes in the item code are doubled
            // before insertion, and a null code becomes an empty placeholder.
            query = string.Format(QueryResourceManager.GetResurce("GetAvailableParentMors"), DocEntry, baseItemCode?.Replace("'", "''"));
            return query;
        }

        public CTRecordset GetAvailableWarehouses(string Token, string itemCode, int branchId)
        {
            QueryManager qm = new QueryManager();
            // A branch id above zero selects the branch template with the id as the second
            // argument. Zero or negative uses the plain template.
            if(branchId > 0)
                qm.CommandText = string.Format(QueryResourceManager.GetResurce("GetAvailableWarehousesWithBranches"), itemCode?.Replace("'", "''"), branchId);
            else
                qm.CommandText = string.Format(QueryResourceManager.GetResurce("GetAvailableWarehouses"), itemCode?.Replace("'", "''"));
            return qm.Execute(Token);
        }

        public string GetBomTreeQuery(string tempTable)
        {
            // Only the temp table name is substituted, and nothing is executed here.
            var query = string.Format(QueryResourceManager.GetResurce("GetBomTreeQuery"), tempTable);
            return query;
        }
    }
}
