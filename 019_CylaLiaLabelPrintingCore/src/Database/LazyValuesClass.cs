/*
 * Process-wide singleton cache that holds the licensed printer codes and, for each table name, the
 * reflected key and column lists BaseTR uses. Lists are stored with TryAdd, so the first list
 * added for a name stays for the life of the process.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.LabelPrinting.Core.Database
{
   public class LazyValuesClass : SingletonBaseClass<LazyValuesClass>
    {
        private ConcurrentBag<string> LicensedPrinters = new ConcurrentBag<string>();
        private ConcurrentDictionary<string,Lazy<IList<BaseColumns>>> TRColumns = new ConcurrentDictionary<string, Lazy<IList<BaseColumns>>>();
        private ConcurrentDictionary<string, Lazy<IList<BaseColumns>>> TRKeys = new ConcurrentDictionary<string, Lazy<IList<BaseColumns>>>();
        public bool IsPritnerLicensed(string printer)
        {
            return LicensedPrinters.Contains(printer);
        }
        public List<string> getPrintersLicensed()
        {
            return LicensedPrinters.ToList();
        }
        /// <summary>
        /// Replaces the whole set at once; lookups use default string equality, so printer codes
        /// match case-sensitively.
        /// </summary>
        public void UpdatePrinters(List<string> pritnercodes)
        {
            LicensedPrinters = new ConcurrentBag<string>(pritnercodes);
        }

        /// <summary>
        /// The Lazy wraps a list that is already built, so it only hands back cols; a second add
        /// for the same key is ignored.
        /// </summary>
        public void AddColumns(string key, IList<BaseColumns> cols)
        {
            TRColumns.TryAdd(key,new Lazy<IList<BaseColumns>>(()=> cols, false));
        }
        public void AddKeys(string key, IList<BaseColumns> cols)
        {
            TRKeys.TryAdd(key, new Lazy<IList<BaseColumns>>(() => cols, false));
        }
        /// <summary>
        /// On a miss the out list is a new empty list and the result is false; a null key throws.
        /// </summary>
        public bool TryGetColumn(string key, out IList<BaseColumns> ilist)
        {
            ilist = new List<BaseColumns>();
              if(TRColumns.TryGetValue(key, out Lazy<IList<BaseColumns>> li))
            {
                ilist = li.Value;
                return true;
            }
            return false;
        }
        public bool TryGetKey(string key, out IList<BaseColumns> ilist)
        {
            ilist = new List<BaseColumns>();
            if (TRKeys.TryGetValue(key, out Lazy<IList<BaseColumns>> li))
            {
                ilist = li.Value;
                return true;
            }
            return false;
        }
    }
}
