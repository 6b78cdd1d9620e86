/*
 * Answers costing setup questions by querying company data through the shared query layer. It
 * checks whether a resource costing record exists, reads two boolean settings from the company
 * table and the configuration table, and tells whether a cost category can be used. The warehouse
 * cost-management setting is cached per token in a static dictionary, so only the first call for
 * each token goes to the database. Every other method queries on each call. Failures come back as
 * exceptions, and most are wrapped with a message that says which lookup failed.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Costing.CostCategory;
using CylaLia.ProcessForce.API.Queries.CostingQueries;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    partial class CostingTools
    {
        /// <summary>
        /// Both codes must be non-empty or an exception is raised before any query runs. The result
        /// is true only when the first field of the first returned row is greater than zero.
        /// </summary>
        internal static bool ResourceCostingExists(string Token, string resourceCode, string costCategory)
        {
            CTRecordset queryResult = null;
            try
            {
                if (string.IsNullOrEmpty(resourceCode) || string.IsNullOrEmpty(costCategory))
                {
                    throw new Exception("Resource code and cost category must be defined for resource costing checking.");
                }
                CostingBaseQueries costingBaseQueries = new CostingBaseQueries();
                queryResult = costingBaseQueries.ResourceCostingExists(Token, resourceCode, costCategory);

                // Only errors from reading the result are re-wrapped with the "existence checking
                // failed" prefix. The validation error above passes through unchanged.
                try
                {
                    // A query that returns no rows means no costing exists, so the result is false
                    // rather than an error.
                    if (queryResult.RecordCount == 0)
                        return false;
                    if (queryResult.Fields.Item(0).Value > 0)
                        return true;
                    else
                        return false;
                }
                catch(Exception exception)
                {
                    throw new Exception(string.Format("Resource costing existence checking failed: {0}", exception.Message), exception);
                }
                finally
                {
                    // This runs after the return value has been chosen and also when an exception
                    // is thrown, so the recordset is released on every path that reaches it.
                    queryResult.CleanMemory();
                }
            }
            catch(Exception)
            {
                throw;
            };
        }
        /// <summary>
        /// For example, a first call with token A queries the company table and stores true or
        /// false under A. Every later call with A returns that stored value without querying.
        /// </summary>
        public static bool GetItemCostWarehouseManagementState(string Token)
        {
            try
            {
                // The dictionary is created on first use, so there is no need to set it up before
                // calling this method.
                if (ItemCostWarehouseManagementStateDictionary == null)
                    ItemCostWarehouseManagementStateDictionary = new Dictionary<string, bool>();
                if (ItemCostWarehouseManagementStateDictionary.ContainsKey(Token))
                {
                    return ItemCostWarehouseManagementStateDictionary[Token];
                }
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "OADM";
                queryManager.SetSimpleResultFields("PriceSys");
                using (CTRecordset queryResult = queryManager.ExecuteSimpleParameters(Token))
                {
                    // Having no company row is treated as an error. It is not taken to mean false,
                    // and it ends up wrapped with error #0001.
                    if (queryResult.RecordCount == 0)
                        throw (new Exception("Item cost management per warehouse status could not be retrieved."));
                    string PriceSys = (string)queryResult.Fields.Item("PriceSys").Value;
                    // Empty, null or "N" gives false, and any other value gives true.
                    if (string.IsNullOrEmpty(PriceSys) || PriceSys == "N")
                    {
                        ItemCostWarehouseManagementStateDictionary.Add(Token, false);
                        return false;
                    }
                    else
                    {
                        ItemCostWarehouseManagementStateDictionary.Add(Token, true);
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Item cost management per warehouse status could not be retrieved. (Costing Tools Error #0001)", exception);
            }
        }
        /// <summary>
        /// Returns true only when U_EvalType equals "D" exactly. Any other value, including null,
        /// gives false. The value is read fresh on every call, and a missing row raises error
        /// #0002.
        /// </summary>
        public static bool GetReceiptEvaluationType(string Token)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_CONFIG";
                queryManager.SetSimpleResultFields("U_EvalType");
                using (CTRecordset queryResult = queryManager.ExecuteSimpleParameters(Token))
                {
                    if (queryResult.RecordCount == 0)
                        throw (new Exception("Receipt evaluation type could not be retrieved."));
                    string evalType = (string)queryResult.Fields.Item("U_EvalType").Value;
                    if (evalType == "D")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Receipt evaluation type could not be retrieved. (Costing Tools Error #0002)", exception);
            }
        }
        /// <summary>
        /// Loads the category through the document factory. A category found with U_Default "Y"
        /// gives false, any other found category gives true, and an unknown code throws.
        /// </summary>
        public static bool ValidateCostCategory(string Token, string costCategoryCode)
        {
            try
            {
                ICostCategory CostCategory = (ICostCategory)UdoFactoryClass.CreateDocument(Token, ObjectTypes.CostingCostCategory);

                if (CostCategory.GetByCostCategoryCode(costCategoryCode))
                {
                    if (CostCategory.U_Default != "Y")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    throw new Exception("Cost category could not be validated.");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
