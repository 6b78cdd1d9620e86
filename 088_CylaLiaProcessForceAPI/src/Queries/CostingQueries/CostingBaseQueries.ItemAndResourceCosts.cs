/*
 * Runs costing lookups against the database. Each method builds a QueryManager whose command text
 * is a named query from the costing QueryResourceManager, binds its arguments as named parameters,
 * and executes it with the caller's token. The methods share no state and can be called in any
 * order. Each catch block rethrows the exception unchanged, so failures reach the caller with
 * their original stack. Only the revision lookup does more than return rows: it raises a warning
 * when nothing comes back.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        /// <summary>
        /// Returns cost rows for one item in one warehouse.
        /// </summary>
        public CTRecordset GetItemCostsEx(string Token, string ItemCode, string WhsCode)
        {
            try
            {
                var qm = new QueryManager()
                {
                    CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetItemCostsEx")
                };
                qm.AddParameter("ItemCode", ItemCode);
                qm.AddParameter("WhsCode", WhsCode);
                var rc = qm.Execute(Token);
                return rc;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public CTRecordset GetItemCostByRevisionEx(string Token, string ItemCode, string WhsCode, string RevisionCode)
        {
            try
            {
                var qm = new QueryManager()
                {
                    CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetItemCostsRevisionEx")
                };
                qm.AddParameter("ItemCode", ItemCode);
                qm.AddParameter("WhsCode", WhsCode);
                qm.AddParameter("Revision", RevisionCode);
                var rc = qm.Execute(Token);
                // An empty result means the item has no cost data for that revision. A translated
                // warning naming the item and revision is built first, but it is raised only when
                // item, revision and warehouse are all non-empty. A blank argument therefore
                // yields an empty recordset with no message.
                if (rc.RecordCount == 0)
                {
                    var m3 = CylaLia.Core.Translations.Translation.GetTranslatedMessage("Costing_Restoration_Required_ForItem", ItemCode, RevisionCode);
                    if (!string.IsNullOrEmpty(ItemCode) && !string.IsNullOrEmpty(RevisionCode) && !string.IsNullOrEmpty(WhsCode))
                    {
                        // With a UIDI connection the warning appears briefly on the SAP Business
                        // One status bar. Otherwise it is registered with the exception handler,
                        // passing true.
                        if (CylaLia.Core.Connection.ConnectionHolder.ConType == CylaLia.Core.Connection.ConnectionType.UIDI)
                            CylaLia.Core.Connection.ConnectionHolder.Application.StatusBar.SetText(m3, SAPbouiCOM.BoMessageTime.bmt_Short, SAPbouiCOM.BoStatusBarMessageType.smt_Warning);
                        else
                            CylaLia.Core.Exceptions.ExceptionHandler.RegisterMessage(m3, true);
                    }
                }
                // The empty recordset is still returned rather than thrown, so callers must check
                // RecordCount themselves.
                return rc;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public CTRecordset GetAllResourceCosts(string Token, IEnumerable<string> costCategories)
        {
            try
            {
                var qm = new QueryManager()
                {
                    CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetAllResourceCosts")
                };
                // GenerateSqlInStatment turns the whole category collection into one IN-list value
                // bound as a single parameter. Two categories, for example, become one parameter
                // value rather than two.
                qm.AddParameter("CostCategories", QueryManager.GenerateSqlInStatment<string>(costCategories));

                return qm.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        public CTRecordset GetResourceCosts(string Token, string RscCode)
        {
            try
            {
                var qm = new QueryManager()
                {
                    CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetResourceCosts")
                };
                qm.AddParameter("RscCode", RscCode);

                return qm.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Reads the coproducts of an item's bill of materials at one revision. The revision is
        /// bound under the same "Revision" name the revision cost query uses.
        /// </summary>
        public CTRecordset GetBillOfMaterialsCoproducts(string token, string itemCode, string revCode)
        {
            try
            {
                var qm = new QueryManager()
                {
                    CommandText = Resources.Costing.QueryResourceManager.GetResurce("GetBillOfMaterialsCoproducts")
                };
                qm.AddParameter("ItemCode", itemCode);
                qm.AddParameter("Revision", revCode);
                return qm.Execute(token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
