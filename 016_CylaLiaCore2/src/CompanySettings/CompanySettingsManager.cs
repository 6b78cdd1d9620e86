/*
 * Caches one settings object per settings type for each database, keyed by the database info that
 * the transaction invoker resolves from a token. GetSettings checks the cache, builds and loads a
 * missing entry under a lock, and reloads a cached entry once its interval has passed. The store
 * and lock are static and shared by every caller.
 */
using CylaLia.BaseLayer.Connection.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace CylaLia.Core2.CompanySettings
{
    [Obsolete("Should Be moved to base Layer fot within the new Version of the API")]
    public class CompanySettingsManager
    {
        /// <summary>
        /// GetSettings adds an entry only after a locked lookup finds none of that exact type for
        /// the database.
        /// </summary>
        internal static Dictionary<DBInfo, List<CompanyBasedSettings>> Store = new Dictionary<DBInfo, List<CompanyBasedSettings>>();

        private static object _lock = new object();

        private static PropertyInfo _invokerPrp;

        private static DBInfo GetDBInfo(string token)
        {
            if (_invokerPrp == null)
            {
                // Reflection reaches the static Invoker property even when it is non-public; it is
                // resolved once and then reused.
                _invokerPrp = typeof(TransactionManager).GetProperty("Invoker", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            }

            return (_invokerPrp.GetValue(null) as ITransactionInvoker).GetDatabaseInfo(token);
        }

        public static T GetSettings<T>(string token) where T : CompanyBasedSettings
        {
            var info = GetDBInfo(token);

            var config = FindConfiguration<T>(info);

            if (config != null)
            {
                return GetUpdatedConfig<T>(token, config);
            }

            lock (_lock)
            {
                // Repeating the lookup inside the lock means two threads that both missed create
                // only one instance; the later thread returns the earlier one's entry, without a
                // refresh check.
                var existing = FindConfiguration<T>(info);
                if (existing != null)
                {
                    return existing;
                }

                var cnfg = Initialize<T>(token);
                InsertConfiguration<T>(info, cnfg);
                return cnfg;
            }
        }

        private static void InsertConfiguration<T>(DBInfo dbinfo, T cnfg) where T : CompanyBasedSettings
        {
            List<CompanyBasedSettings> settings;
            if (!Store.ContainsKey(dbinfo))
            {
                settings = new List<CompanyBasedSettings>();
                Store.Add(dbinfo, settings);
            }
            else
            {
                settings = Store[dbinfo];
            }

            settings.Add(cnfg);
        }

        private static T GetUpdatedConfig<T>(string token, T config) where T : CompanyBasedSettings
        {
            // A disabled AutoRefresh or a zero interval keeps the loaded values for good.
            if (!config.AutoRefresh || config.RefreshInterval == TimeSpan.Zero)
            {
                return config;
            }

            // With the last refresh at 10:00 and a five-minute interval, a call at 10:06 reloads,
            // while one at 10:04 returns the cached values; this step runs outside the lock.
            if (config.lastRefresh + config.RefreshInterval < DateTime.Now)
            {
                config.RefreshSettings(token);
                config.lastRefresh = DateTime.Now;
            }

            return config;
        }

        private static T Initialize<T>(string token) where T : CompanyBasedSettings
        {
            var cnfg = Activator.CreateInstance<T>();
            cnfg.RefreshSettings(token);
            cnfg.lastRefresh = System.DateTime.Now;
            return cnfg;
        }

        private static T FindConfiguration<T>(DBInfo info) where T : CompanyBasedSettings
        {
            lock (_lock)
            {
                if (!Store.ContainsKey(info))
                    return null;

                var settings = Store[info];

                // Matching the exact runtime type means an instance of a subclass of T is not
                // returned for T.
                var setting = settings.FirstOrDefault(p => p.GetType() == typeof(T));

                return (T)setting;
            }
        }
    }
}
