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
using CylaLia.LicenseServer.API.Validation;
using NLog;

namespace CylaLia.LicenseServer.API
{
    /// <summary>
    /// PDC terminal licensing: the signed terminal licence file (or the 14-day trial when there is
    /// none), the terminals that asked for a seat (Terminals.txt: ID`Name`Notes`Assigned) and the
    /// terminal operators mapped to SAP logins.
    /// </summary>
    public class PDCLicenseManager
    {
        private static Logger log = LogManager.GetLogger("TerminalLogger");
        private readonly object sync = new object();

        public TerminalLicense License { get; private set; }
        public Dictionary<string, string[]> AllTerminals { get; private set; } = new Dictionary<string, string[]>();

        public PDCLicenseManager()
        {
            initializePDCManager();
        }

        public string LicenseTerminalsFolderPath
        {
            get { return FileManager.CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Licenses", "Terminals"); }
        }

        private string LicenseFilePath { get { return Path.Combine(LicenseTerminalsFolderPath, "TerminalLicense.xml"); } }
        private string TerminalsFilePath { get { return Path.Combine(LicenseTerminalsFolderPath, "Terminals.txt"); } }

        public void initializePDCManager()
        {
            lock (sync)
            {
                // The licence is read before the terminals, both under the lock, so IsAllowed
                // never sees one of them updated without the other.
                License = ReadLicense(LicenseFilePath);
                LoadTerminalsFromFile();
            }
        }

        private static TerminalLicense ReadLicense(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    string xml = File.ReadAllText(path);
                    TerminalLicense license;
                    using (var reader = new StringReader(xml))
                        license = (TerminalLicense)new XmlSerializer(typeof(TerminalLicense)).Deserialize(reader);
                    // A licence is valid only when the XML signature matches the vendor key and
                    // its hardware key is one of the keys this machine's components yield. A
                    // licence signed for another machine therefore fails.
                    license.IsValid = SignatureManager.VerifyXml(xml, LicenseValidator.VendorPublicKey) && license.Hcomponents.GetProperKeys().Contains(license.HardwareKey);
                    if (license.IsValid)
                    {
                        license.DateValidation();
                        return license;
                    }
                    log.Error("Terminal licence file {0} is not signed for this server", path);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex, "Terminal licence file could not be read");
            }
            // A missing, unreadable or refused file all end in the trial licence; callers
            // recognise a refused file by IsTrialPeriod.
            var trial = new TerminalLicense(false);
            trial.IsTrialPeriod = true;
            return trial;
        }

        /// <summary>
        /// Loads the licence file at the Base64-encoded local path; a file that is not signed by the
        /// vendor for this server is refused and the current licence stays.
        /// </summary>
        public bool LoadLicense(string loc)
        {
            string path = Encoding.UTF8.GetString(Convert.FromBase64String(loc));
            var candidate = ReadLicense(path);
            // A refused file is neither copied nor loaded, so the current licence stays in force.
            if (candidate.IsTrialPeriod)
                return false;
            // The file is copied over the existing licence, and then the licence and terminals are
            // read again from the copy.
            File.Copy(path, LicenseFilePath, true);
            initializePDCManager();
            return License.IsValid;
        }

        public bool LicenseExist()
        {
            return File.Exists(LicenseFilePath);
        }

        public bool IsValid()
        {
            // A trial counts while it has not expired; a real licence counts while it is signed
            // for this server.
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
            return License.Hcomponents.GetProperKeys().FirstOrDefault();
        }

        public string GetNewHardwareKey()
        {
            return License.Hcomponents.GetKey();
        }

        public void LoadTerminalsFromFile()
        {
            var terminals = new Dictionary<string, string[]>();
            if (File.Exists(TerminalsFilePath))
            {
                foreach (var line in File.ReadAllLines(TerminalsFilePath).Where(l => !string.IsNullOrEmpty(l)))
                {
                    // The line format is ID`Name`Notes`Assigned. A line with fewer than four
                    // fields makes the index throw and nothing is loaded. A later line with the
                    // same ID replaces an earlier one.
                    string[] values = line.Split('`');
                    terminals[values[0]] = new[] { values[1], values[2], values[3] };
                }
            }
            // The dictionary is replaced as a whole, only after every line has been read.
            AllTerminals = terminals;
        }

