/*
 * Keeps receipt prices in memory in two caches: one keyed by item, warehouse and revision codes,
 * and one also keyed by routing. Each cache has a getter that returns null on a miss and a setter
 * that stores a value only when its key combination is absent, so the first value stored for a key
 * is kept. Each cache has its own lock object, and those objects are static, so calls on different
 * instances also wait on each other.
 */
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Services;
using StructureMap;
using System.Runtime.CompilerServices;
using CylaLia.LabelPrinting.WebApiClient;
using PostSharp.Patterns.Diagnostics;
using Newtonsoft.Json;
using PostSharp.Constraints;
using System.Collections.Concurrent;

namespace CylaLia.ProcessForce.API.Tools
{
    [Log]

    public class ItemStore
    {
        #region ReceiptPriceExForHeader
        /// <summary>
        /// Entries are reached only through the four string parts together; a key that matches on
        /// three parts still misses.
        /// </summary>
        private MultiKeyDictionary<string,string,string,string,double> receiptPriceExForHeaderCache= new MultiKeyDictionary<string, string, string, string, double>();
        private static object receiptPriceExForHeaderCacheLock = new object();
        /// <summary>
        /// Returning a nullable double lets callers tell a missing price apart from a cached price
        /// of 0.0.
        /// </summary>
        public double? GetReceiptPriceExForHeader(string itemCode, string whsCode, string revCode, string routing )
        {
            lock (ItemStore.receiptPriceExForHeaderCacheLock)
            {
                if (receiptPriceExForHeaderCache.ContainsKey(itemCode, whsCode, revCode, routing))
                {
                    return receiptPriceExForHeaderCache[itemCode, whsCode, revCode, routing];
                }
                else return null;

            }
        }

        public void SetReceiptPriceExForHeader(string itemCode, string whsCode, string revCode, string routing, double value)
        {
            lock (ItemStore.receiptPriceExForHeaderCacheLock)
            {
                // A second Set with the same four codes but a new value is silently ignored, so a
                // changed price needs a fresh ItemStore.
                if (!receiptPriceExForHeaderCache.ContainsKey(itemCode, whsCode, revCode , routing))
                {
                    receiptPriceExForHeaderCache.Add(itemCode, whsCode, revCode, routing, value);

                }
            }
        }
        #endregion

        #region ReceiptPriceEx
        private MultiKeyDictionary<string, string, string, double> receiptPriceExCache = new MultiKeyDictionary<string, string, string, double>();
        private static object receiptPriceExCacheLock = new object();
        /// <summary>
        /// Uses a separate lock from the header cache, so lookups in the two caches do not block
        /// each other.
        /// </summary>
        public double? GetReceiptPriceEx(string itemCode, string whsCode, string revCode)
        {
            lock (ItemStore.receiptPriceExCacheLock)
            {
                if (receiptPriceExCache.ContainsKey(itemCode, whsCode, revCode))
                {
                    return receiptPriceExCache[itemCode, whsCode, revCode];
                }
                else return null;

            }
        }

        public void SetReceiptPriceEx(string itemCode, string whsCode, string revCode, double value)
        {
            lock (ItemStore.receiptPriceExCacheLock)
            {
                // As with the header cache, only the first value written for these three codes is
                // ever returned.
                if (!receiptPriceExCache.ContainsKey(itemCode, whsCode, revCode ))
                {
                    receiptPriceExCache.Add(itemCode, whsCode, revCode, value);

                }
            }
        }

        #endregion
    }
}
