/*
 * Builds one shared UI-plus-DI connection that logs the DI company in with the client's single
 * sign-on context. The constructor takes the company from ConnectToDI and reads a connection
 * context through the UI application using that company's cookie. It then disconnects, sets the
 * login context and an optional add-on identifier, and connects again, throwing on any nonzero
 * result. GetInstance caches the outcome, and ReconnectDI and SetCompany later swap the Company it
 * shares with callers.
 */
using System;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;
using SAPbouiCOM;
using SAPbobsCOM;
using Marshal = System.Runtime.InteropServices.Marshal;
using Environment = System.Environment;
using CylaLia.Core.DI.Tools;

namespace CylaLia.Core.Connection
{
    public class SingleSignOnConnection : AbstractUIDIConnection
    {
        private static IUIDIConnection singleSignOnConnection;
        private SingleSignOnConnection()
        {
            this.ConnectToDI();
            // The context is read before the disconnect below because its cookie is requested from
            // the company that ConnectToDI returned.
            string connStr = GetCredentials();
            DisconnectCompanyIfNecessary();
            int result = Company.SetSboLoginContext(connStr);
            if (result != 0)
            {
                throw new DIConnectionException("Exception while setting connection context string. SetSboLoginContext method from Company returned incorrect value " + result.ToString());
            }
            Company.AddonIdentifier = ConnectionConstans.IsAddonIdentifierEnabled ? ConnectionConstans.DefaultAddonIdentifier : null;
            if ((result = Company.Connect()) != 0)
            {
                throw new DIConnectionException("Exception while connecting to company. Connect method returned incorrect value " + result.ToString());
            }
        }
        public static IUIDIConnection GetInstance()
        {
            try
            {
                // The first successful call stores the instance. If the constructor throws, the
                // field stays null, so the next call tries again, and the failure is wrapped in
                // DIConnectionException.
                return (SingleSignOnConnection.singleSignOnConnection != null) ? SingleSignOnConnection.singleSignOnConnection : (SingleSignOnConnection.singleSignOnConnection = new SingleSignOnConnection());
            }
            catch (System.Exception exc)
            {
                throw new DIConnectionException("Exception in DI connection.", exc);
            }
        }
        
        public override SAPbobsCOM.Company GetCompany()
        {
            
            return this.Company;
        }

        /// <summary>
        /// Replaces the base class's 499-try polling with a new Company object.
        /// </summary>
        protected override SAPbobsCOM.Company FindCompany()
        {
            return new SAPbobsCOM.Company();
        }
        
        private string GetCredentials()
        {
            string contextCookie = this.Company.GetContextCookie();
            // Depends on UIApplication, which only ConnectToUI sets.
            string connectionContext = GetApplication().Company.GetConnectionContext(contextCookie);
            return connectionContext;
        }
        private void DisconnectCompanyIfNecessary()
        {
            if (IsConnectedToCompany())
            {
                Company.Disconnect();
                Memory.ReleaseComObject(Company);
            }
        }

        private bool IsConnectedToCompany()
        {
            return Company != null && Company.Connected;
        }

        /// <summary>
        /// Disconnects and releases the current company, then takes its replacement from the UI
        /// application's company through GetDICompany.
        /// </summary>
        public void ReconnectDI()
        {
            try
            {
                Company.Disconnect();
                Memory.ReleaseComObject(Company);
                Company = GetApplication().Company.GetDICompany() as SAPbobsCOM.Company;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces the shared company without disconnecting or releasing the previous one.
        /// </summary>
        public void SetCompany(SAPbobsCOM.Company company)
        {
            try
            {
                this.Company = company;
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
