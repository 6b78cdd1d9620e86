/*
 * Keeps loaded licence files in memory keyed by Uid, together with two persisted XML stores: which
 * users hold which module of each licence, and which company and database address is bound to
 * which licence. LoadLicenceServerData reads both stores and keeps only entries whose licence is
 * already in LoadedLicences, so licence files need to be loaded before it runs. If a store fails
 * to parse in the current layout, it is converted from an older layout and rewritten. The
 * LoadLicenceFile overloads validate and register a licence, replacing any loaded licence with the
 * same hardware key, installation number, product, version and localization. AssignLicence,
 * RemoveLicence and CheckForOverloadedUsers change the user cache under _syncLock and rewrite its
 * file; the remaining methods read these collections.
 */
#region Using

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CylaLia.License.Client.Models;
using CylaLia.License.Data;
using CylaLia.LicenseServer.API.DataStructures;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV1;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV2;
using CylaLia.LicenseServer.API.Exceptions;
using CylaLia.LicenseServer.API.Validation;

#endregion

namespace CylaLia.LicenseServer.API.Execution
{
    /// <summary>
    /// Licence manager variant that stores user assignments as LicenseCacheXml and company bindings
    /// as CompanyLicensesXmlV2 entries that include a database server address.
    /// </summary>
    public class LicenseManagerV2 : AbstractLicenceManager
    {
        #region Fields

        /// <summary>
        /// Database address last passed to GetCompanyLicenceInfo(companyName, dbAddress). It is
        /// null until that call, and it becomes the DBServerAddress of every entry converted from
        /// the older company file.
        /// </summary>
        private string defaultaddress;
        //Serializers
        private XmlSerializer companyLicencesSerializer =
            new XmlSerializer(typeof(List<CompanyLicensesXmlV2>));

        /// <summary>
        /// Reads single licence files, both from uploaded text in LoadLicenceFile and from disk in
        /// RemoveOldLicenceFile.
        /// </summary>
        private XmlSerializer licenceSerializer = new XmlSerializer(typeof(LicenceFile));
        /// <summary>
        /// Serializer for the user assignment cache, which is read from and written to
        /// LicenceCacheFolderPath.
        /// </summary>
        private XmlSerializer assignedLicencesSErializer = new XmlSerializer(typeof(LicenseCacheXml));

        /// <summary>
        /// Per licence Uid, the maximum and assigned counts per module type. It is rebuilt only in
        /// LoadLicenceServerData, for licences that appear in the cache, and
        /// GetAvailableLicenceCount reads it.
        /// </summary>
        private Dictionary<string, LicenseAssignment> _licenseAssingment =
            new Dictionary<string, LicenseAssignment>();

        /// <summary>
        /// Loaded licences keyed by Uid. Most lookups index this dictionary directly, so an unknown
        /// Uid raises KeyNotFoundException instead of returning an empty result.
        /// </summary>
        private Dictionary<string, LicenceFile> _loadedLicences = new Dictionary<string, LicenceFile>();

        /// <summary>
        /// Company bindings. Lookups match on company name alone or on company name plus
        /// DBServerAddress, and the whole list is rewritten to CompanyLicencesFile on each change.
        /// </summary>
        private List<CompanyLicensesXmlV2> _companyLicenceAssigment = new List<CompanyLicensesXmlV2>();
        #endregion

        /// <summary>
        /// Users and their module types per licence Uid. It stays null until LoadLicenceServerData
        /// runs, which is why the assignment and query methods check for null first.
        /// </summary>
        public LicenseCacheXml _licCache = null;

        #region Properites

        /// <summary>
        /// Returns the same dictionary that the methods below change, not a snapshot.
        /// </summary>
        public override Dictionary<string, LicenceFile> LoadedLicences => _loadedLicences;

        #endregion

        public LicenseManagerV2() : base()
        {
        }



        #region Methods

        public override int GetManagerID()
        {
            return 2;
        }

