/*
 * Wraps an SAP Business One DI API Company object, either opening a session from a Credentials
 * object or adopting one that is already connected. GetInstance with credentials builds and
 * connects in one step. The parameterless GetInstance yields an empty instance that needs
 * ConnectToDI, CreateBasedOnExistingConnection or SetCompany before GetCompany returns a company.
 * ConnectToDI and CreateBasedOnExistingConnection both store credentials and a token, and
 * ReconnectDI later reuses those credentials to rebuild the session.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core.Connection
{
    [Log]
    public class DIConnection : AbstractCommonConnection, IDIConnection
    {
        private DIConnection(Credentials credentials)
        {
            ConnectToDI(credentials);
        }

        private DIConnection()
        {
        }

        /// <summary>
        /// Any exception from construction, including the DIConnectionException thrown when Connect
        /// returns a non-zero code, is rethrown as UIConnectionException with the same message and
        /// the original as inner exception.
        /// </summary>
        internal static IDIConnection GetInstance(Credentials credentials)
        {
            try
            {
                return new DIConnection(credentials);
            }
            catch (Exception ex)
            {
                throw new UIConnectionException(ex.Message, ex);
            }
        }

        internal static IDIConnection GetInstance()
        {
            return new DIConnection();
        }

        private SAPbobsCOM.Company company;

        public SAPbobsCOM.Company GetCompany()
        {
            return company;
        }

        /// <summary>
        /// Needs a company and stored credentials from an earlier ConnectToDI or
        /// CreateBasedOnExistingConnection. It reuses those credentials and leaves the token
        /// unchanged.
        /// </summary>
        public void ReconnectDI()
        {
            // The current session is closed without checking Connected, then replaced by a fresh
            // Company object.
            company.Disconnect();
            company = new SAPbobsCOM.Company();
            company = PopulateCompany(company, credentials);

            // Disconnects the company if connected
            // otherwise the Connect would reset a session
            Disconnect(company);

            // Connects the company
            var resultCode = company.Connect();

            // If we have errors to return
            if (resultCode != 0)
            {
                // Get the latest error to return
                company.GetLastError(out resultCode, out string errorMessage);

                // Throw an error with the error message
                throw new DIConnectionException("Exception:" + errorMessage);
            }
        }

        /// <summary>
        /// Exposed through Token; it stays empty until ConnectToDI runs or a token is adopted.
        /// </summary>
        String _Token = string.Empty;
        public void ConnectToDI(Credentials credentials)
        {
            // A new token is generated on every ConnectToDI call, even if the connect below then
            // fails.
            _Token = Guid.NewGuid().ToString();
            // Creates a new instance of the DiApi object
            company = new SAPbobsCOM.Company();

            // Sets the connection properties
            company = PopulateCompany(company, credentials);

            // Disconnects the company if connected
            // otherwise the Connect would reset a session
            Disconnect(company);

            // Connects the company
            var resultCode = company.Connect();
            // Credentials are kept before the result check, so a failed connect still leaves them
            // available to ReconnectDI.
            this.credentials = credentials;

            // If we have errors to return
            if (resultCode != 0)
            {
                // Get the latest error to return
                company.GetLastError(out resultCode, out string errorMessage);

                // Throw an error with the error message
                throw new DIConnectionException("Exception: " + errorMessage);
            }
        }

        /// <summary>
        /// Copies every connection setting from the credentials onto the given object and returns
        /// that same object.
        /// </summary>
        private SAPbobsCOM.Company PopulateCompany(SAPbobsCOM.Company company, Credentials credentials)
        {
            company.Server = credentials.GetServer();
            company.CompanyDB = credentials.GetCompany();
            company.DbUserName = credentials.GetDatabaseUserName();
            company.DbPassword = credentials.GetDatabasePassword();
            company.UserName = credentials.GetSapUserName();
            company.Password = credentials.GetSapPassword();
            company.language = credentials.GetLanguage();
            company.UseTrusted = credentials.GetTrustedAuthentication();
            company.DbServerType = credentials.GetDatabaseServerType();
            company.LicenseServer = credentials.GetLicenceServer();
            company.SLDServer = credentials.GetSLDAddress();

            return company;
        }

        private void Disconnect(SAPbobsCOM.Company company)
        {
            if (company.Connected)
            {
                company.Disconnect();
            }
        }

        public void SetCompany(SAPbobsCOM.Company company)
        {
            this.company = company;
        }
        public String Token { get { return _Token; } }
        private Credentials credentials;
        public void CreateBasedOnExistingConnection(object Connection, Credentials _credentials, string token)
        {
            // TypeName reports the runtime COM class name, so both the ICompany interface name and
            // CompanyClass are accepted as a DI company.
            string typeName = Microsoft.VisualBasic.Information.TypeName(Connection);
            if (typeName.Equals(typeof(SAPbobsCOM.ICompany).Name) || typeName.Equals("CompanyClass"))
            {
                company = Connection as SAPbobsCOM.Company;
                credentials = _credentials;
                _Token = token;
            }
            else
            {
                // Any other object type is rejected with a general Exception that names the type.
                throw new Exception("Cannot Create Connection Based On This Object [" + typeName + "]");
            }
        }
    }
}
