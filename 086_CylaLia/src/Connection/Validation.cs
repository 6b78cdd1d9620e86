/*
 * Checks the license server version and whether users belong to configured companies, behind one
 * lazily created shared instance. Building the instance runs the license check, which records any
 * problem in InitErrorMessage, and then stores the entry assembly's version for comparison with
 * client versions. Reload swaps in a fresh instance, which repeats the check.
 */
using CylaLia.Base.Connection;
using CylaLia.Base.Tools.Http;
using CylaLia.Configuration;
using CylaLia.ConfigurationWMS;
using NLog;
using System;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace CylaLia.Connection
{
    public class Validation
    {
        private string _serverVersion;
        private NLog.Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The license check runs first, while InitErrorMessage is still null, so it always runs
        /// for a new instance.
        /// </summary>
        public Validation()
        {
            CheckLicenseServerVersion();
            _serverVersion = AssemblyName.GetAssemblyName(Assembly.GetEntryAssembly().Location).Version.ToString();
        }

        private static Validation _manager { get; set; }

        /// <summary>
        /// Created on first access; this lazy creation has no locking.
        /// </summary>
        public static Validation Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new Validation();
                return _manager;
            }
        }

        public string InitErrorMessage { get; set; }

        private void CheckLicenseServerVersion()
        {
            if (string.IsNullOrEmpty(InitErrorMessage))
            {
                // The version is fetched before the address check, so the blank-address message
                // takes precedence over a missing version.
                var strLicServerVersion = LicenceServerConnection.Manager.GetLicenseServerVersion("");
                if (LicenceServerConnection.Manager.IsLicenseServerAddressNullOrWhiteSpace())
                {
                    InitErrorMessage = "Please provide CylaLia License Server address.";
                    return;
                }
                if (string.IsNullOrEmpty(strLicServerVersion))
                {
                    InitErrorMessage = "We don't support your version CylaLia License Server. Please install version 5.10.2.9 or newer.";
                    return;
                }
                Version licServerVersion;
                if (!Version.TryParse(strLicServerVersion, out licServerVersion) || licServerVersion < new Version(5, 10, 2, 9))
                    InitErrorMessage = "We don't support your version CylaLia License Server. Please install version 5.10.2.9 or newer.";
            }
        }

        public bool UserEnableInCompany(string serverName, string dataBaseName, string userName)
        {
            // Server and database names must match exactly (case-sensitive); an unknown company
            // gives false.
            var company = WMSConfiguration.Manager.Companies.FirstOrDefault(prp => prp.ServerName.Equals(serverName) && prp.DatabaseName.Equals(dataBaseName));
            var user = company?.Users.FirstOrDefault(prp => prp.Name.Equals(userName) && prp.Enable);
            return user != null;
        }

        public bool UserInCompany(string serverName, string dataBaseName, string userName)
        {
            var company = WMSConfiguration.Manager.Companies.FirstOrDefault(prp => prp.ServerName.Equals(serverName) && prp.DatabaseName.Equals(dataBaseName));
            var user = company?.Users.FirstOrDefault(prp => prp.Name.Equals(userName));
            return user != null;
        }

        public bool CompareServerAndClientVersion(HttpRequestMessage request)
        {
            var clientVersion = RequestTools.GetClientVersion(request);
            // The comparison ignores case and needs the whole string to match; a null client
            // version gives false.
            return _serverVersion.Equals(clientVersion, StringComparison.InvariantCultureIgnoreCase);
        }

        public void Reload()
        {
            // Callers holding the old instance keep its results; only Manager returns the new one.
            _manager = new Validation();
        }
    }
}