        /// <summary>
        /// Builds the runtime state in two phases: the user cache first, then the company bindings.
        /// Both phases are filtered against _loadedLicences, so licences that are not loaded yet
        /// lose their cache entries and bindings.
        /// </summary>
        public override void LoadLicenceServerData()
        {
            foreach (var keyValuePair in _loadedLicences)
            {
                if (keyValuePair.Value != null)
                {
                    LicenseAssignment old = new LicenseAssignment();
                    foreach (var module in keyValuePair.Value.Modules)
                    {
                        old.MaxLicences.Add(module.ModuleType, module.Quantity);
                        old.AssignedLicences.Add(module.ModuleType, 0);
                    }
                }
            }
            if (File.Exists(LicenceCacheFolderPath))
            {
                log.Info("Loading License cache...");
                try
                {
                    // Tries the current LicenseCacheXml layout first. Any failure, whatever its
                    // cause, drops into the conversion path below.
                    using (var fs = File.OpenRead(LicenceCacheFolderPath))
                    {
                        _licCache = assignedLicencesSErializer.Deserialize(fs) as LicenseCacheXml;
                    }
                       
                }
                catch
                {
                    // Sets a fresh empty cache first, so _licCache is usable even if the older
                    // layout also fails to read.
                    _licCache = LicenseCacheXml.CreateInstance();

                    try
                    {
                        using (var fs = File.OpenRead(LicenceCacheFolderPath))
                        {
                            // In the older layout, each user lists UserLicences entries that each
                            // carry a module type and an installation number. These are flattened
                            // into the user's module list.
                            LicenceCache oldCache = new XmlSerializer(typeof(LicenceCache)).Deserialize(fs) as LicenceCache;

                            _licCache = LicenseCacheXml.CreateInstance();
                            foreach(var cL in oldCache.Licences)
                            {
                                var licence = new LicenseXml();
                                licence.LicenceUid = cL.LicenceUid;
                                licence.Users = new List<UserXml>();
                                foreach(var u in cL.Users)
                                {
                                    var usr = new UserXml();
                                    usr.UserName = u.UserName;
                                    usr.Modules = new List<string>();
                                    foreach(var ul in u.UserLicences)
                                    {
                                        usr.Modules.Add(ul.ModuleType);
                                        // The licence's InstallationNo is overwritten for every
                                        // user licence read, so the last entry processed sets it.
                                        licence.InstallationNo = ul.InstallationNumber;
                                    }
                                    licence.Users.Add(usr);
                                }
                                _licCache.Licences.Add(licence);
                            }

                        }
                        // Rewrites the file in the current layout so that the next start reads it
                        // directly.
                        using (var fs = File.Create(LicenceCacheFolderPath))
                        {
                            assignedLicencesSErializer.Serialize(fs, _licCache);
                        }
                    }
                    catch (Exception)
                    {
                        // If neither layout can be read, the cache starts empty. The file is not
                        // rewritten here, so it stays on disk unchanged until the next save.
                        _licCache = LicenseCacheXml.CreateInstance();
                    }
                }
                // Unknown licences are collected during the loop and removed afterwards, because
                // _licCache.Licences cannot be changed while it is being enumerated.
                var licenceToRemove = new List<LicenseXml>();
                foreach (var lclic in _licCache.Licences)
                {
                    if (_loadedLicences.ContainsKey(lclic.LicenceUid))
                    {
                        // Starts each module with its maximum set to the licence Quantity and an
                        // assigned count of 0, then recounts from the cache entries below.
                        _licenseAssingment[lclic.LicenceUid] = new LicenseAssignment();
                        foreach (var module in _loadedLicences[lclic.LicenceUid].Modules)
                        {
                            _licenseAssingment[lclic.LicenceUid].MaxLicences[module.ModuleType] =
                                module.Quantity;
                            _licenseAssingment[lclic.LicenceUid].AssignedLicences[module.ModuleType] = 0;
                        }
                        foreach (var user in lclic.Users)
                        {
                            foreach (var uLic in user.Modules)
                            {
                                // First() throws if a cached module type does not exist in the
                                // loaded licence, so that case never reaches the null test on the
                                // next line.
                                var module = LoadedLicences[lclic.LicenceUid].Modules.Where(m => m.ModuleType == uLic).First();
                                // Cached modules count toward AssignedLicences only while today is
                                // on or before the module's ValidTo.
                                if (module != null && DateTime.Today <= module.ValidTo)
                                {
                                    var availableLic = module.Quantity;
                                    // Increments the assigned count only while AvailableLicences
                                    // for the module is above zero.
                                    if (_licenseAssingment[lclic.LicenceUid].AvailableLicences[module.ModuleType] > 0)
                                    {
                                        _licenseAssingment[lclic.LicenceUid].AssignedLicences[module.ModuleType]++;
                                    }
                                }
                            }
                        }
                        // Any module with more assigned users than its Quantity throws. This stops
                        // the load partway through the cache loop, before pruning and before the
                        // company file is read.
                        foreach (var itm in _licenseAssingment[lclic.LicenceUid].AssignedLicences)
                        {
                            if (_loadedLicences[lclic.LicenceUid].Modules.Where(mod => mod.ModuleType == itm.Key).First().Quantity <
                                itm.Value)
                                throw new Exception("Not authorized licence assigment");
                        }
                    }
                    else
                    {
                        licenceToRemove.Add(lclic);
                    }
                }
                licenceToRemove.ForEach(item =>
                {
                    _licCache.Licences.Remove(item);
                });
                // Unlike the counting pass above, this pass increments UsedLicences for every
                // cached module entry, with no expiry or availability check. It runs after
                // pruning, so every Uid here is loaded.
                foreach (var lclic in _licCache.Licences)
                {
                    if (_loadedLicences.ContainsKey(lclic.LicenceUid))
                    {
                        foreach (var user in lclic.Users)
                        {
                            foreach (var uLic in user.Modules)
                            {
                                LoadedLicences[lclic.LicenceUid].Modules.Where(mod => mod.ModuleType == uLic)
                                    .First()
                                    .UsedLicences++;
                            }
                        }
                    }
                }
            }
            else
            {
                // No cache file exists, so the server starts with no user assignments.
                _licCache = LicenseCacheXml.CreateInstance();
            }
            // Load companylicence
            if (File.Exists(CompanyLicencesFile))
            {
                log.Info("Loading company licenses...");
                try
                {
                    using (var fs = File.OpenRead(CompanyLicencesFile))
                    {
                        // Tries the current list-of-CompanyLicensesXmlV2 layout first. Any failure
                        // falls back to the older layout.
                        this._companyLicenceAssigment = this.companyLicencesSerializer.Deserialize(fs) as List<CompanyLicensesXmlV2>;
                    }
                       
                }
                catch
                {
                    this._companyLicenceAssigment = new List<CompanyLicensesXmlV2>();
                    try
                    {
                        using (var fs = File.OpenRead(CompanyLicencesFile))
                        {
                            // The older layout is a list of KeyValue pairs: Key is the company
                            // name and Value is the licence Uid.
                            var KVpairs = new XmlSerializer(typeof(List<KeyValue>)).Deserialize(fs) as List<KeyValue>;
                            foreach(var kvp in KVpairs)
                            {
                                // Converted entries take defaultaddress. During a startup load
                                // this is normally still null, because it is only set by
                                // GetCompanyLicenceInfo(companyName, dbAddress).
                                this._companyLicenceAssigment.Add(new CompanyLicensesXmlV2 { CompanyName = kvp.Key, LicenceUid = kvp.Value, DBServerAddress = this.defaultaddress });
                            }
                        }
                        // Saves the converted list in the current layout.
                        using (var fs = File.Create(CompanyLicencesFile))
                        {
                            this.companyLicencesSerializer.Serialize(fs, _companyLicenceAssigment);
                        }
                    }
                    catch
                    {
                        // If neither layout can be read, there are no company bindings.
                        this._companyLicenceAssigment = new List<CompanyLicensesXmlV2>();
                    }

                }
                // Drops bindings to licences that are not loaded. This filtering is in memory only
                // and is not written back to CompanyLicencesFile.
                _companyLicenceAssigment.RemoveAll(kvp => !_loadedLicences.Keys.Contains(kvp.LicenceUid));
            }
        }

