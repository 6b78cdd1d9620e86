/*
 * Keeps one AEJobCompany per database and answers, for a connection token, whether a plugin job is
 * enabled. It also runs a callback only when that job, or the system event job, is turned off. The
 * token is resolved through ConnectionHolder to a server and database name, which become the
 * DBInfo key of a shared cache. Companies are created on first lookup. The static constructor
 * starts two endless background loops that walk the cache, one checking connections and jobs and
 * one reconnecting.
 */
namespace CylaLia.Core.AppEngine.Jobs
{
    using CylaLia.BaseLayer.Connection.Transactions;
    using CylaLia.Core.Connection;
    using NLog;
    using PostSharp.Patterns.Diagnostics;
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;

    public class AEJobManager
    {
        /// <summary>
        /// Milliseconds passed to Thread.Sleep, so 200000 means about 200 s between reconnect
        /// passes; it is read on every loop turn, so a change applies after the current sleep ends.
        /// </summary>
        public static int ConnectionWorkerInterval;

        public static int JobStatusWorkerInterval;

        private static Logger _log;
        /// <summary>
        /// Filled only by getAECompany and read by both background loops.
        /// </summary>
        private static ConcurrentDictionary<DBInfo, AEJobCompany> _storeCompanies = new ConcurrentDictionary<DBInfo, AEJobCompany>();

        static AEJobManager()
        {
            ConnectionWorkerInterval = 200000;
            JobStatusWorkerInterval = 60000;
            _log = LogManager.GetCurrentClassLogger();
            // Both workers sleep before their first pass, so nothing is checked until one interval
            // after the class is first used.
            Task.Run(() => CheckConnectionWorker());
            Task.Run(() => CheckJobStatusWorker());
        }

        [Log("extreeme")]
        public static bool IsJobRunning(string token, string pluginId, string jobId)
        {
            AEJobCompany aECompany;
            aECompany = getAECompany(token);
            return aECompany.IsJobEnabled(pluginId, jobId);
        }

        [Log("extreeme")]
        public static void ExecuteIfJobIsDisabled(string token, string pluginId, string jobId, Action action, bool checkSeventJob = true)
        {
            AEJobCompany aECompany = getAECompany(token);
            // A disabled System/SEventJob runs the action whatever the plugin job's state; with it
            // enabled, the action runs only if the named job is disabled, so two enabled jobs mean
            // no call.
            if (checkSeventJob && !aECompany.IsJobEnabled("System", "SEventJob"))
            {
                action();
            }
            else if (!aECompany.IsJobEnabled(pluginId, jobId))
            {
                action();
            }
        }

        [Log("extreeme")]
        public static void ExecuteIfJobIsDisabled<T>(string token, string pluginId, string jobId, Action<T> action, T parameter, bool checkSeventJob = true)
        {
            AEJobCompany aECompany;
            aECompany = getAECompany(token);
            // Same rule as the non-generic overload, passing the parameter to the action.
            if (checkSeventJob && !aECompany.IsJobEnabled("System", "SEventJob"))
            {
                action(parameter);
            }
            else if (!aECompany.IsJobEnabled(pluginId, jobId))
            {
                action(parameter);
            }
        }

        private static void CheckJobStatusWorker()
        {
            while (true)
            {
                Thread.Sleep(JobStatusWorkerInterval);
                // Values returns a snapshot, so companies added during a pass are seen on the next
                // pass.
                foreach (var value in _storeCompanies.Values)
                {
                    try
                    {
                        value.CheckConnectionsAndJobs();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex, "JobStatusWorker Exception");
                    }
                }
            }
        }

        private static void CheckConnectionWorker()
        {
            while (true)
            {
                Thread.Sleep(ConnectionWorkerInterval);
                foreach (var value in _storeCompanies.Values)
                {
                    try
                    {
                        value.CheckConnectionStateAndRecconect();
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex, "ConnectionWorker Exception");
                    }
                }
            }
        }

        private static AEJobCompany getAECompany(string Token)
        {
            var company = ConnectionHolder.GetCompany(Token);
            var server = company.Server;
            var dbName = company.CompanyDB;
            var dbInfo = new DBInfo(server, dbName);

            // On a miss the company's SLD server is cached before the new AEJobCompany is built
            // and stored.
            if (!_storeCompanies.TryGetValue(dbInfo, out var aeCompany))
            {
                Constaints.TrySetCachedSLDServer(company.SLDServer);
                aeCompany = new AEJobCompany(dbInfo, Token);
                _storeCompanies.TryAdd(dbInfo, aeCompany);
            }
            return aeCompany;
        }
    }
}
