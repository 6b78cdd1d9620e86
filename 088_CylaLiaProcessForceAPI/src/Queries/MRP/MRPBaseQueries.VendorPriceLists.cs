/*
 * Implements the vendor, price-list and series members of IMRPQueries as one part of the partial
 * MRPBaseQueries class. Each method loads its SQL from QueryResourceManager under a key equal to
 * its own name, binds named parameters and executes with the caller's token. Four methods return
 * the recordset to the caller to read and dispose. IsVendorTheDefaultPreferredVendor consumes its
 * recordset itself.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        public CTRecordset GetVendorDefaultPriceListName(string token, string vendorCode)
        {
            var queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetVendorDefaultPriceListName")
            };
            queryManager.AddParameter("VendorCode", vendorCode);
            return queryManager.Execute(token);
        }
        public CTRecordset GetVendorDefaultPriceListNames(string token, IEnumerable<string> vendorCodes)
        {
            var queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetVendorDefaultPriceListNames") };
            // The whole collection becomes one VendorCode value built by GenerateSqlInStatment,
            // instead of one parameter per vendor.
            queryManager.AddParameter("VendorCode", QueryManager.GenerateSqlInStatment(vendorCodes));
            return queryManager.Execute(token);
        }
        public bool IsVendorTheDefaultPreferredVendor(string token,string itemCode, string vendorCode)
        {
            var queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("IsVendorTheDefaultPreferredVendor") };
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("VendorCode", vendorCode);
            // The recordset is disposed here because only its row count matters. Zero rows give
            // false, and one or more rows give true.
            using (var recordSet = queryManager.Execute(token))
            {
                return recordSet.RecordCount > 0;
            }
        }
        public CTRecordset GetManufacturingOrderSeriesWhenAllSeriesAreEnabledForAllDocuments(string token, string objType)
        {
            var queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderSeriesWhenAllSeriesAreEnabledForAllDocuments")};
            queryManager.AddParameter("ObjectType", objType);
            return queryManager.Execute(token);
        }
        public CTRecordset GetSpecialPriceForMrpVendor(string token, string itemCode, string vendorCode)
        {
            var queryManager = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetSpecialPriceForMrpVendor")
            };
            // Item and vendor are bound as separate parameters, so the special price is looked up
            // for that exact item and vendor pair.
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("VendorCode", vendorCode);
            return queryManager.Execute(token);
        }
    }
}