        /// <summary>
        /// Validates the signature on the raw text before deserializing, then checks the hardware
        /// key. It returns "OK" on success or an error code string on the first failed check. On
        /// success it registers the licence and swaps it in for any loaded licence with the same
        /// hardware key, installation number, product, version and localization.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent)) return "CT_PF_InvelidLicenceSignature";
            LicenceFile newlicenceFile = null;
            using (StringReader stringReader = new StringReader(licFileContent))
            {
                newlicenceFile =
                    licenceSerializer.Deserialize(stringReader) as LicenceFile;
            }
            // CheckLicenseHardwareKey receives the deserialized object before the null test that
            // follows.
            if (!LicenseValidator.CheckLicenseHardwareKey(newlicenceFile)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }
            if (newlicenceFile != null)
            {
                var licence = _loadedLicences.Values
                    .Where(l => l.HardwareKey == newlicenceFile.HardwareKey &&
                                l.InstallationNumber == newlicenceFile.InstallationNumber
                                && l.Product == newlicenceFile.Product && l.SapVersion == newlicenceFile.SapVersion && l.Localization == newlicenceFile.Localization).FirstOrDefault();
                var oldUid = "";
                if (licence != null)
                {
                    oldUid = licence.Uid;
                    _loadedLicences.Remove(licence.Uid);
                    // Only this overload also discards the replaced licence's assignment counts.
                    // The other overloads leave them under the old Uid.
                    _licenseAssingment.Remove(licence.Uid);
                }
                // Indexer assignment, so a file whose Uid is already loaded overwrites that entry
                // instead of throwing.
                _loadedLicences[newlicenceFile.Uid] = newlicenceFile;
                if (!String.IsNullOrEmpty(oldUid))
                    ReplaceLicenceGuid(newlicenceFile.Uid, oldUid);
            }
            return "OK";
        }


