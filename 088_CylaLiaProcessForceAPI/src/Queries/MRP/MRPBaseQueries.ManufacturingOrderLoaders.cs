/*
 * Loads MRP data as recordsets. Each call builds a new QueryManager, takes a named query text from
 * QueryResourceManager, binds parameters and executes it with the caller's Token. Two loaders
 * choose between a scenario query bound to Code and GUID and a shortages query with no parameters,
 * depending on whether ScenarioCode is null or empty. The other loaders each run one fixed query.
 * Calls share no state and need no set order.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        public CTRecordset APReserveInvoicesLoader(string Token, string ScenarioCode, string GUID)
        {
            try
            {
                QueryManager qm = new QueryManager();
                // A null or empty ScenarioCode selects the shortages query. For example,
                // ScenarioCode "" runs APReserveInvoicesLoaderShortages with no parameters, so
                // GUID is not bound even when it is supplied.
                if (!String.IsNullOrEmpty(ScenarioCode))
                {
                    qm.CommandText = QueryResourceManager.GetResurce("APReserveInvoicesLoader");
                    qm.AddParameter("Code", ScenarioCode);
                    qm.AddParameter("GUID", GUID);
                }
                else
                {
                    qm.CommandText = QueryResourceManager.GetResurce("APReserveInvoicesLoaderShortages");
                }

                CTRecordset r = qm.Execute(Token);
                return r;
            }
            catch (Exception)
            {
                // The bare throw rethrows the exception with its original stack trace, so callers
                // see the failure from QueryManager or the resource lookup unchanged.
                throw;
            }
        }
        public CTRecordset InventoryTransferRequestLoader(string Token, string ScenarioCode, string GUID)
        {
            try
            {
                QueryManager qm = new QueryManager();
                // This uses the same branching as the invoices loader: Code and GUID are bound
                // only when a scenario is given.
                if (!String.IsNullOrEmpty(ScenarioCode))
                {
                    qm.CommandText = QueryResourceManager.GetResurce("InventoryTransferRequestLoader");
                    qm.AddParameter("Code", ScenarioCode);
                    qm.AddParameter("GUID", GUID);

                }
                else
                {
                    qm.CommandText = QueryResourceManager.GetResurce("InventoryTransferRequestLoaderShortages");
                }

                CTRecordset r = qm.Execute(Token);
                return r;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public CTRecordset BaseManufacturingOrderLoader(string Token, bool includerevisions, string GUID) {
            try {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("BaseManufacturingOrderLoader");
                // GUID is the only parameter bound to this query.
                qm.AddParameter("GUID", GUID);

                CTRecordset r = qm.Execute(Token);
                return r;
            } catch (Exception) {
                throw;
            }
        }
        public CTRecordset BaseManufacturingOrderLoaderShortages(string Token, bool includerevisions, string ItemCodes) {
            try {
                QueryManager qm = new QueryManager();
                qm.CommandText = QueryResourceManager.GetResurce("BaseManufacturingOrderLoaderShortages");
                // ItemCodes goes in as one string parameter, so any list it holds must already be
                // in the form the query text expects.
                qm.AddParameter("ItemCodes", ItemCodes);

                CTRecordset r = qm.Execute(Token);
                return r;
            } catch (Exception) {
                throw;
            }
        }

        public CTRecordset GetVendorsData(string Token)
        {
            try
            {
                QueryManager qm = new QueryManager();
                // No parameters are bound, so each call runs the same query text under the given
                // Token.
                qm.CommandText = QueryResourceManager.GetResurce("GetVendorsData");

                CTRecordset r = qm.Execute(Token);
                return r;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
