/*
 * Holds the settings needed to open a SAP Business One company connection through SAPbobsCOM:
 * server, company database, database and SAP user names and passwords, server type, language,
 * licence server, SLD address and whether trusted authentication is used. Each value sits in a
 * private field behind a plain getter and setter pair with no checks. A field left unset stays
 * null, false or the enum's default. PostSharp logging is attached to the class's public members,
 * with both passwords kept out of the log.
 */
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using PostSharp.Extensibility;

[assembly:
    Log(AttributePriority = 99999999, AttributeTargetTypes = "CylaLia.Core.Connection.Credentials", AttributeTargetTypeAttributes = MulticastAttributes.Public)]

namespace CylaLia.Core.Connection
{
    [Log()]
    public class Credentials
    {
        private string Server;
        private string CompanyDB;
        private string DBUserName;
        private string UserName;
        private string DBPassword;
        private string Password;
        private BoDataServerTypes DBServerType;
        private BoSuppLangs Language;
        private string LicenceServer;
        private string SLDAddress;
        /// <summary>
        /// Stays false until SetTrustedAuthentication is called with true.
        /// </summary>
        private bool UseTrusted;

        public string GetLicenceServer()
        {
            return LicenceServer;
        }

        public void SetLicenceServer(string Lserver)
        {
            LicenceServer = Lserver;
        }

        public void SetServer(string Server)
        {
            this.Server = Server;
        }

        public string GetServer()
        {
            return Server;
        }

        public void SetCompany(string CompanyDB)
        {
            this.CompanyDB = CompanyDB;
        }

        public string GetCompany()
        {
            return CompanyDB;
        }

        public void SetDatabaseUserName(string DBUserName)
        {
            this.DBUserName = DBUserName;
        }

        public string GetDatabaseUserName()
        {
            return DBUserName;
        }

        public void SetSapUserName(string UserName)
        {
            this.UserName = UserName;
        }

        public string GetSapUserName()
        {
            return UserName;
        }

        /// <summary>
        /// NotLogged keeps the password argument out of the entries the Log aspect writes for this
        /// call.
        /// </summary>
        public void SetSapPassword([NotLogged] string Password)
        {
            this.Password = Password;
        }

        /// <summary>
        /// The return value is excluded from logging, so reading the SAP password back does not
        /// write it out.
        /// </summary>
        [return: NotLogged]
        public string GetSapPassword()
        {
            return Password;
        }

        public void SetDatabasePassword([NotLogged] string DBPassword)
        {
            this.DBPassword = DBPassword;
        }

        /// <summary>
        /// The database password is likewise kept out of logged return values.
        /// </summary>
        [return: NotLogged]
        public string GetDatabasePassword()
        {
            return DBPassword;
        }

        public void SetLanguage(BoSuppLangs Language)
        {
            this.Language = Language;
        }

        public BoSuppLangs GetLanguage()
        {
            return Language;
        }

        public void SetTrustedAuthentication(bool UseTrusted)
        {
            this.UseTrusted = UseTrusted;
        }

        public bool GetTrustedAuthentication()
        {
            return UseTrusted;
        }

        public void SetDatabaseServerType(BoDataServerTypes DBServerType)
        {
            this.DBServerType = DBServerType;
        }

        /// <summary>
        /// Internal, unlike its public setter, so only code in this assembly can read the SLD
        /// address back.
        /// </summary>
        internal string GetSLDAddress()
        {
            return SLDAddress;
        }

        public BoDataServerTypes GetDatabaseServerType()
        {
            return DBServerType;
        }

        public void SetSLDAddress(string sLDAddress)
        {
            SLDAddress = sLDAddress;
        }
    }
}