        /// <summary>
        /// Like the one-argument overload, but it rejects a licence whose product does not match
        /// productCode before the hardware key check. It does not touch _licenseAssingment.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent)) return "CT_PF_InvelidLicenceSignature";

            LicenceFile newlicenceFile = null;
            using (StringReader stringReader = new StringReader(licFileContent))
            {
                newlicenceFile =
                    licenceSerializer.Deserialize(stringReader) as LicenceFile;
            }
            if (!LicenseValidator.CheckLicenseProductType(productCode, newlicenceFile.Product)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            if (!LicenseValidator.CheckLicenseHardwareKey(newlicenceFile)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }
            if (newlicenceFile != null)
            {
                var licence = _loadedLicences.Values.Where(l => l.HardwareKey == newlicenceFile.HardwareKey &&
                                                                l.InstallationNumber ==
                                                                newlicenceFile.InstallationNumber
                                                                && l.Product == newlicenceFile.Product
                                                                && l.SapVersion == newlicenceFile.SapVersion
                                                                && l.Localization == newlicenceFile.Localization)
                    .FirstOrDefault();
                var oldUid = "";
                if (licence != null)
                {
                    oldUid = licence.Uid;
                    _loadedLicences.Remove(licence.Uid);
                }
                _loadedLicences[newlicenceFile.Uid] = newlicenceFile;
                if (!String.IsNullOrEmpty(oldUid))
                    ReplaceLicenceGuid(newlicenceFile.Uid, oldUid);
            }
            return "OK";
        }

        /// <summary>
        /// Adds version, localization and expiry checks ahead of the product and hardware key
        /// checks, and returns the code of the first check that fails.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent)) return "CT_PF_InvelidLicenceSignature";

            LicenceFile newlicenceFile = null;
            using (StringReader stringReader = new StringReader(licFileContent))
            {
                newlicenceFile =
                    licenceSerializer.Deserialize(stringReader) as LicenceFile;
            }
            if (!LicenseValidator.CheckSapVersionMatchLicenceVersion(sapVersion, newlicenceFile.SapVersion)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceNotMatchSapVersion";
            }
            if (!LicenseValidator.CheckifLocalizationMatchSapLocalization(
                    newlicenceFile.Localization, companyLocalizationCode)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceLocalizationNotMatch";
            }
            // Expiry is judged only from the first module's ValidTo, converted to local time and
            // compared with today. Other modules' dates are not checked here.
            if (LicenseValidator.CheckPFLicenceExpired(newlicenceFile.Modules[0].ValidTo.ToLocalTime(), DateTime.Today))
            {
                return "CT_PF_ProcessForceLicenceExpired";
            }
            if (!LicenseValidator.CheckLicenseProductType(productCode, newlicenceFile.Product)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            if (!LicenseValidator.CheckLicenseHardwareKey(newlicenceFile)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }
            if (newlicenceFile != null)
            {
                var licence = _loadedLicences.Values.Where(l => l.HardwareKey == newlicenceFile.HardwareKey &&
                                                                l.InstallationNumber ==
                                                                newlicenceFile.InstallationNumber
                                                                && l.Product == newlicenceFile.Product
                                                                && l.SapVersion == newlicenceFile.SapVersion
                                                                && l.Localization == newlicenceFile.Localization)
                    .FirstOrDefault();
                var oldUid = "";
                if (licence != null)
                {
                    oldUid = licence.Uid;
                    _loadedLicences.Remove(licence.Uid);
                }
                _loadedLicences[newlicenceFile.Uid] = newlicenceFile;
                if (!String.IsNullOrEmpty(oldUid))
                    ReplaceLicenceGuid(newlicenceFile.Uid, oldUid);
            }
            return "OK";
        }

