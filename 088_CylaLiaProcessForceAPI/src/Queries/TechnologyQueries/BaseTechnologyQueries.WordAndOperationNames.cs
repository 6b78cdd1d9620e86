/*
 * Runs lookup and validation queries for technology data. Each method builds a new QueryManager,
 * loads its SQL text from QueryResourceManager under the calling method's own name, binds its
 * arguments as named parameters and executes with the caller's token. No state is shared between
 * calls, so they can run in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset CheckIfLinkedToolsAreToolsTypes(string token, IEnumerable<string> lst)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name)
            };
            // The whole list goes in as one parameter named Params, built from lst by
            // GenerateSqlInStatment, not one parameter per element.
            qm.AddParameter("Params", QueryManager.GenerateSqlInStatment(lst));
            return qm.Execute(token);
        }

        public CTRecordset GetResourceWordNames(string token, IEnumerable<string> lst)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name)
            };
            qm.AddParameter("Params", QueryManager.GenerateSqlInStatment(lst));
            return qm.Execute(token);
        }

        public CTRecordset GetRoutingOperationNames(string token, IEnumerable<string> lst)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name)
            };
            qm.AddParameter("Params", QueryManager.GenerateSqlInStatment(lst));
            return qm.Execute(token);
        }

        public CTRecordset ValidateItemNotUsedCoproductsScrap(string token, string ItemCode, string Revision)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name)
            };
            // Both values are bound by name, so the loaded SQL must use ItemCode and Revision.
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("Revision", Revision);
            return qm.Execute(token);
        }

        public CTRecordset BillOfMaterialExistsWithEmptyRevision(string token, string ItemCode)
        {
            QueryManager qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce(System.Reflection.MethodBase.GetCurrentMethod().Name)
            };
            // Only the item code is bound here; no revision parameter is added.
            qm.AddParameter("ItemCode", ItemCode);

            return qm.Execute(token);
        }
    }
}
