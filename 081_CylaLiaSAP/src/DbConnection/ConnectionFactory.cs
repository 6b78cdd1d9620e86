/*
 * Wraps one SAP Business One DI company connection together with a token that prefixes log lines
 * and is copied onto the company, the credentials used to reconnect, and a per-connection string
 * property bag. A connection is set up either fresh through InitializeCompany, which generates a
 * GUID token, or by adopting an existing SAPbobsCOM company through
 * CreateBasedOnExistingConnection; either path also resets the property bag. GetProperty and
 * SetProperty rely on that bag, so one of those setup calls must come first. ReconnectDI later
 * drops and reopens the DI connection with the stored credentials.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using NLog;
using NLog.Targets;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.SAP.DbConnection
{
    class ConnectionFactory : IDIConnection
    {
        /// <summary>
        /// The active company; replaced by each setup call or SetCompany, and given the factory's
        /// token each time.
        /// </summary>
        private Company _company;
        private string _token;
        private ICredentials _credentials;
        /// <summary>
        /// Shared by all instances; each message starts with the instance token so lines from
        /// separate connections can be told apart.
        /// </summary>
        private static NLog.Logger _connectionLog = LogManager.GetLogger("Connection");
        /// <summary>
        /// Created only by InitializeCompany and the CreateBasedOnExistingConnection overloads, and
        /// each of them discards any earlier entries.
        /// </summary>
        private Dictionary<string, string> connProperties;
        private string _connectionType;
        public Company company { get => _company; private set => _company = value; }
        public string Token { get => _token; private set => _token = value; }
        public ICredentials Credentials { get => _credentials; set => _credentials = value; }
        public string ConnectionType { get => _connectionType; set => _connectionType = value; }

        /// <summary>
        /// Creates the company and a new, empty property dictionary, as
        /// CreateBasedOnExistingConnection does for an adopted company.
        /// </summary>
        public void InitializeCompany()
        {
            company = new CompanySap();
            // A fresh GUID per initialization, so calling InitializeCompany twice gives the second
            // company a different token from the first.
            _token = Guid.NewGuid().ToString();
            company.Token = Token;
            _connectionLog.Debug(_token + " CylaLia.SAP.ConnnectionFactory:initializeConnection");
            connProperties = new Dictionary<string, string>();
        }

        public string GetAddonIdentifier()
        {
            string returnValue = "";
            try
            {
            }
            finally
            {
            }
            return returnValue;
        }

        public Company GetCompany()
        {
            Company returnvalue = default(Company);
            try
            {
                returnvalue = company;
            }
            finally
            {
            }
            return returnvalue;
        }

        public string GetConnectionString()
        {
            string returnValue = "";
            try
            {
            }
            finally
            {
            }
            return returnValue;
        }

        public void ReconnectDI()
        {
            try
            {
                _connectionLog.Debug(_token + " CylaLia.SAP.ConnnectionFactory:ReconnectDI");
                // Disconnecting first lets the same company object be connected again; Connect
                // uses whatever Credentials holds at this moment, set by SetCredentials or the
                // three-argument overload.
                company.Disconnect();
                (company as CompanySap).Connect(this.Credentials);
            }
            finally
            {
            }
        }

        public void SetCompany(Company _company)
        {
            try
            {
                company = _company;
                // The incoming company is given this factory's current token rather than keeping
                // its own, so its token matches the one in this factory's log lines.
                company.Token = Token;
                _connectionLog.Debug(_token + " CylaLia.SAP.ConnnectionFactory:SetCompany");
            }
            finally
            {
            }
        }

        public void SetCredentials(ICredentials credentials)
        {
            try
            {
                Credentials = credentials;
            }
            finally
            {
            }
        }

        public void CreateBasedOnExistingConnection(object Connection)
        {
            try
            {
                _connectionLog.Debug(_token + " CylaLia.SAP.ConnnectionFactory:CreateBasedOnExistingConnection");
                // Any other object type throws before company is touched, so the previous company,
                // token and properties stay as they were.
                if (Microsoft.VisualBasic.Information.TypeName(Connection).Equals(typeof(SAPbobsCOM.ICompany).Name) || Microsoft.VisualBasic.Information.TypeName(Connection).Equals("CompanyClass"))
                {
                    // The token kept is whatever this factory already had; unlike the
                    // three-argument overload, no token or credentials are taken from the caller.
                    company = new CompanySap(Connection as SAPbobsCOM.Company);
                    company.Token = Token;
                    connProperties = new Dictionary<string, string>();
                }
                else
                {
                    throw new Exception("Cannot Create Connection Based On This Object ");
                }
            }
            finally
            {
            }
        }

        public void CreateBasedOnExistingConnection(object Connection, ICredentials credentials, string _Token)
        {
            try
            {
                // Logs the current token next to the supplied one, since Token is replaced below.
                _connectionLog.Debug($"{Token} newtoken:{_Token} CylaLia.SAP.ConnnectionFactory:CreateBasedOnExistingConnection");
                // TypeName reports the runtime class of a COM object, so an adopted DI company may
                // show as the interface name or as "CompanyClass"; both are accepted here, as in
                // the single-argument overload.
                string objType = Microsoft.VisualBasic.Information.TypeName(Connection);
                if (objType.Equals(typeof(SAPbobsCOM.ICompany).Name) || objType.Equals("CompanyClass"))
                {
                    company = new CompanySap(Connection as SAPbobsCOM.Company);
                    this.Credentials = credentials;
                    Token = _Token;
                    company.Token = Token;
                    connProperties = new Dictionary<string, string>();
                }
                else
                {
                    throw new Exception("Cannot Create Connection Based On This Object " + $"[{objType}]");
                }
            }
            finally
            {
            }
        }

        public string GetProperty(string PropertyName)
        {
            string returnValue = "";
            try
            {
                // An unknown name throws KeyNotFoundException rather than returning the empty
                // default.
                returnValue = connProperties[PropertyName];
            }
            finally
            {
            }
            return returnValue;
        }

        public void SetProperty(string PropertyName, string value)
        {
            try
            {
                // Setting an existing name overwrites it, so after SetProperty("a","1") then
                // SetProperty("a","2"), GetProperty("a") returns "2".
                if (!connProperties.ContainsKey(PropertyName))
                    connProperties.Add(PropertyName, value);
                else
                    connProperties[PropertyName] = value;
            }
            finally
            {
            }
        }
    }
}
