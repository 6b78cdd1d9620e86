/*
 * Each method runs one named query, whose text is loaded from a resource store by key, through its
 * own new QueryManager, binds item codes as parameters and returns the CTRecordset produced by
 * Execute. The methods share no state, so they can be called in any order. The token each method
 * receives is passed to Execute. The two list methods first turn their collection of codes into a
 * single ItemCodes parameter with GenerateSqlInStatment.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        /// <summary>
        /// Loads the query text under a resource key that matches the method name, binds itemCode
        /// as ItemCode and returns whatever Execute yields.
        /// </summary>
        public CTRecordset GetListOfBillOfMaterialsWhereItemIsUsed(string token, string itemCode)
        {
            CTRecordset result;
            try
            {
                var queryManager = new QueryManager
                {
                    CommandText =
                        QueryResourceManager.GetResurce("GetListOfBillOfMaterialsWhereItemIsUsed")
                };
                queryManager.AddParameter("ItemCode", itemCode);
                result = queryManager.Execute(token);
            }
            catch (Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // caller sees the failure unchanged and no result is returned.
                throw;
            }

            return result;
        }

        /// <summary>
        /// Follows the same steps as the bill of materials lookup, but uses the manufacturing-order
        /// query text.
        /// </summary>
        public CTRecordset GetListOfManufacturingOrderWhereItemIsUsed(string token, string itemCode)
        {
            CTRecordset result;
            try
            {
                var queryManager = new QueryManager
                {
                    CommandText =
                        QueryResourceManager.GetResurce("GetListOfManufacturingOrderWhereItemIsUsed")
                };
                queryManager.AddParameter("ItemCode", itemCode);
                result = queryManager.Execute(token);
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public CTRecordset GetItemNameAndRevisonName(string Token, string ItemCode, string RevisionCode)
        {
            CTRecordset result;
            try
            {
                QueryManager queryManager = new QueryManager();
                string Query = QueryResourceManager.GetResurce("GetItemNameAndRevisonName");
                queryManager.CommandText = Query;
                queryManager.AddParameter("ItemCode", ItemCode);
                // RevisionCode is bound under the name Revision, not RevisionCode.
                queryManager.AddParameter("Revision", RevisionCode);
                result = queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        public CTRecordset GetItemsNames(string Token, System.Collections.Generic.List<string> ItemCodes)
        {
            CTRecordset result;

            try
            {
                var queryManager = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetItemsNames")
                };
                // The whole list becomes one value bound as ItemCodes, rather than one parameter
                // per code.
                queryManager.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(ItemCodes));
                result = queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Accepts any IEnumerable of codes, while GetItemsNames takes a List, but both pass the
        /// codes through the same GenerateSqlInStatment call.
        /// </summary>
        public CTRecordset GetItemDetailsMaxMinOrderQuantities(string Token, System.Collections.Generic.IEnumerable<string> itemCodes)
        {
            CTRecordset result;
            try
            {
                var queryManager = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("GetItemDetailsMaxMinOrderQuantities")
                };
                queryManager.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
                result = queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }

            return result;
        }
    }
}
