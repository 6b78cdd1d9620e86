/*
 * Tracks, for one company database, whether App Engine jobs are active, by asking an HTTP service
 * whose address is read from the "@CT_PF_CONFIG" table. The constructor reads the server, database
 * and address, then tries to connect: it probes the service and resolves a company id, and
 * AEEnabled becomes true only when both succeed. IsJobEnabled answers from jobStore and, on a
 * miss, asks the service once and stores the answer. CheckConnectionsAndJobs refreshes every
 * stored answer, and CheckConnectionStateAndRecconect re-probes or rebuilds the connection.
 * jobStore and client creation share _lock.
 */
using CylaLia.Core.Connection.Factory;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using Newtonsoft.Json;
using CylaLia.BaseLayer.Connection.Transactions;
using System.Net.Http;

namespace CylaLia.Core.AppEngine.Jobs
{
    public class AEJobCompany
    {
        /// <summary>
        /// Static, so every instance writes to the same "AppEngineLogger" logger.
        /// </summary>
        public static NLog.Logger _log = NLog.LogManager.GetLogger("AppEngineLogger");
        private readonly DBInfo _Key;
        /// <summary>
        /// Holds one entry per (PluginId, JobId) pair; the shown code only adds to it.
        /// </summary>
        private List<JobInfo> jobStore;
        public string CompanyDB
        {
            get;
            private set;
        }
        public string SLDServer
        {
            get;
            private set;
        }
        public string Server
        {
            get;
            private set;
        }
        /// <summary>
        /// Base address of the service; null or empty means not configured, and
        /// InitializeConnection then throws.
        /// </summary>
        string Url
        {
            get;
            set;
        }
        /// <summary>
        /// Becomes true only in InitializeConnection, after a successful probe with a non-empty
        /// company id. A failed probe in CheckConnectionStateAndRecconect sets it false again.
        /// </summary>
        public bool AEEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// The duplicate check keeps the first entry stored. So when two IsJobEnabled calls for the
        /// same pair both miss and both query, the later answer is dropped rather than added twice.
        /// </summary>
        private void AddJob(JobInfo job)
        {
            _log.Info("AEJobCompany.AddJob, PluginId: " + job.PluginId + ", JobId: " + job.JobId);
            lock (_lock)
            {
                if ((from p in jobStore
                     where p.JobId == job.JobId && p.PluginId == job.PluginId
                     select p).Any() == false)
                    jobStore.Add(job);
            }
        }

        /// <summary>
        /// Returns null when the pair is not stored, which IsJobEnabled treats as a cache miss.
        /// </summary>
        private JobInfo Get(string pluginId, string jobId)
        {
            _log.Info("AEJobCompany.Get, pluginId: " + pluginId + ", jobId: " + jobId);
            // Reads jobStore under _lock, as AddJob adds to it under the lock; the pair match is
            // case-sensitive here.
            lock (_lock)
            {
                JobInfo jobFrom = (from p in jobStore
                                   where p.PluginId.Equals(pluginId) && p.JobId.Equals(jobId)
                                   select p).FirstOrDefault();
                return jobFrom;
            }
        }

        HttpClient _httpClient = null;
        /// <summary>
        /// Guards jobStore and the creation of _httpClient.
        /// </summary>
        object _lock = new object();
        /// <summary>
        /// Initialize must run first, because InitializeConnection reads Url, Server and CompanyDB.
        /// Connection failures are only logged, leaving AEEnabled false for a later reconnect.
        /// Exceptions from Initialize itself are not caught.
        /// </summary>
        public AEJobCompany(DBInfo info, string token)
        {
            jobStore = new List<JobInfo>();
            _Key = info;
            Initialize(token);
            try
            {
                InitializeConnection();
            }
            catch (Exception err)
            {
                _log.Error(err, "AEJobCompany.AEJobCompany, Exception: " + err.Message);
            }
        }

