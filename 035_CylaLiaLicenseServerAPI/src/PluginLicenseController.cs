/*
 * Exposes the plugin license manager as Web API actions for loading a license, approving and
 * listing terminals, checking users and reporting license state. Nearly every action writes a
 * trace entry naming itself, then delegates to one static PluginLicenseManager, so all requests
 * share its loaded license and terminal state. Most actions let manager exceptions reach the
 * client; LoadLicenceFile and DebugGetDateTime catch them and return a fallback value. Some GET
 * actions, such as InitializeWMSManager and ClearAvailableTerminals, change state.
 */
using CylaLia.License.Client.Models;
using CylaLia.License.Data.Tools.KeyManagers;
using CylaLia.LicenseServer.API;
using NLog;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel.Channels;
using System.Text;
using System.Web;
using System.Web.Http;

namespace CylaLia.LicenseServer.API
{
    public class PluginLicenseController : ApiController
    {
        private static Logger log = LogManager.GetLogger("PluginLogger");
        /// <summary>
        /// Static because Web API builds a new controller for each request; an instance field would
        /// lose the loaded license between calls.
        /// </summary>
        private static PluginLicenseManager LicenseManager = new PluginLicenseManager();
        public PluginLicenseController()
        {
        }

        
        [HttpGet]
        public string InitializeWMSManager()
        {
            // Returns "OK" whenever InitializePluginManager returns without throwing.
            LicenseManager.InitializePluginManager();
            return "OK";
        }

        [HttpPost]
        public bool LoadLicense(string loc)
        {
            // loc is passed straight to the manager; its bool result is returned and any exception
            // reaches the client.
            return LicenseManager.LoadLicense(loc);
        }

        [HttpPost]
        public string LoadLicenceFile(string name, string loc)
        {
            // Only loc is used: a false result and any exception both give "Error", and exceptions
            // are logged rather than returned.
            try
            {
                if (LicenseManager.LoadLicense(loc))
                    return "OK";
                else
                    return "Error";
            }
            catch (Exception e)
            {
                log.Error(e);
                return "Error";
            }
        }

        /// <summary>
        /// What the clients call (LicenseService*Client.TestConnection); same answer as Test.
        /// </summary>
        [HttpGet]
        public string TestConnection()
        {
            return Test();
        }

        [HttpGet]
        public string Test()
        {
            // GetCurrentMethod formats as the method signature, so the trace line names the action
            // being served.
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return "OK";
        }

        [HttpGet]
        public string Test2()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return "OK2";
        }

