/*
 * Keeps one SapCompanyHolder per combination of user, server and company database, shared across
 * the process and created on first request. Connect and Disconnect resolve the matching holder and
 * hand the call to it. Lookups and additions go through one lock. Diagnostics copy the holder list
 * under that lock and then collect each holder's connection models.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.Diagnostics;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.SAP.BaseCom
{
    public class SapCompanyManager
    {
        private static Logger _logger;
        /// <summary>
        /// Holders are only ever added here, so a holder lives for the rest of the process once
        /// created.
        /// </summary>
        private static List<SapCompanyHolder> store;
        private static object _Lock;

        static SapCompanyManager()
        {
            _logger = LogManager.GetLogger("Connection");
            _Lock = new object();
            store = new List<SapCompanyHolder>();
        }

        /// <summary>
        /// Finds or creates the holder for these credentials inside the lock, so two threads asking
        /// for the same key at once get the same holder.
        /// </summary>
        private static SapCompanyHolder GetSapCompanyLock(ICredentials credentials)
        {
            SapCompanyHolder SapCompanyObject = null;
            lock (_Lock)
            {
                // User and server match ignoring case, but the database matches case-sensitively.
                // For example, "Manager" and "manager" on the same database share a holder, while
                // databases "SBODemo" and "sbodemo" get two holders.
                SapCompanyObject = store.FirstOrDefault(p => p.UserName.Equals(credentials.UserName, StringComparison.CurrentCultureIgnoreCase) && p.Database.Equals(credentials.CompanyDB, StringComparison.CurrentCulture) && p.Server.Equals(credentials.Server, StringComparison.CurrentCultureIgnoreCase));
                if (null == SapCompanyObject)
                {
                    _logger.Debug("CylaLia.SAP.SapCompanManager:GetSapCompanyLock: New CompanyHolder Object must be created for " + credentials.Server + "/" + credentials.CompanyDB + " user:" + credentials.UserName + ": source Credentials");
                    SapCompanyObject = new SapCompanyHolder(credentials.UserName, credentials.Server, credentials.CompanyDB);
                    store.Add(SapCompanyObject);
                }
            }
            return SapCompanyObject;
        }

        /// <summary>
        /// Same lookup keyed by the company's own fields, used when only a CompanySap is at hand.
        /// </summary>
        private static SapCompanyHolder GetSapCompanyLock(CompanySap credentials)
        {
            SapCompanyHolder SapCompanyObject = null;
            lock (_Lock)
            {
                SapCompanyObject = store.FirstOrDefault(p => p.UserName.Equals(credentials.UserName, StringComparison.CurrentCultureIgnoreCase) && p.Database.Equals(credentials.CompanyDB, StringComparison.CurrentCulture) && p.Server.Equals(credentials.Server, StringComparison.CurrentCultureIgnoreCase));
                if (null == SapCompanyObject)
                {
                    _logger.Debug("CylaLia.SAP.SapCompanManager:GetSapCompanyLock:New CompanyHolder Object must be created for " + credentials.Server + "/" + credentials.CompanyDB + " user:" + credentials.UserName + ":source CompanySap ");
                    SapCompanyObject = new SapCompanyHolder(credentials.UserName, credentials.Server, credentials.CompanyDB);
                    store.Add(SapCompanyObject);
                }
            }
            return SapCompanyObject;
        }


        /// <summary>
        /// Routes the connection to the holder for these credentials; the returned int comes
        /// straight from that holder.
        /// </summary>
        internal static int Connect(ICredentials credentials, CompanySap company)
        {
            _logger.Debug("CylaLia.SAP.SapCompanManager:Connect" + company.Token);
            return GetSapCompanyLock(credentials).Connect(credentials, company);
        }

        /// <summary>
        /// Reaches the holder that Connect used only if the company's user, server and database
        /// match those credentials. Otherwise a new, separate holder is created.
        /// </summary>
        internal static void Disconnect(CompanySap company)
        {
            _logger.Debug("CylaLia.SAP.SapCompanManager:Disconnect" + company.Token);
            GetSapCompanyLock(company).Disconnect(company);
        }

        public static List<ConnectionModel> GetDiagnosticData()
        {
            List<ConnectionModel> connectionModels = new List<ConnectionModel>();
            List<SapCompanyHolder> holders;
            lock (_Lock)
            {
                // Copies the list under the lock so that each holder's diagnostics are gathered
                // without holding it.
                holders = store.ToList();
            }
            foreach (var item in holders)
            {
                connectionModels.AddRange(item.getDiagnosticData());
            }
            return connectionModels;
        }
    }
}
