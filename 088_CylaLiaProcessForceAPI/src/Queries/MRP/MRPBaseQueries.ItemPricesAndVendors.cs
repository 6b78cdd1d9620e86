/*
 * Fetches item prices, item vendors and open recommendation rows as recordsets. Each method loads
 * its command text from a resource keyed by its own name, binds named parameters, then executes
 * under the caller's token and returns the result.
 */
using CylaLia.Core.DI.Database;
using System;
using CylaLia.ProcessForce.API.Resources.MRP;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        public CTRecordset GetItemLastPurchasePrice(string token, string vendorCode, string itemCode)
        {
            // Because the resource key comes from nameof, renaming this method changes which query
            // text is loaded.
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.GetItemLastPurchasePrice))
            };
            // Both vendor and item code are bound, so the result depends on the pair rather than
            // the item alone.
            qm.AddParameter("VendorCode", vendorCode);
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }

        public CTRecordset GetItemPriceListPrice(string token, string itemCode)
        {
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.GetItemPriceListPrice))
            };
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }

        public CTRecordset GetOpenRecommendationData(string token, string status)
        {
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetOpenRecommendationData))
            };
            // The status string is passed through unchanged, without validation here.
            qm.AddParameter("Status", status);
            return qm.Execute(token);
        }

        public CTRecordset GetItemVendors(string token, string itemCode, DateTime date)
        {
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(this.GetItemVendors))
            };
            qm.AddParameter("ItemCode", itemCode);
            // The date is bound as a DateTime value, not as text.
            qm.AddParameter("Date", date);
            return qm.Execute(token);
        }

        public CTRecordset GetItemVendorsWithNames(string token, string itemCode)
        {
            var qm = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce(nameof(GetItemVendorsWithNames))
            };
            // Unlike GetItemVendors, no date is bound here.
            qm.AddParameter("ItemCode", itemCode);
            return qm.Execute(token);
        }
    }
}