        [HttpGet]
        public bool AproveTest(int port)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // port goes to AproveMock and its result is returned unchanged.
            return LicenseManager.AproveMock(port);
        }

        [HttpGet]
        public string Aprove(string message)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            object data;
            // The caller's address is taken from the RemoteEndpointMessageProperty that the host
            // stores in the request properties, keyed by that type's full name, and is passed to
            // the manager with the message.
            Request.Properties.TryGetValue(typeof(RemoteEndpointMessageProperty).FullName, out data);
            RemoteEndpointMessageProperty endpoint = data as RemoteEndpointMessageProperty;

            return LicenseManager.Aprove(message, endpoint.Address);
        }

        [HttpGet]
        public int CheckDuplicates()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // Returns the manager's integer result unchanged.
            return LicenseManager.CheckDuplicateClientRespondSamePulk();
        }

        [HttpGet]
        public bool LicenseExists()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.LicenseExist();
        }

        [HttpGet]
        public bool ValidLicense()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.IsValid();
        }


        [HttpGet]
        public bool IsLicenseValid()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // Calls the ValidLicense action directly, so each request writes two trace entries.
            return ValidLicense();
        }

        [HttpGet]
        public List<MessageInfo> GetAllTerminals()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.GetAllTerminals(0);
        }

        [HttpGet]
        public HttpSapUser GetTerminalUser(string username, string userpassword)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // This overload shares its action name with the one below; Web API picks by the
            // parameter names in the query string, with username and userpassword selecting this
            // one and usercode the other.
            return LicenseManager.ValidateTerminalUser(username, userpassword);
        }

        [HttpGet]
        public HttpSapUser GetTerminalUser(string usercode)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.ValidateTerminalUser(usercode);
        }

        [HttpGet]
        public int TrialLeft()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // Gives the same value as Daysleft, since both read DaysLeft from the manager's
            // current license.
            return LicenseManager.License.DaysLeft;
        }


        [HttpGet]
        public int Daysleft()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.License.DaysLeft;
        }

        [HttpGet]
        public bool TrialPeriod()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.License.IsTrialPeriod;
        }

        [HttpGet]
        public string TerminalName()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.GetServerName();
        }

        [HttpGet]
        public string HardwareKey()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.GetHardwareKey();
        }

        [HttpGet]
        public bool CheckServerKey(string hkey)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // String == compares ordinally and case-sensitively, so keys that differ only in case
            // do not match.
            return LicenseManager.License.HardwareKey == hkey;
        }

        [HttpGet]
        public List<MessageInfo> GetSomething()
        {
            var msg = new List<MessageInfo>();

            // Builds a fixed one-item list without consulting the manager or writing a trace.
            msg.Add(new MessageInfo { Active = false, Host = "localhost", Port = 1000, Pulk = "qwe" });

            return msg;
        }

        [HttpGet]
        public string GetLicenseTerminalsFolderPath()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.LicenseTerminalsFolderPath;
        }

        /// <summary>
        /// A void action, so Web API answers with 204 No Content on success.
        /// </summary>
        [HttpGet]
        public void ClearAvailableTerminals()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            LicenseManager.ClearAvaiableTerminals();
        }

        [HttpGet]
        public int GetNumberOfLicenses()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.License.NumberOfLicences;
        }

        [HttpGet]
        public bool IsTerminalLicensed(string tkey, int port)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.IsAllowed(tkey, port);
        }

        [HttpGet]
        public string GetFilePath()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.GetFilePath();
        }

        [HttpGet]
        public int GetNumberOfAvailableLicenses()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            return LicenseManager.NumberOfAvailableLicenses();
        }

        [HttpGet]
        public DateTime? DebugGetDateTime()
        {
            try
            {
                // The install date is read through the loaded license's hardware components using
                // the TerminalHardwareKey locations.
                return LicenseManager.License.Hcomponents.InstallDate.Read(TerminalHardwareKey.DateLocation,
                                                         TerminalHardwareKey.HotsDateLocation,
                                                         TerminalHardwareKey.OldDateLocation,
                                                         TerminalHardwareKey.OldHotsDateLocation);

            }
            catch (Exception e)
            {
                log.Error(e);
                log.Error(e.Message);
                // A failure is logged twice, first the exception and then its message, and returns
                // DateTime.MinValue rather than null, so callers see MinValue on error.
                return DateTime.MinValue;
            }
        }

        [HttpGet]
        public string GetPublicKey()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // Uses the same UTF-8-then-Base64 encoding as LicenseController.PublicKey, but the key
            // comes from the manager.
            var plainTextBytes = Encoding.UTF8.GetBytes(LicenseManager.GetPublicKey());
            return Convert.ToBase64String(plainTextBytes);
        }

        [HttpPost]
        public Boolean Update(MessageInfo messageInfo)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            LicenseManager.Update(messageInfo);
            // Returns true once the manager returns; a manager exception propagates instead of
            // producing false.
            return true;
        }

        /// <summary>
        /// Delete Terminal
        /// </summary>
        /// <param name="messageInfo"></param>
        /// <returns></returns>
        [HttpPost]
        public Boolean Delete(MessageInfo messageInfo)
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // As with Update, true only means the manager call did not throw.
            LicenseManager.Delete(messageInfo);
            return true;
        }

        #region GetServerVersion
        /// <summary>
        /// Get server version
        /// </summary>
        /// <returns>Server version</returns>
        [HttpGet]
        public string GetServerVersion()
        {
            log.Trace("Method: {0}", MethodBase.GetCurrentMethod());
            // Answered by Tools.Utilities rather than the license manager.
            return Tools.Utilities.GetServerVersion();
        }
        #endregion GetServerVersion
    }
}
