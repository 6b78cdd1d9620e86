/*
 * Runs stored read queries for manufacturing and production order data and returns each result as
 * a recordset. Each method creates its own QueryManager, loads the SQL text from the technology
 * query resources by key, and executes it with the caller's token, so one call's command text or
 * parameters never carry over into the next.
 */
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset GetManufacturingOrderRowsData(string token)
        {
            QueryManager qm = new QueryManager();
            // The key passed to GetResurce selects the resource entry whose text becomes the
            // command.
            qm.CommandText = Resources.Technology.QueryResourceManager.GetResurce("GetManufacturingOrderRowsData");
            return qm.Execute(token);
        }

        public CTRecordset GetProductionOrderRowsData(string token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.Technology.QueryResourceManager.GetResurce("GetProductionOrderRowsData");
            return qm.Execute(token);
        }

        public CTRecordset GetDocumentsWithAsynchronousHeaders(string token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.Technology.QueryResourceManager.GetResurce("GetDocumentsWithAsynchronousHeaders");
            return qm.Execute(token);
        }

        public CTRecordset GetDocumentsWithAsynchronousStatuses(string token)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = Resources.Technology.QueryResourceManager.GetResurce("GetDocumentsWithAsynchronousStatuses");
            return qm.Execute(token);
        }
        public CTRecordset GetProductionOrdersThatHaveIssuedItems(string token, int docEntry)
        {
            QueryManager qm = new QueryManager();
            // This resource key does not match the method name, unlike the other methods here.
            qm.CommandText = Resources.Technology.QueryResourceManager.GetResurce("GetProductionOrdersThatHaveIssuedItemsSingleMor");
            // This is the only query here that binds a value, and docEntry is added under that
            // exact parameter name.
            qm.AddParameter("docEntry", docEntry);
            return qm.Execute(token);
        }

    }
}