        /// <summary>
        /// Runs the same checks as the four-argument overload, then a final installation number
        /// check against installNo.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion, string installNo)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent)) return "CT_PF_InvelidLicenceSignature";
            LicenceFile newlicenceFile = null;
            using (StringReader stringReader = new StringReader(licFileContent))
            {
                newlicenceFile =
                    licenceSerializer.Deserialize(stringReader) as LicenceFile;
            }
            if (!LicenseValidator.CheckSapVersionMatchLicenceVersion(sapVersion, newlicenceFile.SapVersion)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceNotMatchSapVersion";
            }
            if (!LicenseValidator.CheckifLocalizationMatchSapLocalization(
                    newlicenceFile.Localization, companyLocalizationCode)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceLocalizationNotMatch";
            }
            if (LicenseValidator.CheckPFLicenceExpired(newlicenceFile.Modules[0].ValidTo.ToLocalTime(), DateTime.Today))
            {
                return "CT_PF_ProcessForceLicenceExpired";
            }
            if (!LicenseValidator.CheckLicenseProductType(productCode, newlicenceFile.Product)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            if (!LicenseValidator.CheckLicenseHardwareKey(newlicenceFile)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }
            if (!LicenseValidator.CheckLicenseInstallationNo(newlicenceFile, installNo)) // don't change order
            {
                return "CT_PF_ProcessForceLicenceInvalidInstallationNo";
            }
            if (newlicenceFile != null)
            {
                var licence = _loadedLicences.Values.Where(l => l.HardwareKey == newlicenceFile.HardwareKey &&
                                                                l.InstallationNumber ==
                                                                newlicenceFile.InstallationNumber
                                                                && l.Product == newlicenceFile.Product
                                                                && l.SapVersion == newlicenceFile.SapVersion
                                                                && l.Localization == newlicenceFile.Localization)
                    .FirstOrDefault();
                var oldUid = "";
                if (licence != null)
                {
                    oldUid = licence.Uid;
                    _loadedLicences.Remove(licence.Uid);
                }
                _loadedLicences[newlicenceFile.Uid] = newlicenceFile;
                if (!String.IsNullOrEmpty(oldUid))
                    ReplaceLicenceGuid(newlicenceFile.Uid, oldUid);
            }
            return "OK";
        }

