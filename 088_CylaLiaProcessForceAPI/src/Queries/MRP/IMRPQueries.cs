using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using ItemCode = CylaLia.ProcessForce.API.Model.ItemCode;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    /// <summary>
    /// Every call takes a session token, passed to the query execution and not read here.
    /// </summary>
    public interface IMRPQueries
    {

        CTRecordset GetVendorDefaultPriceListName(string token, string vendorCode);
        /// <summary>
        /// Takes many vendor codes at once, so one database round trip serves a whole vendor list.
        /// </summary>
        CTRecordset GetVendorDefaultPriceListNames(string token, IEnumerable<string> vendorCodes);
        /// <summary>
        /// True when the query finds at least one row for the item and vendor pair.
        /// </summary>
        bool IsVendorTheDefaultPreferredVendor(string token, string itemCode, string vendorCode);
        CTRecordset GetManufacturingOrderSeriesWhenAllSeriesAreEnabledForAllDocuments(string token, string objType);
        CTRecordset GetSpecialPriceForMrpVendor(string token, string itemCode, string vendorCode);

    }
}