        public bool IsJobEnabled(string pluginId, string jobId)
        {
            _log.Info("AEJobCompany.IsJobEnabled, pluginId: " + pluginId + ", jobId: " + jobId);
            if (AEEnabled == false)
            {
                _log.Info($"AEJobCompany.IsJobEnabled = false, AEEnabled: {AEEnabled}");
                return false;
            }
            JobInfo jobInfo = Get(pluginId, jobId);

            // A stored answer is returned without contacting the service; it changes only through
            // CheckConnectionsAndJobs.
            if (jobInfo != null)
            {
                _log.Info($"AEJobCompany.IsJobEnabled = {jobInfo.IsRunning}");
                return jobInfo.IsRunning;
            }
            jobInfo = new JobInfo()
            {
                PluginId = pluginId,
                JobId = jobId
            };
            // A failed request stores false, and the finally block stores the entry either way. So
            // a failing pair is not queried again until the next refresh.
            try
            {
                jobInfo.IsRunning = IsJobRunning(pluginId, jobId);
            }
            catch (Exception err)
            {
                _log.Error(err, "AEJobCompany.IsJobEnabled = null, Exception: " + err.Message);
                jobInfo.IsRunning = false;
            }
            finally
            {
                AddJob(jobInfo);
            }
            _log.Info($"AEJobCompany.IsJobEnabled = {jobInfo.IsRunning}");
            return jobInfo.IsRunning;
        }
        public void CheckConnectionsAndJobs()
        {
            _log.Info("AEJobCompany.CheckConnectionsAndJobs");
            if (AEEnabled)
            {
                List<JobInfo> jobs;
                // Copies the list under the lock so the slow HTTP calls run without holding it.
                // Jobs added meanwhile are refreshed on the next call. IsRunning is written on the
                // shared JobInfo objects outside the lock.
                lock (_lock)
                {
                    jobs = jobStore.ToList();
                }
                foreach (JobInfo jobInfo in jobs)
                {
                    try
                    {
                        jobInfo.IsRunning = IsJobRunning(jobInfo.PluginId, jobInfo.JobId);
                    }
                    catch (Exception err)
                    {
                        _log.Error(err, "AEJobCompany.CheckConnectionsAndJobs, Exception: " + err.Message);
                        jobInfo.IsRunning = false;
                    }
                }
            }
        }

