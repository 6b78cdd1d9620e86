/*
 * Runs named MRP lookup queries against the database. Each method loads SQL text from
 * QueryResourceManager by name, binds its arguments as named parameters and executes it with the
 * caller's token. The two default-component methods read the Component field of the warehouse's
 * result and dispose the result themselves. The other three hand back the open CTRecordset, so the
 * caller owns it.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Resources.MRP;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {

        public string GetDefaultFinalComponent(string token, string warehouse)
        {
            var recordSet = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDefaultFinalComponent")
            };
            recordSet.AddParameter("WhsCode", warehouse);
            using (var resultSet = recordSet.Execute(token))
            {
                // An empty string rather than null tells callers that no row matched the
                // warehouse.
                if (resultSet.RecordCount == 0)
                    return "";
                return resultSet.Fields.Item("Component").Value;
            }
        }

        /// <summary>
        /// Follows the same steps as GetDefaultFinalComponent, differing only in the query resource
        /// it loads.
        /// </summary>
        public string GetDefaultComponent(string token, string warehouse)
        {
            var recordSet = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDefaultComponent")
            };
            recordSet.AddParameter("WhsCode", warehouse);
            using (var resultSet = recordSet.Execute(token))
            {
                if (resultSet.RecordCount == 0)
                    return "";
                return resultSet.Fields.Item("Component").Value;
            }
        }

        public CTRecordset GetItemUnitsForAllItems(string token)
        {
            var recordset = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetItemUnitsForAllItems")
            }.Execute(token);
            // The recordset is returned undisposed, so the caller must dispose it.
            return recordset;
        }

        public CTRecordset GetVendorPriceListPrice(string token, string itemCode, string vendorCode)
        {
            var recordSet = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetVendorPriceListPrice")
            };
            recordSet.AddParameter("ItemCode", itemCode);
            recordSet.AddParameter("VendorCode", vendorCode);

            // Returned undisposed; the caller must dispose the recordset.
            return recordSet.Execute(token);
        }

        public CTRecordset GetVendorPriceListPrices(string token, string itemCode, IEnumerable<string> vendorCodes)
        {
            var recordSet = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetVendorPriceListPrices")
            };
            recordSet.AddParameter("ItemCode", itemCode);
            // The vendor codes are turned into one IN-list string and bound to the single
            // VendorCode parameter, so the query text has to accept a list in that form.
            recordSet.AddParameter("VendorCode", QueryManager.GenerateSqlInStatment(vendorCodes));

            return recordSet.Execute(token);
        }
    }
}
