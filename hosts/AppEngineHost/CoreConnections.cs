using CylaLia.AppEngine.Base.Infrastructure.Security;
using CylaLia.Core.Connection;
using CylaLia.Core.Connection.Factory;

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// The libraries on the older Core (077), as the ProcessForce API (its objects, queries and ObjectTableInfo), find
    /// a company's DI connection in Core's ConnectionHolder by token. The host is a DI program: each session's DI
    /// company is kept there too, under the session's Core2 token.
    /// </summary>
    internal static class CoreConnections
    {
        public static void Initialize()
        {
            ConnectionHolder.ConType = ConnectionType.DI;
            ConnectionHolder.ConnectionInfo = new Credentials();
        }

        public static void Register(Session session)
        {
            var company = (SAPbobsCOM.Company)session.Company.GetCompany();
            ConnectionHolder.DbType = company.DbServerType == SAPbobsCOM.BoDataServerTypes.dst_HANADB ? DatabaseType.Hana : DatabaseType.SQL;
            ConnectionHolder.SetConnection(session.Token, new SessionConnection(session.Token, company));
        }

        /// <summary>The DI connection of a session, opened by Core2 (nothing to connect here).</summary>
        private class SessionConnection : IDIConnection
        {
            private SAPbobsCOM.Company _company;

            public SessionConnection(string token, SAPbobsCOM.Company company)
            {
                Token = token;
                _company = company;
            }

            public string Token { get; }
            public string ConnectionType { get; set; } = "DI";
            public SAPbobsCOM.Company GetCompany() => _company;
            public void SetCompany(SAPbobsCOM.Company company) => _company = company;
            public void ReconnectDI() => _company.Connect();
            public void ConnectToDI(Credentials credentials) => _company.Connect();
            public void CreateBasedOnExistingConnection(object Connection, Credentials credentials, string Token) => _company = (SAPbobsCOM.Company)Connection;
            public string GetConnectionString() => null;
            public string GetAddonIdentifier() => null;
        }
    }
}
