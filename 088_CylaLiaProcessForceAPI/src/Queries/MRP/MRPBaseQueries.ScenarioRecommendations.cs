/*
 * Runs the scenario-recommendation queries behind this part of the MRP query class. Each method
 * creates a new QueryManager, loads its SQL text from the MRP query resources by key, adds any
 * named parameters and executes it with the caller's token. Most methods return the resulting
 * CTRecordset to the caller. One turns a recordset into a list of codes, and one executes a status
 * update and returns nothing.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        /// <summary>
        /// Takes no parameters, so the same query runs for every caller and only the token changes.
        /// </summary>
        public CTRecordset GetPrefferedVendors(string Token)
        {
            var result = new QueryManager()
            {
                CommandText = Resources.MRP.QueryResourceManager.GetResurce("GetPrefferedVendors")
            }.Execute(Token);

            return result;
        }

        /// <summary>
        /// Binds the configuration code to the query's Code parameter.
        /// </summary>
        public CTRecordset PurchaseOrderBaseLoader(string Token, string configurationCode)
        {
            var mngr = new QueryManager()
            {
                CommandText = Resources.MRP.QueryResourceManager.GetResurce("PurchaseOrderBaseLoader")
            };
            mngr.AddParameter("Code", configurationCode);
            var result = mngr.Execute(Token);



            return result;

        }

        public CTRecordset SalesQuotationLoader(string Tokem, string scenarioCode, string GUID)
        {

            var mngr = new QueryManager();
            // A null or empty scenario code selects the shortages query, which gets no parameters,
            // so GUID is ignored in that case.
            if (!String.IsNullOrEmpty(scenarioCode))
            {
                mngr.CommandText = Resources.MRP.QueryResourceManager.GetResurce("SalesQuotLoader");
                mngr.AddParameter("Code", scenarioCode);
                mngr.AddParameter("GUID", GUID);
            }
            else
            {
                mngr.CommandText = Resources.MRP.QueryResourceManager.GetResurce("SalesQuotLoaderShortages");
            }

            var result = mngr.Execute(Tokem); ;

            return result;
        }

        public List<string> GetOpenedOrderRecomendationsBasedOnScenario(string token, string scenarioCode)
        {
            List<string> codes = new List<string>();
            // Only Active recommendations are requested, and the using block disposes the
            // recordset once the codes are copied out.
            using (var rs = this.GetRecommendationsCodesForScenario(token, scenarioCode, new List<RecommendationStatus>() { RecommendationStatus.Active }))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    // Reads only the first column of each row, and MoveNext advances to the next
                    // row, RecordCount times in all.
                    codes.Add(rs.Fields.Item(0).Value);
                    rs.MoveNext();
                }
            }
            return codes;
        }

        /// <summary>
        /// Passes the scenario plus the current and new status codes to the resource query, and
        /// discards the execution result.
        /// </summary>
        public void ChangeRecommendationsStatus(string token, string scenarioCode, string baseCode, string changeCode)
        {
            var mngr = new QueryManager()
            {
                CommandText = Resources.MRP.QueryResourceManager.GetResurce("ChangeRecommendationsStatus")
            };
            
                mngr.AddParameter("ScenarioCode",scenarioCode);
                mngr.AddParameter("BaseStatus",   baseCode);
                mngr.AddParameter("ChangeStatus",   changeCode);
            mngr.Execute(token);

        }
    }
}
