/*
 * Runs the MRP scenario read queries. Each method builds a fresh QueryManager and takes its
 * command text from QueryResourceManager under a fixed key equal to the method's name. It binds
 * the method's arguments as named parameters, executes under the caller's Token and returns the
 * CTRecordset as is. No state is shared between calls, so they can run in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
       
        
            public CTRecordset GetMRPItems(string Token, string GUID)
        {
            try
            {
                QueryManager qm = new QueryManager() {
                    CommandText = QueryResourceManager.GetResurce("GetMRPItems")
                };
                // The value is passed as a parameter rather than joined into the command text.
                qm.AddParameter("GUID", GUID);

                    // Token reaches only Execute; the command text and parameters do not depend on
                    // it.
                    return qm.Execute(Token);
            }
            catch (Exception ex)

            {
                // A bare throw rethrows the original exception with its stack trace, so callers
                // see a failure from the lookup or Execute unchanged.
                throw;
            }

        }


        public CTRecordset GetBatchesForItem(string Token, string itemCode, string scenarioCode)
        {
            try
            {
                QueryManager qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetBatchesForItem")
                };
                qm.AddParameter("ItemCode", itemCode);
                // Binding both codes narrows the result to one item within one scenario, unlike
                // the scenario-wide queries below.
                qm.AddParameter("ScenarioCode", scenarioCode);

                return qm.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        public CTRecordset GetAllBatchesForScenario(string Token, string scenarioCode)
        {
            try
            {
                QueryManager qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetAllBatchesForScenario")
                };
                qm.AddParameter("ScenarioCode", scenarioCode);

                return qm.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        public CTRecordset GetAllSerialsForScenario(string Token, string scenarioCode)
        {
            try
            {
                QueryManager qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetAllSerialsForScenario")
                };
                qm.AddParameter("ScenarioCode", scenarioCode);

                return qm.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }

        }
        public CTRecordset GetItemsForShortages(string Token)
        {
            try
            {
                QueryManager qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetItemsForShortages")
                };

                // This query binds no parameter, so its result depends only on the stored command
                // text and the Token.
                return qm.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }

        }


    }
}
