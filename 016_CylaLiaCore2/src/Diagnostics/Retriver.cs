/*
 * Builds a diagnostic snapshot of connection state. It first sets each supplied connection's
 * data-layer flag, then adds one TokenModel per token from the connection manager, probing its
 * connection, company and data-layer state. Finally it copies each matching token's data-layer
 * flag back onto the supplied connections. The returned model holds the caller's own list, so
 * those updates are visible to the caller too.
 */
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Diagnostics;
using NLog;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.Core2.Diagnostics
{
    public class Retriver
    {
        public static ConnectionsModel RetriveModel(List<ConnectionModel> activeConnections)
        {
            ConnectionsModel info = new ConnectionsModel();
            UpdateConnetionInformations(activeConnections);
            info.Tokens = new List<TokenModel>();
            info.CoreConnection = activeConnections;

            foreach (var token in Connection.ConnectionManager.GetTokens())
            {
                TokenModel tokenModel = new TokenModel();
                info.Tokens.Add(tokenModel);
                tokenModel.Token = token;
                // Any exception here is swallowed, so flags set before the failing call stay true
                // and later ones stay false; if GetCompany throws, HasConnection is true but
                // HasCompany and Active are false.
                try
                {
                    Connection.ConnectionManager.GetConnection(token);
                    tokenModel.HasConnection = true;
                    var company = Connection.ConnectionManager.GetCompany(token);
                    tokenModel.HasCompany = true;
                    tokenModel.Active = company.Connected;
                }

                catch
                {
                }

                // Any state other than NotInitialied counts as initialized, so a Connected token
                // has both flags true.
                tokenModel.DataLayerIitialized = DI.Database.DataLayer.GetLayerState(token) == DI.Database.DataLayerState.NotInitialied ? false : true;
                tokenModel.DataLayerConnected = DI.Database.DataLayer.GetLayerState(token) == DI.Database.DataLayerState.Connected;
            }

            // Connections whose token has no matching TokenModel keep the value set by
            // UpdateConnetionInformations.
            foreach (var cmp in activeConnections)
            {
                var token = info.Tokens.FirstOrDefault(p => p.Token == cmp.Token);
                if (token != null)
                {
                    cmp.DataLayerConnected = token.DataLayerConnected;
                }
            }
            return info;
        }

        private static void UpdateConnetionInformations(List<ConnectionModel> connections)
        {
            foreach (var cmp in connections)
            {
                cmp.DataLayerConnected = DI.Database.DataLayer.GetLayerState(cmp.Token) == DI.Database.DataLayerState.Connected;
            }
        }
    }
}
