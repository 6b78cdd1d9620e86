/*
 * Looks up an item's receipt price for a warehouse and revision. It checks first in an ItemStore
 * taken from the container for the token and, on a miss, runs a costing query and writes its
 * U_TCTotal field back to that store. Reads and writes use the same key values, so a later call
 * with the same token and keys returns the stored price without querying. When no container is
 * found for the token, each call queries and nothing is kept.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using PostSharp.Patterns.Diagnostics;
using StructureMap;
using System;

namespace CylaLia.ProcessForce.API.Tools
{
    public  partial  class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Costing
        {
           
            public static double GetReceiptPriceExForHeader(string Token, string ItemCode, string WhsCode, string revCode, string Routing)
            {

                // Falls back to two decimals when the PriceDec lookup throws; the read happens
                // before the cache check, so every call pays for it.
                int priceDec = 2;
                try
                {
                    priceDec = QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "PriceDec");
                }
                catch
                {
                }

                var container = GetContainer(Token);
                if (container != null)
                {
                    double? receiptPrice = container.GetInstance<ItemStore>().GetReceiptPriceExForHeader(ItemCode, WhsCode, revCode,Routing);
                    if (receiptPrice.HasValue)
                        return receiptPrice.Value;
                }


                // Empty item, warehouse or revision codes skip the query and store 0, so repeated
                // calls with these keys are answered from the store; an empty routing is still
                // queried.
                if (string.IsNullOrEmpty(ItemCode) || string.IsNullOrEmpty(WhsCode) || string.IsNullOrEmpty(revCode))
                {
                    if (container != null)
                    {
                        container.GetInstance<ItemStore>().SetReceiptPriceExForHeader(ItemCode, WhsCode, revCode, Routing, 0);
                    }
                    return 0;
                }
                using (var recordSet = global::CylaLia.ProcessForce.API.Queries.Query.CostingQueries.GetReceiptPriceExForHeader(Token, ItemCode, WhsCode, revCode, Routing))
                {
               

                        var recordPrice = ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCTotal").Value);

                    // A PriceDec of 0 or below leaves the price unrounded; with 2, 12.3456 becomes
                    // 12.35 before it is stored and returned.
                    if (priceDec > 0)
                        recordPrice = System.Math.Round(recordPrice, priceDec);

                    if (container != null)
                    {
                        var itemStore = container.GetInstance<ItemStore>();
                        itemStore.SetReceiptPriceExForHeader(ItemCode, WhsCode, revCode, Routing, recordPrice);
                    }
                    return recordPrice;

                }

            }

            public static double GetReceiptPriceEx(string Token, string ItemCode, string WhsCode, string revCode)
            {


                var container = GetContainer(Token);
                if (container != null)
                {
                    double? receiptPrice = container.GetInstance<ItemStore>().GetReceiptPriceEx(ItemCode, WhsCode, revCode);
                    if (receiptPrice.HasValue)
                        return receiptPrice.Value;
                }

                // Unlike the header variant, keys are not checked for emptiness and the total is
                // stored without rounding.
                using (var recordSet = CostingQueries.GetReceiptPriceEx(Token, ItemCode, WhsCode, revCode))
                {
                    var recordPrice = ItemUtils.GetDoublePrcesision(recordSet.Fields.Item("U_TCTotal").Value);

                    if (container != null)
                    {
                        var itemStore = container.GetInstance<ItemStore>();
                        itemStore.SetReceiptPriceEx(ItemCode, WhsCode, revCode, recordPrice);
                    }
                    return recordPrice;
                }

            }
        }
    }
}
