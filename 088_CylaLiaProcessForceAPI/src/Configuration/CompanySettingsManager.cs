/*
 * Keeps one cached settings object per database and settings type, and hands it out for a token.
 * GetSettings looks up the database info for the token, then searches Store under _lock. If
 * nothing is found, it re-checks, builds and loads a new instance and inserts it, all within one
 * lock. A cached instance is reloaded on read once its refresh interval has passed.
 */
using System;
using CylaLia.BaseLayer.Connection.Transactions;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Configuration
{
    [Obsolete("Should Be moved to base Layer fot within the new Version of the API")]
    public class CompanySettingsManager
    {
        /// <summary>
        /// GetSettings adds one instance per concrete settings type to each database's list.
        /// </summary>
        internal static Dictionary<DBInfo, List<CompanyBasedSettings>> Store = new Dictionary<DBInfo, List<CompanyBasedSettings>>();

        private static object _lock = new object();

        private static System.Reflection.PropertyInfo _invokerPrp;

        /// <summary>
        /// The property is resolved by name on first use and cached; it may be public or non-public
        /// but must be static.
        /// </summary>
        private static DBInfo GetDBInfo(string token)
        {
            if (_invokerPrp == null)
            {
                _invokerPrp = typeof(TransactionManager).GetProperty("Invoker",
                                                                    System.Reflection.BindingFlags.NonPublic |
                                                                    System.Reflection.BindingFlags.Static
                                                                    | System.Reflection.BindingFlags.Public |
                                                                    System.Reflection.BindingFlags.FlattenHierarchy);
            }
            // A null target reads the static Invoker property, which then maps the token to its
            // database info.
            return (_invokerPrp.GetValue(null) as ITransactionInvoker).GetDatabaseInfo(token);
        }

        public static T GetSettings<T>(string token) where T : CompanyBasedSettings
        {
            try
            {
                var info = GetDBInfo(token);
                // This first lookup does not hold the lock across the rest of the method, so a
                // miss is checked again below.
                var cnfg = FindConfiguration<T>(info);
                if (cnfg != null)
                {
                    return GetUpdatedConfig(token, cnfg);
                }
                else
                {
                    T CompanySettings;
                    lock (_lock)
                    {
                        // This re-check stops two threads that both missed from each creating and
                        // inserting an instance.
                        CompanySettings = FindConfiguration<T>(info);
                        if (CompanySettings != null)
                            return CompanySettings;
                        // The instance is fully loaded before insertion, so other readers never
                        // see an unloaded one.
                        CompanySettings = Initialize<T>(token);
                        InsertConfiguration(info, CompanySettings);
                    }
                    return CompanySettings;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This has no lock of its own, so callers must hold _lock.
        /// </summary>
        private static void InsertConfiguration<T>(DBInfo dbinfo, T cnfg) where T : CompanyBasedSettings
        {
            List<CompanyBasedSettings> storeItm;
            if (!Store.ContainsKey(dbinfo))
            {
                storeItm = new List<CompanyBasedSettings>();
                Store.Add(dbinfo, storeItm);
            }
            else
            {
                storeItm = Store[dbinfo];
            }

            storeItm.Add(cnfg);
        }

        private static T GetUpdatedConfig<T>(string token, T config) where T : CompanyBasedSettings
        {
            if (!config.AutoRefresh || config.RefreshInterval == TimeSpan.Zero)
            {
                return config;
            }

            // With a 5-minute interval and a last refresh at time t, the first read after t+5min
            // reloads and resets lastRefresh.
            if (config.lastRefresh + config.RefreshInterval < DateTime.Now)
            {
                config.RefreshSettings(token);
                config.lastRefresh = DateTime.Now;
            }

            return config;
        }

        private static T Initialize<T>(string token) where T : CompanyBasedSettings
        {
            // T needs a public parameterless constructor, or Activator throws.
            var _settings = Activator.CreateInstance<T>();
            _settings.RefreshSettings(token);
            _settings.lastRefresh = DateTime.Now;
            return _settings;
        }

        private static T FindConfiguration<T>(DBInfo info) where T : CompanyBasedSettings
        {
            // The Monitor lock is reentrant, so calling this inside GetSettings' own lock does not
            // deadlock.
            lock (_lock)
            {
                if (!Store.ContainsKey(info))
                {
                    return default(T);
                }

                // This is an exact type match, so an instance of a subclass is not returned when
                // its base type is requested.
                return
                    (T)
                        Store[info].FirstOrDefault(
                            p => p.GetType() == typeof(T));
            }
        }
    }
}
