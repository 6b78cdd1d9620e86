/*
 * Talks to a licence server over HTTP to check terminal licences, fetch user credentials and
 * names, read the server version, and confirm WMS server licences per port through an encrypted
 * challenge-response exchange. A single instance is created lazily through Manager, and the
 * constructor fixes the server address and SSL port from configuration. WMSServerLicenceValid
 * caches per-port results in a concurrent dictionary, and AproveWMSServerLicense starts a timer
 * whose callback rechecks every cached port and downgrades or drops entries after repeated
 * failures. Every HTTP call blocks on Result, and on any error it logs and returns a fallback such
 * as false or an empty string.
 */
using NLog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using CylaLia.ConfigurationWMS;
using CylaLia.Tools.Licensing;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CylaLia.Base.Connection
{
    public class LicenceServerConnection
    {
        /// <summary>
        /// Backing instance for Manager, null until Manager is first read, then replaced whenever
        /// Reload runs.
        /// </summary>
        static LicenceServerConnection _manager { get; set; }
        /// <summary>
        /// Builds the instance on first read and returns that same object until Reload swaps in a
        /// new one.
        /// </summary>
        public static LicenceServerConnection Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new LicenceServerConnection();
                }
                return _manager;
            }
        }
        private string LicenseServerAdress { get; set; }
        /// <summary>
        /// Copied from configuration at construction. It serves as the fallback port and decides
        /// whether the approval message says "https" or "http".
        /// </summary>
        private int _PortSSL { get; set; }
        /// <summary>
        /// Per-port licence results. An entry is added only after a successful server check, and
        /// the timer callback later clears its valid flag or removes it.
        /// </summary>
        private ConcurrentDictionary<int, CredResult> _WMSServerLicencesValid;

        private bool IsServerValid(int port)
        {
           return GetCheckWMSServerLicense(port);
        }

        /// <summary>
        /// Gets the valid port when incoming port is 0. That catch nodes that have own configuration but licence is on wrong port.
        /// </summary>
        /// <param name="incomingPort">The incoming port.</param>
        /// <returns></returns>
        private int GetValidPortWhenNonInCofiguration(int incomingPort)
        {
            // Example with _PortSSL 443 and configured Port 80: an incoming 443 or 80 is returned
            // as is, while 0 or 8080 becomes 443. With _PortSSL 0 those same inputs become 80.
            if (incomingPort > 0)
            {
                if (incomingPort == _PortSSL || incomingPort == WMSConfiguration.Manager.Port)
                {
                   return incomingPort;
                }
            }

            //tutaj używamy konfiguracji z lokalnego serwera
            if (_PortSSL > 0)
            {
                return _PortSSL;
            }
            return WMSConfiguration.Manager.Port;
        }
        /// <summary>
        /// Reuses a cached entry while it is still valid. Otherwise it runs the full server check
        /// and caches a fresh valid entry on success. A failed check caches nothing, so the next
        /// call asks the server again.
        /// </summary>
        public bool WMSServerLicenceValid(int port)
        {
            port = GetValidPortWhenNonInCofiguration(port);

            CredResult res;
            _WMSServerLicencesValid.TryGetValue(port, out res);
            if(res == null || !res.valid)
            {
                // Removes an entry the timer marked invalid so a passing recheck can add a new one
                // with a zero failure count. TryAdd would not overwrite an existing key.
                _WMSServerLicencesValid.TryRemove(port,out res);
                if (IsServerValid(port))
                {
                    _WMSServerLicencesValid.TryAdd(port, new CredResult(true));
                }
            }

            // Read again because the check above may have added the entry. No entry means the port
            // is not licensed.
            _WMSServerLicencesValid.TryGetValue(port, out res);
            if(res == null)
            {
                return false;
            }
            return res.valid;
        }

        /// <summary>
        /// Instance logger used by the timer callback. The other methods fetch the same "WMS"
        /// logger locally.
        /// </summary>
        private Logger Logger = LogManager.GetLogger("WMS");

        public LicenceServerConnection()
        {
            if (!string.IsNullOrEmpty(WMSConfiguration.Manager.LicenseServerCylaLia) && (
                WMSConfiguration.Manager.LicenseServerCylaLia.Contains("http://") || WMSConfiguration.Manager.LicenseServerCylaLia.Contains("https://")))
                LicenseServerAdress = WMSConfiguration.Manager.LicenseServerCylaLia;
            else
            {
                if (!string.IsNullOrEmpty(WMSConfiguration.Manager.LicenseServerCylaLia))
                    LicenseServerAdress = "http://" + WMSConfiguration.Manager.LicenseServerCylaLia.Replace("http://", "");
                else
                    LicenseServerAdress = "";
            }

            // Copied once, so later configuration changes reach this object only through Reload.
            _PortSSL = WMSConfiguration.Manager.PortSSL;

            // Starts empty, so a Reload discards every cached licence result.
            _WMSServerLicencesValid = new ConcurrentDictionary<int, CredResult>();
        }

        /// <summary>
        /// Only replaces the static instance. Callers still holding the old object, and any timer
        /// started on it, keep its old address and cache.
        /// </summary>
        public void Reload()
        {
            _manager = new LicenceServerConnection();
        }        

        /// <summary>
        /// Sends the hardware key, the terminal name and a fixed server name "localhost" to
        /// IsUserAllowed and reads the JSON body as a bool. A bad address, the 5-second timeout, a
        /// non-success status or a non-bool body are all logged and give false.
        /// </summary>
        public bool CheckTerminalLicense(string hardwareKey, string terminalName)
        {
            Logger logger = LogManager.GetLogger("WMS");

            string responseString = string.Empty;
            try
            {
               
                HttpClient httpClient = new HttpClient();

                httpClient.Timeout = TimeSpan.FromMilliseconds(5000);

                Uri uri = new Uri(new Uri(LicenseServerAdress), string.Format("api/PDCLicense/IsUserAllowed?hkey={0}&tname={1}&servername={2}", hardwareKey, terminalName, "localhost"));

                // Blocks the calling thread until the response arrives or the timeout elapses.
                HttpResponseMessage httpResponse = httpClient.GetAsync(uri).Result;
                httpResponse.EnsureSuccessStatusCode();
                responseString = httpResponse.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<bool>(responseString);
            }
            catch (Exception ex)
            {
                // The body is non-empty here only if it was read before the failure, for example
                // when it was not a JSON bool, so it is logged for diagnosis.
                if (!string.IsNullOrEmpty(responseString))
                {
                    logger.Error(responseString);
                }
                logger.Error(ex);
            }
            return false;
        }

        /// <summary>
        /// A non-empty barCode takes precedence and is sent alone; otherwise the user name and
        /// password are sent. On any request error the response stays "", and ExtractSAPCredentials
        /// then returns a default pair whose key and value are null.
        /// </summary>
        public KeyValuePair<string,string> GetSAPCredentials(string wmsUserName, string wmsUserPassword, string barCode)
        {
            string result = "";
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromMilliseconds(5000);

                Uri mainUri = new Uri(LicenseServerAdress);
                Uri uri = null;
                if (string.IsNullOrEmpty(barCode))
                {
                    uri= new Uri(mainUri, string.Format("api/PDCLicense/getterminaluser?username={0}&userpassword={1}", WebUtility.UrlEncode(wmsUserName), WebUtility.UrlEncode(wmsUserPassword)));
                }
                else
                {
                    uri  = new Uri(mainUri, string.Format("api/PDCLicense/getterminaluser?usercode={0}", WebUtility.UrlEncode(barCode)));
                }

                HttpResponseMessage httpResponse = httpClient.GetAsync(uri).Result;
                httpResponse.EnsureSuccessStatusCode();
                result = httpResponse.Content.ReadAsStringAsync().Result;
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetLogger("WMS");
                logger.Error(ex);
            }

            return ExtractSAPCredentials(result);
        }

        /// <summary>
        /// Downloads the full terminal user list and scans it linearly for a case-insensitive
        /// UserCode match, returning that entry's EmployeeName. It returns "" when nothing matches
        /// or an error is logged.
        /// </summary>
        public string GetWMSUserNameFromScannerCode(string userCode)
        {
            Uri uri = new Uri(new Uri(LicenseServerAdress), string.Format("api/PDCLicense/GetTerminalUsers"));
            string responseString = string.Empty;
            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    httpClient.Timeout = TimeSpan.FromMilliseconds(5000);
                    httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    // The status code is not checked. An error body therefore fails at
                    // deserialisation below and is logged as text.
                    responseString = httpClient.GetAsync(uri).Result.Content.ReadAsStringAsync().Result;
                }

                var result = JsonConvert.DeserializeObject<List<JObject>>(responseString);

                foreach (JObject single in result)
                {
                    if (single.Value<string>("UserCode").Equals(userCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return single.Value<string>("EmployeeName");
                    }

                }
            }
            catch (Exception ex)
            {
                Logger logger = LogManager.GetLogger("WMS");
                if (!string.IsNullOrEmpty(responseString))
                {
                    logger.Error(responseString);
                }
                logger.Error(ex);
            }
            return "";
        }

        /// <summary>
        /// return license server version
        /// </summary>
        /// <param name="licenseServerAdress">if empty using [LicenceServerConnection]</param>
        /// <returns>version or empty string if fail</returns>
        public string GetLicenseServerVersion(string licenseServerAdress = "")
        {
            var logger = LogManager.GetLogger("WMS");

            string responseString = string.Empty;
            string fullAddress = string.Empty;
            try
            {
                string _licenseServerAdress = !string.IsNullOrEmpty(licenseServerAdress)
                    ? licenseServerAdress
                    : LicenseServerAdress;
                _licenseServerAdress = "http://" + _licenseServerAdress.Replace("http://", "");

                HttpClient httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromMilliseconds(15000);


                Uri uri = new Uri(new Uri(_licenseServerAdress), string.Format("api/PluginLicense/GetServerVersion"));
                // Captured before the request so the failure log can give the exact URL to open in
                // a browser.
                fullAddress = uri.AbsoluteUri;

                HttpResponseMessage httpResponse = httpClient.GetAsync(uri).Result;
                httpResponse.EnsureSuccessStatusCode();
                responseString = httpResponse.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<string>(responseString);
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(responseString))
                {
                    logger.Error(responseString);
                }
                logger.Error(ex);
                logger.Error(string.Format("Connection to the CT License Server failed. Please check in your browser: {0}", fullAddress));
                return string.Empty;
            }
        }

        public bool IsLicenseServerAddressNullOrWhiteSpace()
        {
            return string.IsNullOrWhiteSpace(LicenseServerAdress.Replace("http://", ""));
        }

        /// <summary>
        /// Each call creates and starts a separate System.Timers.Timer that fires every 10 minutes
        /// on a thread-pool thread. The timer is not stored in a field.
        /// </summary>
        public void AproveWMSServerLicense()
        {
            Timer aTimer = new Timer();
            aTimer.Elapsed += TimerCheckerEvent;

            // Set the Interval to 10 min (10 * 60 * 1000 milliseconds).
            aTimer.Interval = 10 * 60 * 1000;
            aTimer.Enabled = true;

            aTimer.Start();
        }
        /// <summary>
        /// The public key arrives as a JSON string holding Base64 of UTF-8 text. A MessageID with
        /// the port, a protocol and a fresh GUID is serialised and passed to RsaEncryption.Encrypt
        /// with that key, then URL-encoded and sent to Aprove. The reply is decrypted with the
        /// local private key, and the check passes only if it echoes the same GUID. Any exception
        /// yields false.
        /// </summary>
        private bool GetCheckWMSServerLicense(int port)
        {
            Logger logger = LogManager.GetLogger("WMS");

            string responseString = string.Empty;
            try
            {
                HttpClient httpClient = new HttpClient();
                httpClient.Timeout = TimeSpan.FromMilliseconds(15000);

                Uri mainUri = new Uri(LicenseServerAdress);

                Uri uri = new Uri(mainUri, "api/PluginLicense/GetPublicKey");

                HttpResponseMessage httpResponse = httpClient.GetAsync(uri).Result;
                httpResponse.EnsureSuccessStatusCode();
                // Trim removes the quotes that surround a JSON string body.
                string publicKeyBase64 = httpResponse.Content.ReadAsStringAsync().Result.Trim('"');

                string publicKey = Encoding.UTF8.GetString(Convert.FromBase64String(publicKeyBase64));


                Guid guid = Guid.NewGuid();
                MessageID message = new MessageID();
                message.port = port;
                message.protocol = port == _PortSSL ? "https" : "http";
                // A new GUID on each call means only a reply to this request can match.
                message.message = guid.ToString();

                string messageString = JsonConvert.SerializeObject(message);
                string encryptedMessage = WebUtility.UrlEncode(RsaEncryption.Encrypt(messageString, publicKey));
                uri = new Uri(mainUri, "api/PluginLicense/Aprove?message=" + encryptedMessage);
                HttpResponseMessage responseMessage = httpClient.GetAsync(uri).Result;
                responseMessage.EnsureSuccessStatusCode();
                responseString = responseMessage.Content.ReadAsStringAsync().Result;

                MessageID responseMessageID = JsonConvert.DeserializeObject<MessageID>(RsaEncryption.Decrypt(responseString.Trim('"'), RsaEncryption.Instance.PrivateKeyString));
                return responseMessageID.message.Equals(message.message, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception ex)
            {
                if (!string.IsNullOrEmpty(responseString))
                {
                    logger.Error(responseString);
                }
                logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Starts one task per cached port to recheck it. Traced: failures 1 to 3 leave valid true,
        /// the 4th sets valid false so the next WMSServerLicenceValid call rechecks, and the 11th
        /// removes the entry and logs a logout. A success resets the counter but leaves valid
        /// unchanged.
        /// </summary>
        private void TimerCheckerEvent(object sender, ElapsedEventArgs e)
        {
            var keys = _WMSServerLicencesValid.Keys.GetEnumerator();
            while(keys.MoveNext())
            {
                // Declared inside the loop, so each task captures its own port.
                var key = keys.Current;
                Task.Run(() =>
                {
                    CredResult res;
                    _WMSServerLicencesValid.TryGetValue(key, out res);

                    bool valid = IsServerValid(key);
                    if(!valid)
                    {
                        if(++res.verifyFailedNo > 10)
                        {
                            CredResult temp;
                            _WMSServerLicencesValid.TryRemove(key,out temp);
                            Logger.Info($"Lost connection to CT License Server with WMS port: {key} and logout");
                            return;
                        }

                        if (res.valid && res.verifyFailedNo > 3)
                        {
                            res.valid = false;
                            Logger.Info($"Lost connection to CT License Server with WMS port: {key}");
                        }
                    }
                    else
                    {
                        res.verifyFailedNo = 0;
                    }

                });
            }
        }
        /// <summary>
        /// Serialised as the challenge and deserialised from the reply, so its field names are the
        /// JSON property names on both sides.
        /// </summary>
        private class MessageID
        {
            public int port;
            public string protocol;
            public string message;
        }
        /// <summary>
        /// Mutated in place by the timer tasks, which raise verifyFailedNo and clear valid.
        /// </summary>
        private class CredResult
        {
            public bool valid;
            public int verifyFailedNo;
            public CredResult(bool valid)
            {
                this.valid = valid;
                this.verifyFailedNo = 0;
            }
         }
        /// <summary>
        /// An empty response or invalid JSON gives a default pair with null key and value. A
        /// missing or empty user name or password gives ("", ""). Keys are matched
        /// case-insensitively, and a later matching key overwrites an earlier one. Decryption runs
        /// outside any try, so a password that is not Base64 or will not decrypt throws to the
        /// caller.
        /// </summary>
        KeyValuePair<string, string> ExtractSAPCredentials(string serverResponse)
        {
            KeyValuePair<string, string> credentials = new KeyValuePair<string, string>();
            if (string.IsNullOrEmpty(serverResponse))
            {
                return credentials;
            }

            // like a POCO
            string userName = "";
            string password = "";

            JObject result = null;
            try
            {
                result = JObject.Parse(serverResponse);
            }
            catch(Exception ex)
            {
                Logger logger = LogManager.GetLogger("WMS");
                logger.Error(serverResponse);
                logger.Error(ex);

                return credentials;
            }

            foreach (KeyValuePair<String, JToken> kvp in result)
            {
                // check for username
                if (kvp.Key.Equals("sapusername", StringComparison.InvariantCultureIgnoreCase))
                {
                    userName = kvp.Value.ToString().Trim('"');
                }

                // check for password
                if (kvp.Key.Equals("SapPasswordCrypt", StringComparison.InvariantCultureIgnoreCase))
                {
                    password = kvp.Value.ToString().Trim('"');
                }
            }

            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return new KeyValuePair<string, string>("", "");
            }
            password = DecryptSAPCredentials(password, true);
            credentials = new KeyValuePair<string, string>(userName, password);
            return credentials;
        }

        /// <summary>
        /// decrypt password from server response
        /// </summary>
        /// <param name="cipherString">encrypted password</param>
        /// <param name="useHashing">hashing will be used if true</param>
        /// <returns></returns>
        string DecryptSAPCredentials(string cipherString, bool useHashing)
        {
            byte[] keyArray;
            byte[] toEncryptArray = Convert.FromBase64String(cipherString);

            // this value must be the same as value that is used for encryption
            string key = "<decryption-key>";
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                keyArray = hashmd5.ComputeHash(UTF8Encoding.UTF8.GetBytes(key));
                hashmd5.Clear();
            }
            else
                keyArray = UTF8Encoding.UTF8.GetBytes(key);

            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = keyArray;
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return UTF8Encoding.UTF8.GetString(resultArray, 0, resultArray.Length);
        }
    }
}