        /// <summary>
        /// Reads the licence at newfileName, then deletes every other file in
        /// LicenceFilesFolderPath that describes a licence with the same hardware key, installation
        /// number, product, version and localization. It returns the new licence's Uid, or "" when
        /// the file does not deserialize to a LicenceFile.
        /// </summary>
        public override string RemoveOldLicenceFile(string newfileName)
        {
            LicenceFile newlicenceFile = null;
            using (var sReader = new StreamReader(newfileName))
            {
                newlicenceFile = licenceSerializer.Deserialize(sReader) as LicenceFile;
            }
            if (newlicenceFile != null)
            {
                List<string> oldFileToRemove = new List<string>();
                var files = Directory.GetFiles(LicenceFilesFolderPath);
                foreach (var fileName in files)
                {
                    // Compares full path strings as returned by Directory.GetFiles, ignoring case.
                    // The new file is skipped only when newfileName is written in that same form.
                    if (fileName.Equals(newfileName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }
                    //verify file
                    using (StreamReader sReader = new StreamReader(fileName))
                    {
                        // Every file in the folder is deserialized as a LicenceFile; a file that
                        // cannot be read that way makes the deserialize call throw.
                        LicenceFile licence = licenceSerializer.Deserialize(sReader) as LicenceFile;
                        if (newlicenceFile.HardwareKey == licence.HardwareKey &&
                            newlicenceFile.InstallationNumber == licence.InstallationNumber &&
                            newlicenceFile.Product == licence.Product
                            && newlicenceFile.SapVersion == licence.SapVersion
                            && newlicenceFile.Localization == licence.Localization)
                        {
                            oldFileToRemove.Add(fileName);
                        }
                    }
                }
                // Files are deleted only after the scan, so the scan sees the folder unchanged.
                foreach (var fileToRemove in oldFileToRemove)
                {
                    File.Delete(fileToRemove);
                }
                return newlicenceFile.Uid;
            }
            else return "";
        }

        /// <summary>
        /// Binds a company and database address pair to a licence Uid, updating the first existing
        /// entry for the pair or adding a new one, then rewrites the whole company file. Any
        /// exception, including an I/O failure, is rethrown as AssignCompanyLicenceErrorException.
        /// The in-memory change stays even when the save fails.
        /// </summary>
        public override string AssignCompanyLicence(string companyName, string licenceUid, string dbAddress)
        {
            try
            {
                if (_companyLicenceAssigment.Count(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress) > 0)
                {
                    _companyLicenceAssigment.First(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress).LicenceUid = licenceUid;
                }
                else
                {
                    _companyLicenceAssigment.Add(new CompanyLicensesXmlV2 { CompanyName = companyName, LicenceUid = licenceUid, DBServerAddress = dbAddress });
                }
                using (var fs = File.Create(CompanyLicencesFile))
                {
                    this.companyLicencesSerializer.Serialize(fs, _companyLicenceAssigment);
                }
                return "OK";
            }
            catch (Exception)
            {
                throw new AssignCompanyLicenceErrorException();
            }
        }

        /// <summary>
        /// Records that userId holds module licType of the licence and increments that module's
        /// UsedLicences. It handles three cases: the licence is new in the cache, the user is new
        /// under the licence, or the user is already there. Quantity is not checked here;
        /// CheckForOverloadedUsers trims entries beyond the limits. The whole cache file is
        /// rewritten even when nothing changed.
        /// </summary>
        public override void AssignLicence(string userId, string InstallationId, string licenceGuid, string licType)
        {
            // Uids are trimmed before use so that they match the keys in both the cache and
            // _loadedLicences.
            var trimmedLicenceGuid = TrimLicenceUid(licenceGuid);
            licenceGuid = trimmedLicenceGuid;
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    if (_licCache.Licences.Exists(lc => lc.LicenceUid == licenceGuid))
                    {
                        var lic = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);
                        if (lic.Users.Exists(usr => usr.UserName == userId))
                        {
                            var user = lic.Users.First(usr => usr.UserName == userId);
                            // A module the user already holds is not added twice, so UsedLicences
                            // is not incremented again for the same user.
                            if (user.Modules.Count(lc => lc == licType) == 0)
                            {
                                user.Modules.Add(licType);
                                _loadedLicences[licenceGuid].Modules.Where(mod => mod.ModuleType == licType).First().UsedLicences++;

                            }
                        }
                        else
                        {
                            var usr = new UserXml { UserName = userId, Modules = new List<string>() };
                            usr.Modules.Add(licType);
                            _loadedLicences[licenceGuid].Modules.Where(mod => mod.ModuleType == licType).First().UsedLicences++;
                            lic.Users.Add(usr);
                        }
                    }
                    else
                    {
                        // A licence's first cache entry stores the caller's InstallationId as its
                        // InstallationNo.
                        var lic = new LicenseXml { LicenceUid = licenceGuid, InstallationNo = InstallationId, Users = new List<UserXml>() };
                        var usr = new UserXml { UserName = userId, Modules = new List<string>() };
                        usr.Modules.Add(licType);
                        lic.Users.Add(usr);
                        // The UsedLicences lookup throws if the licence is not loaded or lacks the
                        // module. In this branch that happens before the new licence entry is
                        // added to the cache.
                        _loadedLicences[licenceGuid].Modules.Where(mod => mod.ModuleType == licType).First().UsedLicences++;

                        _licCache.Licences.Add(lic);
                    }
                    using (var fs = File.Create(LicenceCacheFolderPath))
                    {
                        assignedLicencesSErializer.Serialize(fs, _licCache);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds counts from licence quantities alone and walks the cache in stored order. Users
        /// listed earlier keep a module while AvailableLicences stays above zero; later holders
        /// lose it. Users left with no modules and licences left with no users are then removed,
        /// and the file is saved. UsedLicences on the modules is not adjusted here.
        /// </summary>
        public override void CheckForOverloadedUsers()
        {
            var oldlicApiManagment = new Dictionary<string, LicenseAssignment>();
            // The fresh counts are built outside the lock from _loadedLicences.
            foreach (var keyValuePair in _loadedLicences)
            {
                var old = new LicenseAssignment();
                old.MaxLicences = new Dictionary<string, int>();
                old.AssignedLicences = new Dictionary<string, int>();
                oldlicApiManagment[keyValuePair.Key] = old;
                foreach (var module in keyValuePair.Value.Modules)
                {
                    oldlicApiManagment[keyValuePair.Key].MaxLicences.Add(module.ModuleType,
                        module.Quantity);
                    oldlicApiManagment[keyValuePair.Key].AssignedLicences.Add(module.ModuleType, 0);
                }
            }
            var UsersToRemove = new List<UserXml>();
            var ModulesToRemove = new List<string>();
            var LicensesToRemove = new List<LicenseXml>();
            lock (_syncLock)
            {
                if (_licCache == null)
                    return;
                // Indexes the fresh counts by each cached Uid. This relies on every cached licence
                // being loaded, which the pruning in LoadLicenceServerData provides.
                foreach (var licence in _licCache.Licences)
                {
                    foreach (var user in licence.Users)
                    {
                        foreach (var module in user.Modules)
                        {
                            if (!(oldlicApiManagment[licence.LicenceUid].AvailableLicences[module] > 0))
                            {
                                ModulesToRemove.Add(module);
                            }
                            else
                            {
                                oldlicApiManagment[licence.LicenceUid].AssignedLicences[module]++;
                            }
                        }
                        // ModulesToRemove holds module type names for the current user only, and
                        // is cleared before the next user.
                        user.Modules.RemoveAll(c => ModulesToRemove.Contains(c));
                        ModulesToRemove.Clear();
                        if (user.Modules.Count == 0)
                            UsersToRemove.Add(user);
                    }
                    // Users and licences are removed after their loops finish, because the lists
                    // cannot change while they are being enumerated.
                    licence.Users.RemoveAll(c => UsersToRemove.Contains(c));
                    UsersToRemove.Clear();
                    if (licence.Users.Count == 0) LicensesToRemove.Add(licence);

                }
                _licCache.Licences.RemoveAll(c => LicensesToRemove.Contains(c));
                LicensesToRemove.Clear();
                using (var fs = File.Create(LicenceCacheFolderPath))
                {
                    assignedLicencesSErializer.Serialize(fs, _licCache);
                }
            }
        }

        /// <summary>
        /// Removes module licType from userId only when that user holds it under the licence. In
        /// that case it decrements UsedLicences once and saves the cache. A user whose module list
        /// becomes empty stays in the cache. Calls for unknown licences, users or modules change
        /// nothing and write nothing.
        /// </summary>
        public override void RemoveLicence(string userId, string installationId, string licenceGuid, string licType)
        {
            var trimmedLicenceGuid = TrimLicenceUid(licenceGuid);
            licenceGuid = trimmedLicenceGuid;
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    if (_licCache.Licences.Exists(lc => lc.LicenceUid == licenceGuid))
                    {
                        var lic = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);
                        if (lic.Users.Exists(usr => usr.UserName == userId && usr.Modules.Contains(licType)))
                        {
                            // RemoveAll drops every copy of the module type from the first user
                            // entry with this name.
                            lic.Users.First(usr => usr.UserName == userId).Modules.RemoveAll(lc => lc == licType);
                            _loadedLicences[licenceGuid].Modules.Where(mod => mod.ModuleType == licType).First().UsedLicences--;
                            using (var fs = File.Create(LicenceCacheFolderPath))
                            {
                                assignedLicencesSErializer.Serialize(fs, _licCache);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up by company name alone and takes the first binding, whatever its database
        /// address. It returns null when the company has no binding, and the indexer throws when
        /// the bound licence is not loaded.
        /// </summary>
        public override LicenseInfo GetCompanyLicenceInfo(string companyName)
        {
            LicenseInfo value = null;
            if (_companyLicenceAssigment.Count(kvp => kvp.CompanyName == companyName) > 0)
            {
                value = new LicenseInfo();
                var licUid = _companyLicenceAssigment.First(f => f.CompanyName == companyName).LicenceUid;
                licUid = TrimLicenceUid(licUid);
                value.InstallationNumber = _loadedLicences[licUid].InstallationNumber;
                value.LicenseUid = _loadedLicences[licUid].Uid;
                value.LocalizationCode = _loadedLicences[licUid].Localization;
                value.LocalizationDesc = ConvertLocalizationCodeToDescription(_loadedLicences[licUid].Localization);
                value.SAPVersion = _loadedLicences[licUid].SapVersion;

            }
            return value;
        }

        /// <summary>
        /// Looks up the binding for a company and database address pair. If the pair is missing,
        /// the first binding for the company with a null address is copied to this address through
        /// AssignCompanyLicence. The null-address entry stays alongside the new one. It returns
        /// null when no binding for the pair exists afterwards.
        /// </summary>
        public override LicenseInfo GetCompanyLicenceInfo(string companyName, string dbAddress)
        {
            LicenseInfo value = null;
            // Storing the address here makes it the default for entries converted later from the
            // older company file.
            this.defaultaddress = dbAddress;
            var dbAdrCount = _companyLicenceAssigment.Count(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress);
            if (dbAdrCount <= 0)
            {
                foreach (var itm in _companyLicenceAssigment.Where(c => c.CompanyName == companyName))
                {
                    if (itm.DBServerAddress == null) { 
                        this.AssignCompanyLicence(itm.CompanyName, itm.LicenceUid, dbAddress);
                        break;
                    }
                }
            }
            if(_companyLicenceAssigment.Count(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress) > 0)
            {
                value = new LicenseInfo();
                var licUid = _companyLicenceAssigment.First(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress).LicenceUid;
                licUid = TrimLicenceUid(licUid);
                value.InstallationNumber = _loadedLicences[licUid].InstallationNumber;
                value.LicenseUid = _loadedLicences[licUid].Uid;
                value.LocalizationCode = _loadedLicences[licUid].Localization;
                value.LocalizationDesc = ConvertLocalizationCodeToDescription(_loadedLicences[licUid].Localization);
                value.SAPVersion = _loadedLicences[licUid].SapVersion;

            }
            return value;
        }

        public override LicenseInfo[] GetLicences(string productId)
        {
            // Strips surrounding double quotes, so a value like "\"X\"" matches product X.
            // Products are compared ignoring case.
            productId = productId.Trim('"');
            var licenceInfoList = new List<LicenseInfo>();
            var licences =
                _loadedLicences.Values.Where(lc => lc.Product.Equals(productId, StringComparison.InvariantCultureIgnoreCase));
            foreach (var licence in licences)
            {
                var lc = new LicenseInfo();
                lc.LicenseUid = licence.Uid;
                lc.LocalizationCode = licence.Localization;
                lc.LocalizationDesc = ConvertLocalizationCodeToDescription(licence.Localization);
                lc.InstallationNumber = licence.InstallationNumber;
                lc.SAPVersion = licence.SapVersion;
                licenceInfoList.Add(lc);
            }

            return licenceInfoList.ToArray();
        }

        /// <summary>
        /// Reads counts built at startup. Only licences that had cache entries then have a key
        /// here, and the Uid is used untrimmed.
        /// </summary>
        public override int GetAvailableLicenceCount(string licFileUid, string modLicenceUid)
        {
            return _licenseAssingment[licFileUid].AvailableLicences[modLicenceUid];
        }

        /// <summary>
        /// Returns four strings: Quantity, Quantity minus UsedLicences, and the valid-from and
        /// valid-to dates as local-time yyyyMMdd. For example, Quantity 5 with UsedLicences 2 gives
        /// "5" and "3". The second value goes negative when UsedLicences exceeds Quantity.
        /// </summary>
        public override string[] GetModuleLicenceInfo(string licGuid, string moduleLicenceuid)
        {
            var ptrimmedGuid = TrimLicenceUid(licGuid);
            licGuid = ptrimmedGuid;
            string[] modLicInfo = new string[4];
            var module = _loadedLicences[licGuid].Modules.Where(m => m.ModuleType == moduleLicenceuid).First();
            modLicInfo[0] = module.Quantity.ToString();
            modLicInfo[1] = (module.Quantity - module.UsedLicences).ToString();
            modLicInfo[2] = module.ValidFrom.ToLocalTime().ToString("yyyyMMdd");
            modLicInfo[3] = module.ValidTo.ToLocalTime().ToString("yyyyMMdd");
            return modLicInfo;
        }

        /// <summary>
        /// Returns the Uid of the first binding with this company name, regardless of address, or
        /// "" if there is none. The stored Uid is returned untrimmed.
        /// </summary>
        public override string GetCompanyLicenceName(string companyName)
        {
            if (_companyLicenceAssigment.Count(c => c.CompanyName == companyName) > 0)
            {
                return _companyLicenceAssigment.First(c => c.CompanyName == companyName).LicenceUid;
            }
            else return "";
        }

        /// <summary>
        /// Like the one-argument overload, but both the company name and the database address must
        /// match.
        /// </summary>
        public override string GetCompanyLicenceName(string companyName, string dbAddress)
        {
            if (_companyLicenceAssigment.Count(c => c.CompanyName == companyName && c.DBServerAddress == dbAddress) > 0)
            {
                return _companyLicenceAssigment.First(c => c.CompanyName == companyName && c.DBServerAddress == dbAddress).LicenceUid;
            }
            else return "";
        }

        /// <summary>
        /// Returns two strings: the localization description and the version of the licence.
        /// </summary>
        public override string[] GetLicenceInfo(string licGuid)
        {
            var ptrimmedGuid = TrimLicenceUid(licGuid);
            licGuid = ptrimmedGuid;
            string[] original = new string[2];
            original[0] = ConvertLocalizationCodeToDescription(_loadedLicences[licGuid].Localization);
            original[1] = _loadedLicences[licGuid].SapVersion;
            return original;
        }

        /// <summary>
        /// Flattens the cache to the module types that userName holds under licenceUid. It returns
        /// an empty list when the cache is not loaded or nothing matches. The Uid is compared
        /// untrimmed, unlike in AssignLicence.
        /// </summary>
        public override List<string> GetUserAssignedLicences(string userName, string licenceUid)
        {
            if (_licCache != null)
            {
                var licences =
                    from lpls in _licCache.Licences
                    from usr in lpls.Users
                    from lc in usr.Modules
                    where lpls.LicenceUid == licenceUid && usr.UserName == userName
                    select lc;
                return licences.ToList();
            }
            else
            {
                return new List<string>();
            }

        }

        /// <summary>
        /// Returns the Modules of the loaded licence after trimming the Uid, and throws if the
        /// licence is not loaded.
        /// </summary>
        public override Module[] GetAvailableModuleFromLicence(string licUid)
        {
            licUid = TrimLicenceUid(licUid);
            return _loadedLicences[licUid].Modules;
        }

        #endregion
    }
}
