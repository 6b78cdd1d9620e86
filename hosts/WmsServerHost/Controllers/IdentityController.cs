using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using CylaLia.Base;
using CylaLia.Base.Connection;
using CylaLia.Base.Session;
using CylaLia.Base.Tools.Http;
using CylaLia.ConfigurationWMS;
using CylaLia.Connection;
using CylaLia.WebAPI.Model;
using CylaLia.Service.Host.Configuration;
using CylaLia.WMS.API.BusinessObjects;
using OpenNETCF.IoC;

namespace CylaLia.Service.Host.Controllers
{
    /// <summary>
    /// Sign-in of the client (ServerConnection.Identify): the Basic key is
    /// hardwareKey'terminal'server'database'wmsUser'wmsPassword'barcode; the licence server maps the WMS user (or
    /// the badge code) to its SAP login, the company is signed in through WMSConnection and registered under a new
    /// token, with its session.
    /// </summary>
    [RoutePrefix("api/Identity")]
    public class IdentityController : BaseController
    {
        [AllowAnonymous]
        [HttpPost, Route("")]
        public IdentityModel Post()
        {
            var identity = ReadIdentity(Request);
            var credentials = LicenceServerConnection.Manager.GetSAPCredentials(identity.UserNameWMS, identity.PasswordWMS, identity.BarCode);
            if (string.IsNullOrEmpty(credentials.Key))
            {
                identity.ErrorMessage = "Wrong user name or password";
                return Answer(identity);
            }
            // A badge sign-in brings no WMS user name, so the name is looked up from the badge.
            // This happens only after the credentials passed.
            if (string.IsNullOrEmpty(identity.UserNameWMS) && !string.IsNullOrEmpty(identity.BarCode))
                identity.UserNameWMS = LicenceServerConnection.Manager.GetWMSUserNameFromScannerCode(identity.BarCode);
            identity.UserNameSAP = credentials.Key;

            WMSConnection connection;
            // The lock is taken on an object chosen by this server and database pair before the
            // company is signed in.
            lock (LockObject(identity.ServerName, identity.DatabaseName))
                connection = new WMSConnection(WMSBaseInfo.Manager, credentials.Key, credentials.Value, identity.ServerName, identity.DatabaseName, identity.UserNameWMS);
            if (!connection.Connected)
            {
                identity.ErrorMessage = string.IsNullOrEmpty(connection.InitErrorMessage) ? ExceptionMessageFilter.WMSConnectionError : connection.InitErrorMessage;
                return Answer(identity);
            }
            // A token and a session are made only for a connected company. Logout later finds both
            // by this token.
            identity.Token = RootWorkItem.Services.GetOrCreate<ConnectionManager>().Register(connection);
            Sessions(connection).CreateSession(identity.Token);
            return Answer(identity);
        }

        [HttpGet, Route("Logout")]
        public IHttpActionResult Logout()
        {
            var token = RequestTools.GetToken(Request);
            // When UnRegister gives null, nothing is removed or disconnected, and the answer is
            // still Ok.
            var data = RootWorkItem.Services.GetOrCreate<ConnectionManager>().UnRegister(token);
            if (data != null)
            {
                Sessions(data.Connection).RemoveSession(token);
                data.Connection.Disconnect();
            }
            return Ok();
        }

        [AllowAnonymous]
        [HttpGet, Route("checkIsMultiTenant")]
        public bool CheckIsMultiTenant()
        {
            return WMSConfiguration.Manager.SAPMultiTenant;
        }

        internal static SessionManager Sessions(WMSConnection connection)
        {
            // There is one SessionManager per server and database, keyed as
            // "SessionManager_srv_DB1" for server srv and database DB1. Post and Logout must reach
            // the same key through the connection.
            return RootWorkItem.Items.GetOrCreate<SessionManager>(@"SessionManager_" + connection.ServerName + "_" + connection.DatabaseName);
        }

        /// <summary>The client's identity from the Basic key; a missing field stays empty.</summary>
        internal static IdentityModel ReadIdentity(HttpRequestMessage request)
        {
            // A missing Authorization header counts as an empty key, which decodes to a single
            // empty field, so every field is empty.
            var key = request.Headers.Authorization?.Parameter ?? "";
            // A key that is not Base64 makes Convert.FromBase64String throw FormatException.
            // Fields are split at each apostrophe, so no field can hold one. Fields after the
            // seventh are ignored.
            var fields = Encoding.UTF8.GetString(Convert.FromBase64String(key)).Split('\'');
            Func<int, string> field = i => i < fields.Length ? fields[i] : "";
            return new IdentityModel
            {
                HardwareKey = field(0), TerminalName = field(1), ServerName = field(2), DatabaseName = field(3),
                UserNameWMS = field(4), PasswordWMS = field(5), BarCode = field(6)
            };
        }

        /// <summary>The answer never carries the password back.</summary>
        internal static IdentityModel Answer(IdentityModel identity)
        {
            identity.PasswordWMS = "";
            return identity;
        }
    }

    /// <summary>A supervisor's confirmation (same key as the sign-in): the licence server knows the user.</summary>
    public class ConfirmationUserController : BaseController
    {
        [AllowAnonymous]
        [HttpPost, Route("api/ConfirmationUser")]
        public IdentityModel Post()
        {
            // This only checks the credentials. No connection, token or session is created, so the
            // answer carries no Token.
            var identity = IdentityController.ReadIdentity(Request);
            var credentials = LicenceServerConnection.Manager.GetSAPCredentials(identity.UserNameWMS, identity.PasswordWMS, identity.BarCode);
            if (string.IsNullOrEmpty(credentials.Key))
                identity.ErrorMessage = "Wrong user name or password";
            else
                identity.UserNameSAP = credentials.Key;
            return IdentityController.Answer(identity);
        }
    }
}
