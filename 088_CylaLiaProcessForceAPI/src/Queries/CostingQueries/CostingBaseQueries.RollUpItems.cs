/*
 * Runs cost roll-up item queries whose SQL text comes from named templates fetched through
 * QueryResourceManager. Each method splices caller text (a property list or a table name) into the
 * template with string.Format, binds the item range and any group as named parameters, then
 * executes with the caller's token. Only the first method returns a CTRecordset; the others run on
 * a connection the caller passes in and return nothing.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Costing;
using System.Data.Common;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        /// <summary>
        /// properties is inserted into placeholder {0} as raw SQL text, while FromItem, ToItem,
        /// Group and DumbItem are bound as parameters and never become part of the SQL string.
        /// </summary>
        public CTRecordset GetRollOverItemsMatchingGroupAndProperties(string token, string fromItem, string toItem,
              int group, string properties, string dumbItem)
         {
            QueryManager qm = new QueryManager
            {
                CommandText = string.Format(QueryResourceManager.GetResurce("GetRollOverItemsMatchingGroupAndProperties"), properties)
            };
            qm.AddParameter("FromItem", fromItem);
            qm.AddParameter("ToItem", toItem);
            qm.AddParameter("Group", group);
            qm.AddParameter("DumbItem", dumbItem);
            return qm.Execute(token);
        }

        /// <summary>
        /// tablename fills placeholder {0}. The result of Execute is discarded, so this query's
        /// effect comes only through running on conn.
        /// </summary>
        public void GetRollUpItems(string token, string fromItem, string toItem, string tablename, DbConnection conn)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = string.Format(QueryResourceManager.GetResurce("GetRollUpItems"), tablename)
            };
            qm.AddParameter("FromItem", fromItem);
            qm.AddParameter("ToItem", toItem);
            qm.SetConnection(conn);
            qm.Execute(token);
        }

        public void GetRollUpItemsMatchingGroup(string token, string fromItem, string toItem, int group, string tablename, DbConnection conn)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = string.Format(QueryResourceManager.GetResurce("GetRollUpItemsMatchingGroup"), tablename)
            };
            qm.SetConnection(conn);
            qm.AddParameter("FromItem", fromItem);
            qm.AddParameter("ToItem", toItem);
            qm.AddParameter("Group", group);
            qm.Execute(token);
        }

        /// <summary>
        /// Placeholders are filled in argument order: {0} takes properties and {1} takes tablename.
        /// </summary>
        public void GetRollUpItemsMatchingProperties(string token, string fromItem, string toItem, string properties, string tablename, DbConnection conn)
        {
            QueryManager qm = new QueryManager
            {
                CommandText = string.Format(string.Format(QueryResourceManager.GetResurce("GetRollUpItemsMatchingProperties"), properties, tablename))
            };
            qm.AddParameter("FromItem", fromItem);
            qm.AddParameter("ToItem", toItem);
            qm.SetConnection(conn);
            qm.Execute(token);
        }
    }
}
