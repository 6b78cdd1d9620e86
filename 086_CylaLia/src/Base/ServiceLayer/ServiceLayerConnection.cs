/*
 * Gets an access token by posting password-grant form fields to the configured address's /Token
 * endpoint, then sets that token as the Authorization header on HttpClient instances. The static
 * helpers cache one logged-in connection per WMSSession under a fixed key, and they create and log
 * in a new one only when the session has none. The token lives in _token, so Login must run before
 * SetAuthorization or CheckSession; SetAuthorizationHeader calls them in that order. Every HTTP
 * call blocks on .Result.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using CylaLia.Base.Session;
using CylaLia.Connection;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.WMS.API.Model;
using Newtonsoft.Json;
using NLog;

namespace CylaLia.Base.ServiceLayer
{
    public class ServiceLayerConnection
    {
        private AccessToken _token;
        private string _serverName;
        private string _db;
        private string _user;
        private string _pass;
        private string _SLDServerSAP;

        private Logger _logger = LogManager.GetLogger("WMS");

        public ServiceLayerConnection(string SLDServerSAP,string serverName, string db, string user, string pass)
        {
            _SLDServerSAP = SLDServerSAP;
            _serverName = serverName;
            _db = db;
            _user = user;
            _pass = pass;
        }
        public AccessToken AccessToken
        {
            get
            {
                return _token;
            }
        }
        public string ServiceLayerAddress
        {
            get
            {
                // Read from configuration on each access rather than stored, so a change there
                // applies to the next request.
                return CylaLia.ConfigurationWMS.WMSConfiguration.Manager.ServiceLayerAddress;
            }
        }

        /// <summary>
        /// Returns the session's cached connection; only on first use does it build one from the
        /// configured SLD server and the connection's credentials, log in and store it. If Login
        /// throws, nothing is stored.
        /// </summary>
        public static ServiceLayerConnection GetSericeLayerConnection(WMSConnection conn, WMSSession session)
        {
            ServiceLayerConnection sl = session.Get<ServiceLayerConnection>("ServiceLayerConnection");
            if (sl == null)
            {                               
                sl = new ServiceLayerConnection(CylaLia.ConfigurationWMS.WMSConfiguration.Manager.SLDServerSAP, conn.ServerName, conn.DatabaseName, conn.UserName, conn.Password);
                sl.Login();
                session.Set<ServiceLayerConnection>("ServiceLayerConnection",sl);             
            }
            return sl;
        }
        
        /// <summary>
        /// Logs in and checks only when the session has no connection; a cached one returns true
        /// without any server call. A new connection that fails the check is not stored, so the
        /// next call tries again.
        /// </summary>
        public static bool IsServiceLayerConnected(WMSConnection conn, WMSSession session)
        {
            ServiceLayerConnection sl = session.Get<ServiceLayerConnection>("ServiceLayerConnection");
            if (sl == null)
            {                
                sl = new ServiceLayerConnection(CylaLia.ConfigurationWMS.WMSConfiguration.Manager.SLDServerSAP, conn.ServerName, conn.DatabaseName, conn.UserName, conn.Password);
                sl.Login();
                if (!sl.CheckSession())
                    return false;


                session.Set<ServiceLayerConnection>("ServiceLayerConnection", sl);
            }
            return true;
        }

        #region Sevice Layer Methods

        public void SetAuthorizationHeader(HttpClient client)
        {
            // Logs in again on every call, so each client gets a freshly issued token.
            Login();
            SetAuthorization(client);
            
        }
        private void Login()
        {
            try
            {
                HttpClient client = new HttpClient();

                var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("grant_type", "password"),
                    new KeyValuePair<string, string>("ServerInstance", _serverName),
                    new KeyValuePair<string, string>("CompanySchema", _db),
                    new KeyValuePair<string, string>("UserName", _user),
                    new KeyValuePair<string, string>("Password", _pass),
                    new KeyValuePair<string, string>("AppType", "SAP"),
                    new KeyValuePair<string, string>("SLDServer",_SLDServerSAP),
                });
                if (string.IsNullOrEmpty(ServiceLayerAddress))
                    throw new Exception("Cannot connect to Serialization plugin: CylaLia AppEngine address is empty");

                // Blocking on .Result wraps network failures in an AggregateException, which is
                // why the catch below looks at InnerException.
                var response = client.PostAsync(ServiceLayerAddress + "/Token", content).Result.Content.ReadAsStringAsync().Result;
                _token = JsonConvert.DeserializeObject<AccessToken>(response);                
            }
            catch (Exception ex)
            {
                // An HttpRequestException inside is reported with a fixed message; anything else
                // is rethrown unchanged.
                if (ex.InnerException != null)
                {
                    if (ex.InnerException is HttpRequestException)
                        throw new Exception("Cannot connect to Serialization plugin");
                }
                throw;
            }
                      
        }       

        private bool CheckSession()
        {
            try
            {
                if (string.IsNullOrEmpty(ServiceLayerAddress))
                    throw new Exception("Cannot connect to Serialization plugin: CylaLia AppEngine address is empty");

                HttpClient client = new HttpClient();
                SetAuthorization(client);
                // Only a 401 counts as a dead session; any other status code returns true.
                if (client.GetAsync(ServiceLayerAddress + "/api/checksession/SAP").Result.StatusCode == HttpStatusCode.Unauthorized)
                    return false;
                return true;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                // A refused connection gets the fixed message; other socket errors are rethrown as
                // they are.
                if (ex.SocketErrorCode == System.Net.Sockets.SocketError.ConnectionRefused)
                    throw new Exception("Cannot connect to Serialization plugin");
                throw;
            }
            catch (Exception e)
            {
                // Every other failure is logged, then rethrown as a plain Exception carrying the
                // inner message if there is one, so the original exception type is not passed on.
                _logger.Error(e);
                if (e.InnerException != null)
                    throw new Exception(e.InnerException.Message);
                else
                    throw new Exception(e.Message);
            }
        }
       
        private void SetAuthorization(HttpClient client)
        {
            // Needs _token set by Login. The token type becomes the scheme: a token type of bearer
            // gives a header value of "bearer" followed by the access token.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(_token.Token_Type, _token.Access_Token);
        }
        #endregion
    }
}
