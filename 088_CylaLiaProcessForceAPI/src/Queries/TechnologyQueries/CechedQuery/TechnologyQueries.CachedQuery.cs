/*
 * Caches technology lookup values in memory. It holds a scheduling method and a default priority,
 * each guarded by its own lock, plus per-item lead times, units of measure and names in concurrent
 * dictionaries. Callers read with a Get method, which returns null when nothing is cached, and
 * fill the cache with the matching Set after fetching the value elsewhere. Each Set overwrites the
 * two single values, while dictionary entries keep the first value stored for a key.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using System.Collections.Concurrent;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using ItemRev = CylaLia.ProcessForce.API.Tools.MRP.Data.ItemRev;

namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries.CechedQuery
{
    [Log]
    public class TechnologyQueriesStore
    {

        private static object schedulingLock = new object();
        private PF_MORSchedulingMthd? schedulingMethodCache;
        /// <summary>
        /// Returns null until SetSchedulingMethod has run; the read takes the same lock as the
        /// setter.
        /// </summary>
        public PF_MORSchedulingMthd? GetSchedulingMethod()
        {
            PF_MORSchedulingMthd? local;
            lock (schedulingLock)
            {
                local = schedulingMethodCache;
            }
            return local;
        }
        public void SetSchedulingMethod(PF_MORSchedulingMthd method)
        { 
            lock (schedulingLock)
            {
                schedulingMethodCache = method;
            }
        }
        private static object priorityLock = new object();
        private int? defaultPriorityCache;
        /// <summary>
        /// Returns null until SetDefaultPriority has stored a value; each later Set replaces it.
        /// </summary>
        public int? GetDefaultPriority()
        {
            int? local;
            lock (priorityLock)
            {
                local = defaultPriorityCache;
            }
            return local;
        }
        public void SetDefaultPriority(int value)
        {
            lock (priorityLock)
            {
                defaultPriorityCache = value;
            }
        }

        private ConcurrentDictionary<ItemRev, int?> itemLeadTimes = new ConcurrentDictionary<ItemRev, int?>();
        private ConcurrentDictionary<string, string> uoms = new ConcurrentDictionary<string, string>();
        private ConcurrentDictionary<string, string> itemNames = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Returns null when nothing is cached for this item and revision pair.
        /// </summary>
        public int? GetItemLeadTime(string ItemCode, string Revision)
        {
            int? t;
            itemLeadTimes.TryGetValue(new ItemRev(ItemCode, Revision), out t);
            return t;
        }

        public void SetItemLeadTime(string ItemCode, string Revision, int value)
        {
            int? t;
            // A call for a key already cached is ignored, so the first lead time stays; if two
            // threads race, TryAdd keeps whichever adds first.
            if (!itemLeadTimes.TryGetValue(new ItemRev(ItemCode, Revision), out t))
                itemLeadTimes.TryAdd(new ItemRev(ItemCode, Revision), value);
        }

        public string GetItemUoM(string itemCode)
        {
            string value;
            // A null itemCode makes TryGetValue throw ArgumentNullException instead of returning
            // null.
            uoms.TryGetValue(itemCode, out value);
            return value;
        }
        public void SetItemUoM(string itemCode, string value)
        {
            string curr;
            if (!uoms.TryGetValue(itemCode, out curr))
                uoms.TryAdd(itemCode, value);
        }


        public string GetItemName(string itemCode)
        {
            string value;
            itemNames.TryGetValue(itemCode,out value);
            return value;

        }

        public void SetItemName(string itemCode,string value)
        {
            string curr;
            // As with lead times and units of measure, the first name stored for an item code wins
            // and later values are dropped.
            if (!itemNames.TryGetValue(itemCode, out curr))
                itemNames.TryAdd(itemCode, value);
        }


    }
}
