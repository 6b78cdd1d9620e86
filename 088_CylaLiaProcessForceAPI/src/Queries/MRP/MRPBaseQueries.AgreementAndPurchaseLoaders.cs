/*
 * Runs one of ten query texts held in QueryResourceManager and returns the resulting CTRecordset,
 * through five methods that share one pattern. Each call builds a fresh QueryManager, picks a
 * query text by a fixed key, binds parameters and executes with the caller's Token. A non-empty
 * ScenarioCode selects the scenario query and binds Code and GUID, while a null or empty one
 * selects the key ending in Shortages and binds nothing. No state is kept between calls, so the
 * methods can be called in any order.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;
using QueryManager = CylaLia.Core.DI.Database.QueryManager;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        /// <summary>
        /// A new QueryManager per call keeps parameters from one call out of the next; ScenarioCode
        /// "S1" binds Code=S1 plus GUID, while "" runs the Shortages text.
        /// </summary>
        public CTRecordset BlanketPurchaseAgreementsLoder(string Token, string ScenarioCode, string GUID)
        {
            QueryManager _qM = new QueryManager();
            // Only null or empty counts as no scenario; a whitespace-only code still takes this
            // branch and is bound as Code.
            if (!String.IsNullOrEmpty(ScenarioCode))
            {
                _qM.CommandText = QueryResourceManager.GetResurce("BlanketPurchaseAgreementsLoder");
                _qM.AddParameter("Code", ScenarioCode);
                _qM.AddParameter("GUID", GUID);
            }
            else
            {
                // No parameters are bound here, so GUID has no effect on this path.
                _qM.CommandText = QueryResourceManager.GetResurce("BlanketPurchaseAgreementsLoderShortages");
            }
            // The recordset from Execute is returned unchecked, and nothing here catches an
            // exception it raises.
            var _rs =_qM.Execute(Token);
            return _rs;
        }

        /// <summary>
        /// Same branching as BlanketPurchaseAgreementsLoder, with the BlanketSalesAgreementsLoader
        /// keys.
        /// </summary>
        public CTRecordset BlanketSalesAgreementsLoader(string Token, string ScenarioCode, string GUID)
        {
            QueryManager _qM = new QueryManager();
            if (!String.IsNullOrEmpty(ScenarioCode))
            {
                _qM.CommandText = QueryResourceManager.GetResurce("BlanketSalesAgreementsLoader");
                _qM.AddParameter("Code", ScenarioCode);
                _qM.AddParameter("GUID", GUID);
            }
            else
            {
                _qM.CommandText = QueryResourceManager.GetResurce("BlanketSalesAgreementsLoaderShortages");
            }
            
            var _rs =_qM.Execute(Token);
            return _rs;
        }

        /// <summary>
        /// The resource keys use the PurOrder prefix rather than the method name, so renaming the
        /// method does not change which query runs.
        /// </summary>
        public CTRecordset PurchaseOrderLoader(string Token, string ScenarioCode, string GUID)
        {
            QueryManager _qM = new QueryManager();
            if (!String.IsNullOrEmpty(ScenarioCode))
            {
                _qM.CommandText = QueryResourceManager.GetResurce("PurOrderLoader");
                _qM.AddParameter("Code", ScenarioCode);
                _qM.AddParameter("GUID", GUID);
            }
            else
            {
                _qM.CommandText = QueryResourceManager.GetResurce("PurOrderLoaderShortages");
            }
            
            var _rs =_qM.Execute(Token);
            return _rs;
        }

        public CTRecordset PurchaseQuotationLoader(string Token, string ScenarioCode, string GUID)
        {
            QueryManager _qM = new QueryManager();
            if (!String.IsNullOrEmpty(ScenarioCode))
            {
                _qM.CommandText = QueryResourceManager.GetResurce("PurQuotationLoader");
                _qM.AddParameter("Code", ScenarioCode);
                _qM.AddParameter("GUID", GUID);
            }
            else
            {
                _qM.CommandText = QueryResourceManager.GetResurce("PurQuotationLoaderShortages");
            }
            
            var _rs =_qM.Execute(Token);
            return _rs;
        }

        /// <summary>
        /// Same pattern with the ARReserveInvoicesLoader keys.
        /// </summary>
        public CTRecordset ARReserveInvoicesLoader(string Token, string ScenarioCode, string GUID)
        {
            QueryManager _qM = new QueryManager();
            if (!String.IsNullOrEmpty(ScenarioCode))
            {
                _qM.CommandText = QueryResourceManager.GetResurce("ARReserveInvoicesLoader");
                _qM.AddParameter("Code", ScenarioCode);
                _qM.AddParameter("GUID", GUID);
            }
            else
            {
                _qM.CommandText = QueryResourceManager.GetResurce("ARReserveInvoicesLoaderShortages");
            }
            
            var _rs = _qM.Execute(Token);
            return _rs;
        }
    }
}
