/*
 * Base for licence managers that hold licence files and company and user assignments. Construction
 * loads every file in the shared Licenses folder through the abstract single-argument
 * LoadLicenceFile, then calls LoadLicenceServerData once. All folder and file paths are rebuilt
 * under CommonApplicationData on each read. ReplaceLicenceGuid rewrites stored XML text and then
 * reloads server data. Subclasses supply all loading, assignment and lookup logic through the
 * abstract members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CylaLia.License.Client.Models;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data;
using CylaLia.LicenseServer.API.Tools;
using CylaLia.License.Data.Models.DatabaseCredentials;
using CylaLia.LicenseServer.API.DataStructures;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV2;
using NLog;
using System.ServiceModel;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV1;

namespace CylaLia.LicenseServer.API.Execution
{
    public abstract class AbstractLicenceManager
    {
        #region Properties
        protected readonly object _syncLock = new object();
        /// <summary>
        /// Set to false in the constructor and exposed through TrialVersion.
        /// </summary>
        protected bool _trialVersion;
        /// <summary>
        /// Static, so every manager instance writes to the same logger.
        /// </summary>
        protected static NLog.Logger log = LogManager.GetLogger("CTLicenseServer");
        /// <summary>
        /// Calls abstract members from the base constructor, so the overrides run before the
        /// derived constructor body. Any state they rely on must come from field initializers.
        /// </summary>
        public AbstractLicenceManager()
        {         
            try
            {
                log.Info("Start initialization...");
                _trialVersion = false;

                // The folder path comes from FileManager.CreateLicenceServiceDataDirectory, using
                // the Licenses subfolder under CommonApplicationData.
                var directoryInfo = new DirectoryInfo(LicenceFilesFolderPath);

                // Takes every top-level file whatever its extension. Subfolders are not searched.
                foreach (var fileInfo in directoryInfo.GetFiles())
                {
                    try
                    {
                        log.Info("Loading License: {0}", fileInfo.Name);

                        // The overloads report success with the string "OK". Any other result is
                        // logged and loading moves on to the next file.
                        string result = LoadLicenceFile(File.ReadAllText(fileInfo.FullName));
                        if (result != "OK")
                        {
                            log.Info("Failed to load licence file {0}.", fileInfo.Name);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching inside the loop keeps one unreadable or malformed file from
                        // stopping the others.
                        log.ErrorException("Error while loading: " + fileInfo.Name, ex);
                    }
                }
                // Runs once, after all licence files are loaded.
                LoadLicenceServerData();
               
            }
            catch (Exception ex)
            {
                log.Error("Initialization failed.");
                // The constructor never throws. If the folder step fails, the manager is left with
                // whatever was loaded before the failure.
                log.ErrorException("Initialization failed.", ex);
            }
        }

        public bool TrialVersion
        {
            get
            {
                return _trialVersion;
            }
        }

        private bool CheckTrial()
        {

            return _trialVersion;
        }
        /// <summary>
        /// Returns the directory itself, while the properties below return a file path inside their
        /// own folders.
        /// </summary>
        public string LicenceFilesFolderPath
        {
            get
            {
                const string subDir = "Licenses";
                var commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return FileManager.CreateLicenceServiceDataDirectory(commonAppDataDir, subDir);
            }
        }

        /// <summary>
        /// Returns the full path of cache.xml, not a folder.
        /// </summary>
        public string LicenceCacheFolderPath
        {
            get
            {
                const string subDir = "CacheFolder";
                var commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var dirPath = FileManager.CreateLicenceServiceDataDirectory(commonAppDataDir, subDir);
                var filePath = Path.Combine(dirPath, "cache.xml");

                return filePath;
            }
        }
        /// <summary>
        /// First-format company mapping file. ReplaceLicenceGuid rewrites it.
        /// </summary>
        public string CompanyLicencesFile
        {
            get
            {
                const string subDir = "CompanyLicenses";
                var commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var dirPath = FileManager.CreateLicenceServiceDataDirectory(commonAppDataDir, subDir);
                var filePath = Path.Combine(dirPath, "CompanyLicenses.xml");

                return filePath;
            }
        }
        /// <summary>
        /// Shares the CompanyLicenses folder with the first-format file under a different file
        /// name.
        /// </summary>
        public string CompanyLicencesFileV2
        {
            get
            {
                const string subDir = "CompanyLicenses";
                var commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var dirPath = FileManager.CreateLicenceServiceDataDirectory(commonAppDataDir, subDir);
                var filePath = Path.Combine(dirPath, "CompanyLicensesV2.xml");

                return filePath;
            }
        }
        public string ErrorLogFile
        {
            get
            {
                const string subDir = "Errors";
                var commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var dirPath = FileManager.CreateLicenceServiceDataDirectory(commonAppDataDir, subDir);
                var filePath = Path.Combine(dirPath, "error.txt");

                return filePath;
            }
        }
        public string LogFile
        {
            get
            {
                const string subDir = "Logs";
                var commonAppDataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                var dirPath = FileManager.CreateLicenceServiceDataDirectory(commonAppDataDir, subDir);
                var filePath = Path.Combine(dirPath, "log.txt");

                return filePath;
            }
        }
        #endregion
        #region Licence
        /// <summary>
        /// Cuts at the first '(': "ABC(2)" becomes "ABC". A UID without '(' comes back unchanged,
        /// and null or empty gives "".
        /// </summary>
        public string TrimLicenceUid(string licFileUid)
        {
            if (string.IsNullOrEmpty(licFileUid))
                return "";

            if (licFileUid.Contains('('))
                licFileUid = licFileUid.Remove(licFileUid.IndexOf('('));
            return licFileUid;
        }
        public abstract int GetManagerID();
        public abstract Dictionary<string, LicenceFile> LoadedLicences { get; }
        public abstract void LoadLicenceServerData();
        
        /// <summary>
        /// These overloads return "OK" on success, which is what the constructor checks for.
        /// </summary>
        public abstract string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion, string installNo);
        public abstract string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion);
        public abstract string LoadLicenceFile(string licFileContent, string productCode);
        public abstract string LoadLicenceFile(string licFileContent);

        public abstract string RemoveOldLicenceFile(string newfileName);


        public abstract void AssignLicence(string userId, string InstallationId, string licenceGuid, string licType);

        public abstract void RemoveLicence(string userId, string installationId, string licenceGuid, string licType);

        public abstract string AssignCompanyLicence(string companyName, string licenceUid);
        public abstract string AssignCompanyLicence(string companyName, string licenceUid, string dbAddress);
        public abstract void CheckForOverloadedUsers();
        public abstract string GetCompanyLicenceName(string companyName);

        public abstract string GetCompanyLicenceName(string companyName, string dbAddress);

        public abstract LicenseInfo GetCompanyLicenceInfo(string companyName);
        public abstract LicenseInfo GetCompanyLicenceInfo(string companyName, string dbAddress);
        /// <summary>
        /// Plain text substitution over the whole of cache.xml and the first-format company file,
        /// so every occurrence of the old GUID changes wherever it appears. Only these two files
        /// are touched. LoadLicenceServerData then runs so in-memory state matches the rewritten
        /// files.
        /// </summary>
        protected void ReplaceLicenceGuid(string newLicUid, string oldLicGuid)
        {
            if (File.Exists(LicenceCacheFolderPath))
            {
                string xml = null;
                xml = File.ReadAllText(LicenceCacheFolderPath);
                xml = xml.Replace(oldLicGuid, newLicUid);
                File.WriteAllText(LicenceCacheFolderPath, xml);
            }
            if (File.Exists(CompanyLicencesFile))
            {
                //V1
                string xml2 = null;
                xml2 = File.ReadAllText(CompanyLicencesFile);
                xml2 = xml2.Replace(oldLicGuid, newLicUid);
                File.WriteAllText(CompanyLicencesFile, xml2);
            }
            LoadLicenceServerData();
        }
        #endregion
        #region Localization
        /// <summary>
        /// Case-sensitive match on two-letter codes. Anything not listed, including "de" or null,
        /// is returned as given.
        /// </summary>
        protected string ConvertLocalizationCodeToDescription(string code)
        {
            switch (code)
            {
                case "AU":
                    return "Australia/New Zealand";                 
                case "AT":
                    return "Austria";                    
                case "BE":
                    return "Belgium";                    
                case "BR":
                    return "Brazil";
                case "CA":
                    return "Canada";
                case "CL":
                    return "Chile";
                case "CR":
                    return "Costa Rica";                    
                case "CY":
                    return "Cyprus";                    
                case "CZ":
                    return "Czech Rep.";                    
                case "DK":
                    return "Denmark";
                case "FI":
                    return "Finland";
                case "FR":
                    return "France";
                case "DE":
                    return "Germany";
                case "GT":
                    return "Guatemala";
                case "HU":
                    return "Hungary";
                case "IN":
                    return "India";
                case "IL":
                    return "Israel";
                case "IT":
                    return "Italy";
                case "JP":
                    return "Japan";
                case "KR":
                    return "Korea";
                case "MX":
                    return "Mexico";
                case "NL":
                    return "Netherlands";
                case "NO":
                    return "Norway";
                case "CN":
                    return "P.R.China";
                case "PA":
                    return "Panama";
                case "PL":
                    return "Poland";
                case "PT":
                    return "Portugal";
                case "RU":
                    return "Russia";
                case "SG":
                    return "Singapore";
                case "SK":
                    return "Slovakia";
                case "ZA":
                    return "South Africa";
                case "ES":
                    return "Spain";
                case "SE":
                    return "Sweden";
                case "CH":
                    return "Switzerland";
                case "GB":
                    return "United Kingdom";
                case "US":
                    return "United States Of America";
                default:
                    return code;
            }
        }
        #endregion
        public abstract LicenseInfo[] GetLicences(string productId);
        public abstract Module[] GetAvailableModuleFromLicence(string licUid);
        public abstract List<string> GetUserAssignedLicences(string userName, string licenceUid);

        public abstract int GetAvailableLicenceCount(string licFileUid, string modLicenceUid);
        public abstract string[] GetLicenceInfo(string licGuid);
        public abstract string[] GetModuleLicenceInfo(string licGuid, string moduleLicenceuid);
        public abstract string[] GetMaintenanceLicenceInfo(string licGuid);
    }
    
}