        /// <summary>
        /// Throws AppEngineNotConfiguredException for an empty Url and
        /// AppEnginNotRespondingException for a failed probe, setting AEEnabled false first in both
        /// cases.
        /// </summary>
        void InitializeConnection(bool resetHttpClient = false)
        {
            if (string.IsNullOrEmpty(Url))
            {
                _log.Info("AEJobCompany.InitializeConnection, Url: '" + Url + "', throw new AppEngineNotConfiguredException()");
                AEEnabled = false;
                throw new AppEngineNotConfiguredException();
            }
            // The client keeps the BaseAddress it was built with. Disposing it and setting it to
            // null makes getLClient build a new one from the current Url.
            if (resetHttpClient)
            {
                HttpClient httpClient = _httpClient;
                httpClient?.Dispose();
                _httpClient = null;
            }
            AEEnabled = IsAppEngineRunnung();
            if (AEEnabled == false)
            {
                _log.Info($"AEJobCompany.InitializeConnection, AEEnabled: {AEEnabled}, throw new AppEnginNotRespondingException()");
                throw new AppEnginNotRespondingException();
            }
            // The company id is resolved only once; later reconnects reuse it. An empty result
            // keeps AEEnabled false. An exception from GetCompanyId propagates with AEEnabled
            // already false.
            if (string.IsNullOrEmpty(_CompanyID))
            {
                AEEnabled = false;
                _CompanyID = GetCompanyId(SLDServer, Server, CompanyDB);
                AEEnabled = !string.IsNullOrEmpty(_CompanyID);
            }
            _log.Info("AEJobCompany.InitializeConnection, CompanyID: '" + (_CompanyID == null ? "null" : _CompanyID) + "'");
        }
        /// <summary>
        /// When enabled, this method only probes and may disable; reconnecting happens on a later
        /// call, once AEEnabled is false. Then the address is re-read with a token from a live
        /// connection, and the client is rebuilt.
        /// </summary>
        public void CheckConnectionStateAndRecconect()
        {
            _log.Info($"AEJobCompany.CheckConnectionStateAndRecconect, AEEnabled: {AEEnabled}");
            if (AEEnabled)
            {
                if (IsAppEngineRunnung() == false)
                {
                    _log.Info("AEJobCompany.CheckConnectionStateAndRecconect, AEEnabled = false");
                    AEEnabled = false;
                }
            }
            else
            {
                try
                {
                    string token = GetAnyToken();
                    Url = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AEAddress");
                    _log.Info("AEJobCompany.CheckConnectionStateAndRecconect, Url: " + Url);
                    InitializeConnection(resetHttpClient: true);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "AEJobCompany.CheckConnectionStateAndRecconect, Exception: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Picks the first connection whose company matches this instance's Server and CompanyDB,
        /// ignoring case, and is connected. Returns null when none match, and that null token is
        /// still passed to the query.
        /// </summary>
        private string GetAnyToken()
        {
            var company = DIConnectionFactory.Connections.Values
                .Where(p => p.GetCompany().Server.Equals(Server, StringComparison.CurrentCultureIgnoreCase) &&
                             p.GetCompany().CompanyDB.Equals(CompanyDB, StringComparison.CurrentCultureIgnoreCase) &&
                             p.GetCompany().Connected).FirstOrDefault();

            if (company == null)
            {
                _log.Info("AEJobCompany.GetAnyToken = null, company: null");
                return null;
            }

            _log.Info("AEJobCompany.GetAnyToken = company.Token");
            return company.Token;
        }

        string _CompanyID;
        public string CompanyID
        {
            get
            {
                return _CompanyID;
            }
        }

        void Initialize(string token)
        {
            SLDServer = Constaints.CachedSLDServer;
            Server = _Key.Server;
            CompanyDB = _Key.Database;
            Url = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_PF_CONFIG", "U_AEAddress");
            _log.Info("AEJobCompany.Initialize, Server: '" + Server + "', CompanyDB: '" + CompanyDB + "', Url: '" + Url + "'");
        }
        /// <summary>
        /// Posts PluginID, JobID and CompanyID as JSON and blocks on the result. A non-success
        /// status gives false. Otherwise the dynamic Active field of the body is the answer.
        /// Timeouts, network errors and conversion errors propagate, and both callers turn them
        /// into false.
        /// </summary>
        bool IsJobRunning(string PluginID, string JobID)
        {
            _log.Info("AEJobCompany.IsJobRunning, PluginId: '" + PluginID + "', JobID: '" + JobID + "', CompanyID: '" + (_CompanyID == null ? "null" : _CompanyID) + "'");

            string myJson = JsonConvert.SerializeObject(new { PluginID, JobID, CompanyID = _CompanyID });
            var content = new StringContent(myJson, System.Text.Encoding.UTF8, "application/json");
            var result = getLClient().PostAsync("api/AEComponents/GetJobStatusByCompanyId", content).Result;
            dynamic resultObject = JsonConvert.DeserializeObject(result.Content.ReadAsStringAsync().Result);

            var isSuccessStatusCode = result.IsSuccessStatusCode;
            bool r = isSuccessStatusCode == false ? false : resultObject.Active;
            _log.Info($"AEJobCompany.IsJobRunning = {r}, isSuccessStatusCode: {isSuccessStatusCode}");
            return r;
        }

        /// <summary>
        /// Creates the client lazily, with a 1_500 ms (1.5 s) timeout applied to every request. Url
        /// must form an absolute URI, or the Uri constructor throws.
        /// </summary>
        HttpClient getLClient()
        {
            if (_httpClient == null)
            {
                lock (_lock)
                {
                    _httpClient = new HttpClient();
                    _httpClient.BaseAddress = new Uri($"{Url}");
                    _httpClient.Timeout = new TimeSpan(0, 0, 0, 0, 1_500);
                }
            }
            _log.Info($"AEJobCompany.getLClient, BaseAddress = {_httpClient.BaseAddress}, Timeout: {_httpClient.Timeout}");
            return _httpClient;
        }

        /// <summary>
        /// Sends a GET to the base address itself. Any exception, including the 1.5 s timeout,
        /// counts as not running.
        /// </summary>
        bool IsAppEngineRunnung()
        {
            try
            {
                var r = getLClient().GetAsync($"").Result.IsSuccessStatusCode;
                _log.Info($"AEJobCompany.IsAppEngineRunnung = {r}");
                return r;
            }
            catch (Exception err)
            {
                _log.Error(err, "AEJobCompany.IsAppEngineRunnung = false, Exception: " + err.Message);
                return false;
            }
        }
        string GetCompanyId(string sldServer, string server, string companyDB)
        {
            _log.Info("AEJobCompany.GetCompanyId, sldServer: " + (sldServer == null ? "null" : sldServer) + ", server: " + server + ", companyDB: " + companyDB);
            if (sldServer.StartsWith("https://"))
                sldServer = sldServer.Substring("https://".Length);
            if (sldServer.StartsWith("http://"))
                sldServer = sldServer.Substring("http://".Length);

            string myJson = JsonConvert.SerializeObject(new { sldServer, server, companyDB });
            var content = new StringContent(myJson, System.Text.Encoding.UTF8, "application/json");
            var result = getLClient().PostAsync("api/Common/GetCompanyId", content).Result;
            _log.Info($"AEJobCompany.GetCompanyId, result.IsSuccessStatusCode: {result.IsSuccessStatusCode}");
            if (result.IsSuccessStatusCode)
            {
                // ReadAsAsync parses the body as a JSON string, so the service is expected to
                // return a quoted value.
                string r = result.Content.ReadAsAsync<string>().Result;
                _log.Info("AEJobCompany.GetCompanyId = '" + (r == null ? "null" : r) + "'");
                return r;
            }
            _log.Info("AEJobCompany.GetCompanyId = ''");
            return "";
        }
    }

}