        private void SaveTerminalsToFile()
        {
            File.WriteAllLines(TerminalsFilePath, AllTerminals.Select(t => string.Format("{0}`{1}`{2}`{3}", t.Key, t.Value[0], t.Value[1], t.Value[2])));
        }

        private IEnumerable<string> AssignedTerminals
        {
            // The Assigned field holds bool.ToString output ("True"/"False"), which is what
            // bool.Parse reads.
            get { return AllTerminals.Where(t => bool.Parse(t.Value[2])).Select(t => t.Key); }
        }

        public int NumberOfAvailableLicenses()
        {
            // Example: 5 seats and 3 assigned terminals leave 2. The result is negative when more
            // terminals are marked as assigned than there are seats.
            return License.NumberOfLicences - AssignedTerminals.Count();
        }

        /// <summary>
        /// A terminal is licensed when the licence (or the running trial) is valid and the terminal
        /// holds one of its seats (during the trial: when it is registered).
        /// </summary>
        public bool IsAllowed(string tkey)
        {
            lock (sync)
            {
                if (!IsValid() || tkey == null || !AllTerminals.ContainsKey(tkey))
                    return false;
                if (License.IsTrialPeriod)
                    return true;
                // Only the first NumberOfLicences assigned terminals, in dictionary order, hold a
                // seat. With 2 seats and 3 assigned terminals, the third is refused.
                return AssignedTerminals.Take(License.NumberOfLicences).Contains(tkey);
            }
        }

        public bool Validate(string hkey)
        {
            return IsValid() && IsAllowed(hkey);
        }

        public bool Validate(string hkey, string tname, string servername)
        {
            return Validate(hkey);
        }

        /// <summary>
        /// Registers a terminal that asked for a seat; it takes a free seat when there is one.
        /// </summary>
        public void SaveDataInfo(string hkey, string tname, string servername)
        {
            lock (sync)
            {
                // A terminal that is already registered is left as it is, so its assignment is
                // decided only once.
                if (string.IsNullOrEmpty(hkey) || AllTerminals.ContainsKey(hkey))
                    return;
                // During the trial, or with an invalid licence, new terminals are registered
                // without a seat.
                bool assign = !License.IsTrialPeriod && License.IsValid && NumberOfAvailableLicenses() > 0;
                AllTerminals[hkey] = new[] { tname, servername, assign.ToString() };
                SaveTerminalsToFile();
            }
        }

        public void ChangeIfNeededTerminalNameWithLastEntry(string hkey, string tname)
        {
            lock (sync)
            {
                if (hkey != null && AllTerminals.ContainsKey(hkey) && AllTerminals[hkey][0] != tname)
                {
                    AllTerminals[hkey][0] = tname;
                    SaveTerminalsToFile();
                }
            }
        }

        public void ClearAvaiableTerminals()
        {
            lock (sync)
            {
                // Only assigned terminals are kept; unassigned requests are dropped from memory
                // and from the file.
                AllTerminals = AllTerminals.Where(t => bool.Parse(t.Value[2])).ToDictionary(t => t.Key, t => t.Value);
                SaveTerminalsToFile();
            }
        }

        public HttpSapUser ValidateTerminalUser(string username, string userpassword)
        {
            return new TerminalUsersStore(LicenseTerminalsFolderPath).Validate(u => u.EmployeeName == username && u.EmployeePassword == userpassword);
        }

        public HttpSapUser ValidateTerminalUser(string usercode)
        {
            return new TerminalUsersStore(LicenseTerminalsFolderPath).Validate(u => u.UserCode == usercode);
        }

        public List<TerminalUserInfo> GetTerminalUsersInfo()
        {
            return new TerminalUsersStore(LicenseTerminalsFolderPath).GetInfo();
        }
    }
}
