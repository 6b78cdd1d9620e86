/*
 * Computes a per-unit receipt price for an item, warehouse and revision from a database query's
 * U_TCTotal field, using a per-token ItemStore as a cache. Each method checks the store first and
 * returns a hit at once; on a miss it queries, stores the result when a container exists, and
 * returns it. The header variant also takes a routing key, rounds to the decimal count read from
 * OADM.PriceDec and caches 0 for incomplete keys. Apart from the PriceDec read, any failure
 * reaches the caller.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Tools;
    using PostSharp.Extensibility;
    using PostSharp.Patterns.Diagnostics;
    using PostSharp.Reflection;
    using StructureMap;
    using System;

    [Log(AttributeExclude = true, AttributePriority = 0x6f), Log]
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        [Log(AttributeTargetElements=MulticastTargets.Method, AttributeExclude=false, AttributePriority=0x6f, AttributeTargetMemberAttributes=MulticastAttributes.Public), Log]
        public partial class Costing
        {
            /// <summary>
            /// Method that counts the receipt price for header
            /// </summary>
            /// <param name="WhsCode">Warehouse Code</param>
            /// <param name="Token"></param>
            /// <param name="ItemCode">Item Code</param>
            /// <param name="revCode"></param>
            /// <param name="Routing"></param>
            /// <returns>Price per unit</returns>
            public static double GetReceiptPriceExForHeader(string Token, string ItemCode, string WhsCode, string revCode, string Routing)
            {
                try
                {
                    // Two decimals stay in force when the PriceDec query throws, because the empty
                    // catch below swallows that failure.
                    int digitsPrecision = 2;
                    try
                    {
                        digitsPrecision = CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<int>(Token, "OADM", "PriceDec");
                    }
                    catch { }

                    // GetContainer may return null, and then every cache read and write is
                    // skipped, so the query runs on every call.
                    IContainer nestedContainer = GetContainer(Token);
                    if (nestedContainer != null)
                    {
                        ItemStore instance = nestedContainer.GetInstance<ItemStore>();
                        double? receiptPriceExForHeader = instance.GetReceiptPriceExForHeader(ItemCode, WhsCode, revCode, Routing);
                        // A hit returns before the keys are checked, including a cached 0, and the
                        // value was already rounded when it was stored.
                        if (receiptPriceExForHeader.HasValue)
                        {
                            return receiptPriceExForHeader.Value;
                        }
                    }

                    // Routing is not checked here. An empty item, warehouse or revision code gives
                    // 0 without a query, and that 0 is cached so later calls return it from the
                    // store.
                    if (string.IsNullOrEmpty(ItemCode) || string.IsNullOrEmpty(WhsCode) || string.IsNullOrEmpty(revCode))
                    {
                        if (nestedContainer != null)
                        {
                            ItemStore store2 = nestedContainer.GetInstance<ItemStore>();
                            store2.SetReceiptPriceExForHeader(ItemCode, WhsCode, revCode, Routing, 0);
                        }
                        return 0;
                    }

                    using (CTRecordset query = global::CylaLia.ProcessForce.API.Queries.Query.CostingQueries.GetReceiptPriceExForHeader(Token, ItemCode, WhsCode, revCode, Routing))
                    {
                        var temp_x = GetDoublePrcesision(query.Fields.Item("U_TCTotal").Value);
                        // A precision of 0 or less skips rounding and keeps the raw total. For
                        // example, 12.3456 with 2 decimals becomes 12.35.
                        if (digitsPrecision > 0)
                            temp_x = Math.Round(temp_x, digitsPrecision);

                        // The rounded value is what gets cached, so a later hit returns the same
                        // figure as this call.
                        if (nestedContainer != null)
                        {
                            ItemStore store3 = nestedContainer.GetInstance<ItemStore>();
                            store3.SetReceiptPriceExForHeader(ItemCode, WhsCode, revCode, Routing, temp_x);
                        }

                        return (double)temp_x;
                    }
                }
                catch (Exception exception)
                {
                    // A bare throw passes the exception on with its original stack trace.
                    throw;
                }
            }

            /// <summary>
            /// Method that counts the receipt price
            /// </summary>
            /// <param name="WhsCode">Warehouse Code</param>
            /// <param name="Token"></param>
            /// <param name="ItemCode">Item Code</param>
            /// <param name="revCode"></param>
            /// <returns>Price per unit</returns>
            public static double GetReceiptPriceEx(string Token, string ItemCode, string WhsCode, string revCode)
            {
                try
                {
                    // Unlike the header variant, this path does not check the keys and does not
                    // round. It queries for any input and caches and returns the U_TCTotal value
                    // unchanged.
                    IContainer nestedContainer = GetContainer(Token);
                    if (nestedContainer != null)
                    {
                        ItemStore instance = nestedContainer.GetInstance<ItemStore>();
                        double? receiptPriceEx = instance.GetReceiptPriceEx(ItemCode, WhsCode, revCode);
                        if (receiptPriceEx.HasValue)
                        {
                            return receiptPriceEx.Value;
                        }
                    }

                    using (CTRecordset query = global::CylaLia.ProcessForce.API.Queries.Query.CostingQueries.GetReceiptPriceEx(Token, ItemCode, WhsCode, revCode))
                    {
                        var temp_x = GetDoublePrcesision(query.Fields.Item("U_TCTotal").Value);

                        if (nestedContainer != null)
                        {
                            ItemStore store2 = nestedContainer.GetInstance<ItemStore>();
                            // After this write, a repeat call with the same item, warehouse and
                            // revision returns from the store.
                            store2.SetReceiptPriceEx(ItemCode, WhsCode, revCode, temp_x);
                        }

                        return temp_x;
                    }
                }
                catch (Exception exception)
                {
                    // The exception passes on unchanged with its original stack trace.
                    throw;
                }
            }
        }
    }
}
