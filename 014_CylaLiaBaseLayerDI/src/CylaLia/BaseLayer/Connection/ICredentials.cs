/*
 * Defines what a DI connection needs and offers. ICredentials bundles the login, licence server,
 * server, company database, server-type and language settings. IDIConnection exposes the Company,
 * a read-only Token and ways to set credentials, initialize, reconnect or build on an existing
 * connection object. ConnectionType lists the two connection kinds.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using System.Security.Cryptography.X509Certificates;

namespace CylaLia.BaseLayer.Connection
{
    #region Enum
    /// <summary>
    /// Values are explicit, and default(ConnectionType) is 0, so an unset field of this type reads
    /// as DI.
    /// </summary>
    public enum ConnectionType
    {
        DI = 0,
        UIDI = 1
    }
    #endregion
}
namespace CylaLia.BaseLayer.Connection
{
    public interface ICredentials
    {
        string UserName { get; set; }
        string Password { get; set; }
        string CT_LicenceServer { get; set; }
        string SLDServer { get; set; }
        string SAP_LicenceServer { get; set; }
        string Server { get; set; }
        string CompanyDB { get; set; }
        BoDataServerTypes ServerType { get; set; }
        BoSuppLangs Language { get; set; }
    }

    public interface IDIConnection : ICommonConnection
    {
        string Token { get; }
        Company GetCompany();
        void SetCompany(Company company);
        void ReconnectDI();
        void SetCredentials(ICredentials credentials);
        void InitializeCompany();
        ICredentials Credentials { get; }
        void CreateBasedOnExistingConnection(object Connection);
        void CreateBasedOnExistingConnection(object Connection, ICredentials credentials, string Token);
    }
}
