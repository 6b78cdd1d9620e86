/*
 * Answers usage questions by running stored SQL, for example whether a sales order line is tied to
 * a manufacturing order or whether an item, resource or property is referenced. Every method
 * follows the same steps: it loads the query text named after itself from QueryResourceManager,
 * binds its arguments as named parameters, and executes with the caller's token. The recordset is
 * returned unchanged, so callers decide what its rows mean.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset IsSalesOrderAssignedToManufacturingOrder(string token, int docId, int docNo, int lineNo)
        {
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("IsSalesOrderAssignedToManufacturingOrder")
            };

            // Three keys are bound here, narrowing the check to one line of one document rather
            // than the whole order.
            qm.AddParameter("DocId", docId);
            qm.AddParameter("DocNo", docNo);
            qm.AddParameter("LineNo", lineNo);
            
            // The token is handed straight to Execute.
            var result= qm.Execute(token);

            return result;
        }

        public CylaLia.Core.DI.Database.CTRecordset IsItemUsedInBillOfMaterialsHeader(string token, string itemCode)
        {
            var qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("IsItemUsedInBillOfMaterialsHeader")
            };

            qm.AddParameter("ItemCode", itemCode);

            var result = qm.Execute(token);

            return result;
        }

        /// <summary>
        /// Internal, unlike its siblings, so only code in this assembly can call it.
        /// </summary>
        internal CTRecordset IsResourcePropertyUsed(string token, string prpCode)
        {
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("IsResourcePropertyUsed")
            };

            // The parameter key is "Property" here, not "PropertyCode" as in
            // IsOperationPropertyUsed.
            qm.AddParameter("Property", prpCode);

            var result = qm.Execute(token);

            return result;
        }
        
        public CylaLia.Core.DI.Database.CTRecordset IsResourceUsed(string token, string rscCode)
        {
           
            var qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("IsResourceUsed")
            };

            qm.AddParameter("RscCode", rscCode);

            var result = qm.Execute(token);

            return result;
        }
        
        public CylaLia.Core.DI.Database.CTRecordset IsOperationPropertyUsed(string token, string prpCode)
        {
            var qm = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("IsOperationPropertyUsed")
            };

            qm.AddParameter("PropertyCode", prpCode);

            var result = qm.Execute(token);

            return result;
        }
    }
}
