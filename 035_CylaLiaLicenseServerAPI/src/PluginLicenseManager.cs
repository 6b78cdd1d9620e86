using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using CylaLia.License.Client.Models;
using CylaLia.License.Data.Models;
using CylaLia.License.Data.Tools;
using CylaLia.LicenseServer.API.Managers.Terminals;
using CylaLia.LicenseServer.API.Managers.WMS;
using CylaLia.LicenseServer.API.Tools;
using CylaLia.LicenseServer.API.Validation;
using Newtonsoft.Json;
using NLog;

namespace CylaLia.LicenseServer.API
{
    /// <summary>
    /// WMS plugin server licensing: the signed plugin licence file (or the trial), the plugin
    /// endpoints that passed the approval handshake (PersistService) and the terminal operators.
    /// </summary>
    public class PluginLicenseManager
    {
        private static Logger log = LogManager.GetLogger("PluginLogger");
        private readonly object sync = new object();
        private PersistService persist;

        public PluginLicense License { get; private set; }

        public PluginLicenseManager()
        {
            InitializePluginManager();
        }

        public string LicenseTerminalsFolderPath
        {
            get { return FileManager.CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Licenses", "Terminals"); }
        }

        private string LicenseFilePath { get { return Path.Combine(LicenseTerminalsFolderPath, "PluginLicense.xml"); } }

        public void InitializePluginManager()
        {
            lock (sync)
            {
                License = ReadLicense(LicenseFilePath);
                if (persist == null)
                    persist = new PersistService();
                persist.UpdateDateWhenNull();
            }
        }

        private static PluginLicense ReadLicense(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    string xml = File.ReadAllText(path);
                    PluginLicense license;
                    using (var reader = new StringReader(xml))
                        license = (PluginLicense)new XmlSerializer(typeof(PluginLicense)).Deserialize(reader);
                    license.IsValid = SignatureManager.VerifyXml(xml, LicenseValidator.VendorPublicKey) && license.Hcomponents.GetProperKeys().Contains(license.HardwareKey);
                    if (license.IsValid)
                    {
                        license.DateValidation();
                        return license;
                    }
                    log.Error("Plugin licence file {0} is not signed for this server", path);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex, "Plugin licence file could not be read");
            }
            var trial = new PluginLicense(false);
            trial.IsTrialPeriod = true;
            return trial;
        }

        /// <summary>
        /// Loads the licence file at the given local path; a file that is not signed by the vendor for
        /// this server is refused and the current licence stays.
        /// </summary>
        public bool LoadLicense(string loc)
        {
            var candidate = ReadLicense(loc);
            if (candidate.IsTrialPeriod)
                return false;
            File.Copy(loc, LicenseFilePath, true);
            InitializePluginManager();
            return License.IsValid;
        }

        public bool LicenseExist()
        {
            return File.Exists(LicenseFilePath);
        }

        public bool IsValid()
        {
            return License.IsTrialPeriod ? !License.HasExpired : License.IsValid;
        }

        public string GetFilePath()
        {
            return LicenseFilePath;
        }

        public string GetServerName()
        {
            return License.Hcomponents.GetTerminalName();
        }

        public string GetHardwareKey()
        {
            return License.Hcomponents.GetKey();
        }

        public string GetPublicKey()
        {
            return RsaEncryption.Instance.PublicKeyString;
        }

        public List<MessageInfo> GetAllTerminals(int daysBefore)
        {
            lock (sync)
                return persist.GetAllPluginInfo(daysBefore);
        }

        public int NumberOfAvailableLicenses()
        {
            return License.NumberOfLicences - GetAllTerminals(0).Count(t => t.Active);
        }

        public bool IsAllowed(string tkey, int port)
        {
            lock (sync)
                return IsValid() && persist.IsActive(tkey, port);
        }

        public void Update(MessageInfo messageInfo)
        {
            lock (sync)
                persist.UpdateByPulk(messageInfo);
        }

        public void Delete(MessageInfo messageInfo)
        {
            lock (sync)
                persist.DeleteByPulk(messageInfo);
        }

        public void ClearAvaiableTerminals()
        {
            foreach (var terminal in GetAllTerminals(0).Where(t => !t.Active))
                Delete(terminal);
        }

        /// <summary>
        /// Number of plugin keys that more than one endpoint answers with; those endpoints are locked.
        /// </summary>
        public int CheckDuplicateClientRespondSamePulk()
        {
            var duplicates = GetAllTerminals(0).GroupBy(t => t.Pulk).Where(g => g.Count() > 1).ToList();
            lock (sync)
                duplicates.SelectMany(g => g).ToList().ForEach(t => persist.LockPulk(t.Pulk, t.Port));
            return duplicates.Count;
        }

        /// <summary>
        /// The approval handshake: the message is a MessageID encrypted with this server's public key.
        /// The server fetches the calling plugin's public key from the plugin itself, registers the
        /// endpoint (it takes a seat while one is free) and answers the same MessageID encrypted for
        /// the plugin's key. An invalid licence, or an endpoint that is unknown, inactive or locked,
        /// gets no answer but an error.
        /// </summary>
        public string Aprove(string message, string address)
        {
            if (!IsValid())
                throw new InvalidOperationException("Plugin licence is not valid");
            var messageId = JsonConvert.DeserializeObject<MessageID>(RsaEncryption.Decrypt(message, RsaEncryption.Instance.PrivateKeyString));
            string protocol = string.IsNullOrEmpty(messageId.protocol) ? "http" : messageId.protocol;
            string pulk = new PluginClient(new Uri(string.Format("{0}://{1}:{2}/", protocol, address, messageId.port))).GetPulk();
            lock (sync)
            {
                if (!persist.Exists(pulk, messageId.port))
                    persist.InsertPluginInfo(new MessageInfo { Host = address, Port = messageId.port, Protocol = protocol, Pulk = pulk, Active = NumberOfAvailableLicenses() > 0 });
                if (!persist.IsActive(pulk, messageId.port))
                    throw new InvalidOperationException("Plugin endpoint is not licensed");
            }
            string pluginKey = Encoding.UTF8.GetString(Convert.FromBase64String(pulk));
            return RsaEncryption.Encrypt(JsonConvert.SerializeObject(messageId), pluginKey);
        }

        /// <summary>
        /// Whether a plugin on the given port could be approved now: the licence is valid and a seat
        /// is free or already held by that port.
        /// </summary>
        public bool AproveMock(int port)
        {
            return IsValid() && (NumberOfAvailableLicenses() > 0 || GetAllTerminals(0).Any(t => t.Port == port && t.Active));
        }

        public HttpSapUser ValidateTerminalUser(string username, string userpassword)
        {
            return new TerminalUsersStore(LicenseTerminalsFolderPath).Validate(u => u.EmployeeName == username && u.EmployeePassword == userpassword);
        }

        public HttpSapUser ValidateTerminalUser(string usercode)
        {
            return new TerminalUsersStore(LicenseTerminalsFolderPath).Validate(u => u.UserCode == usercode);
        }
    }
}
