/*
 * Keeps the signed licence files, the per-user module assignments and the company-to-licence
 * mappings for one licence server, and persists the last two as XML files. LoadLicenceFile
 * validates a licence and puts it in _loadedLicences, replacing an earlier licence for the same
 * installation, product, SapVersion and localization. LoadLicenceServerData should run after the
 * licence files are loaded, because it drops every cached assignment and company mapping whose
 * licence uid is not in _loadedLicences, then fills the UsedLicences counters on the loaded
 * modules. AssignLicence, RemoveLicence and CheckForOverloadedUsers change _licCache under
 * _syncLock, adjust those counters and rewrite the whole cache file. The company maps come in two
 * forms: the first is keyed by company name alone, the second by company name plus database server
 * address, and each assignment rewrites its file.
 */
using CylaLia.License.Client.Models;
using CylaLia.License.Data;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.KeyManagers;
using CylaLia.LicenseServer.API.DataStructures;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV1;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV2;
using CylaLia.LicenseServer.API.Exceptions;
using CylaLia.LicenseServer.API.Execution;
using CylaLia.LicenseServer.API.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.LicenseServer.API.Managers.PF
{
    /// <summary>
    /// Licence manager whose GetManagerID returns 3; state lives in the dictionaries and lists
    /// below and is shared by every call on the instance.
    /// </summary>
    public class LicenseManagerV3 : AbstractLicenceManager
    {
        private string defaultaddress;
        /// <summary>
        /// Company map in the first form: KeyValue.Key holds the company name and KeyValue.Value
        /// the licence uid, as AssignCompanyLicence(companyName, licenceUid) stores them.
        /// </summary>
        private XmlSerializer companyLicencesSerializerV1 = new XmlSerializer(typeof(List<KeyValue>));
        /// <summary>
        /// Company map in the second form, whose entries carry company name, database server
        /// address and licence uid.
        /// </summary>
        private XmlSerializer companyLicencesSerializerV2 = new XmlSerializer(typeof(List<CompanyLicensesXmlV2>));
        /// <summary>
        /// Reads one licence file's XML, both from the string passed to LoadLicenceFile and from
        /// files on disk in RemoveOldLicenceFile.
        /// </summary>
        private XmlSerializer licenceSerializer = new XmlSerializer(typeof(LicenceFile));
        /// <summary>
        /// Reads and writes the whole assignment cache at LicenceCacheFolderPath; every write
        /// replaces the file completely.
        /// </summary>
        private XmlSerializer assignedLicencesSErializer = new XmlSerializer(typeof(LicenceCache));
        /// <summary>
        /// Per licence uid, the MaxLicences and AssignedLicences counts built by
        /// LoadLicenceServerData. Only licences that had cache entries at load time get an entry,
        /// and GetAvailableLicenceCount reads from here.
        /// </summary>
        private Dictionary<string, LicenseAssignment> _licenseAssingment = new Dictionary<string, LicenseAssignment>();
        /// <summary>
        /// Loaded licence files keyed by Uid and exposed through LoadedLicences. The UsedLicences
        /// counters on their modules are the live seat counts that assignment and removal read and
        /// change.
        /// </summary>
        private Dictionary<string, LicenceFile> _loadedLicences = new Dictionary<string, LicenceFile>();
        /// <summary>
        /// Stays null until LoadLicenceServerData runs; the assignment methods do nothing while it
        /// is null.
        /// </summary>
        private LicenceCache _licCache = null;
        private List<KeyValue> _companyLicenceAssigmentV1 = new List<KeyValue>();
        private List<CompanyLicensesXmlV2> _companyLicenceAssigmentV2 = new List<CompanyLicensesXmlV2>();

        public LicenseManagerV3() : base()
        {
        }

        /// <summary>
        /// Loads the cache in one of two XML layouts, reconciles it with the loaded licence files,
        /// clears over-assigned modules and then recounts UsedLicences. After that it loads both
        /// company maps. An assignment that exceeds a quantity after the clearing step aborts the
        /// whole load with an exception.
        /// </summary>
        public override void LoadLicenceServerData()
        {
            // With no cache file, the else branch starts an empty cache and the reconciliation
            // below is skipped.
            if (File.Exists(LicenceCacheFolderPath))
            {
                try
                {
                    log.Info("Loading License cache...");
                    using (var licCacheStream = File.OpenRead(LicenceCacheFolderPath))
                    {
                        // First attempt reads the current layout; any failure falls through to the
                        // older layout below.
                        _licCache = (LicenceCache)assignedLicencesSErializer.Deserialize(licCacheStream);
                    }
                }
                catch
                {
                    // The cache is reset before conversion, so a failed conversion cannot leave
                    // half-filled data from the first attempt.
                    _licCache = LicenceCache.CreateInstance();
                    try
                    {
                        // The file is opened again because the first stream was already consumed
                        // and disposed.
                        using (var licCacheStream = File.OpenRead(LicenceCacheFolderPath))
                        {
                            XmlSerializer deserializationSerializer = new XmlSerializer(typeof(LicenseCacheXml));

                            var cacheImport = deserializationSerializer.Deserialize(licCacheStream) as LicenseCacheXml;

                            // In the older layout modules are listed per user and the installation
                            // number per licence. Each module name becomes its own UserLicence.
                            foreach (LicenseXml license in cacheImport.Licences)
                            {
                                Licence licence = new Licence();
                                licence.LicenceUid = license.LicenceUid;
                                licence.Users = new List<User>();

                                foreach (UserXml user in license.Users)
                                {
                                    User usr = new User();
                                    usr.UserName = user.UserName;
                                    usr.UserLicences = new List<UserLicence>();

                                    foreach (string moduleType in user.Modules)
                                    {
                                        UserLicence uLic = new UserLicence();
                                        // Each converted entry copies the licence-level
                                        // installation number. Example: InstallationNo X with a
                                        // user holding modules A and B yields two UserLicence
                                        // entries, (X, A) and (X, B).
                                        uLic.InstallationNumber = license.InstallationNo;
                                        uLic.ModuleType = moduleType;
                                        usr.UserLicences.Add(uLic);
                                    }

                                    licence.Users.Add(usr);
                                }

                                _licCache.Licences.Add(licence);
                            }
                        }

                        // The converted cache is saved in the current layout, so the next start
                        // succeeds on the first attempt.
                        using (var fs = File.Create(LicenceCacheFolderPath))
                        {
                            assignedLicencesSErializer.Serialize(fs, _licCache);
                        }
                    }
                    catch (Exception)
                    {
                        // If neither layout reads, the server starts with an empty cache. The file
                        // on disk is left untouched until the next save overwrites it.
                        _licCache = LicenceCache.CreateInstance();
                    }
                }

                // The first pass counts seats per module and collects what must be cleared.
                // Removals are deferred until after the loop because the lists cannot change while
                // they are being enumerated.
                List<Licence> toRemove = new List<Licence>();
                List<Tuple<string, string, string>> missingLicences = new List<Tuple<string, string, string>>();

                foreach (var lic in _licCache.Licences)
                {
                    // Cache entries for licences that are not loaded are dropped, so
                    // LoadLicenceFile must have run for every licence that should keep its
                    // assignments.
                    if (_loadedLicences.ContainsKey(lic.LicenceUid) == false)
                    {
                        toRemove.Add(lic);
                        continue;
                    }

                    // A fresh assignment record replaces any earlier one for this uid.
                    _licenseAssingment[lic.LicenceUid] = new LicenseAssignment();
                    foreach (var module in _loadedLicences[lic.LicenceUid].Modules)
                    {
                        // The limit comes from the module Quantity, and every module type of the
                        // licence file starts with zero assigned seats.
                        _licenseAssingment[lic.LicenceUid].MaxLicences[module.ModuleType] = module.Quantity;
                        _licenseAssingment[lic.LicenceUid].AssignedLicences[module.ModuleType] = 0;
                    }

                    foreach (var user in lic.Users)
                    {
                        foreach (var uLic in user.UserLicences)
                        {
                            // Entries for module types missing from the licence file, and modules
                            // whose ValidTo is before today, are skipped and use no seat in this
                            // count.
                            Module mod = LoadedLicences[lic.LicenceUid].Modules.Where(m => m.ModuleType == uLic.ModuleType).FirstOrDefault();
                            if (mod == null) continue;
                            if (DateTime.Today > mod.ValidTo) continue;

                            int max_count = mod.Quantity;
                            // When no seat is left, the (installation, licence, module) triple is
                            // recorded once only. Example: with Quantity 2 and three holders of
                            // module A on one installation, the first two are counted and the
                            // third records the triple.
                            if (_licenseAssingment[lic.LicenceUid].AvailableLicences[mod.ModuleType] <= 0)
                            {
                                if (missingLicences.Where(e => e.Item1.Equals(uLic.InstallationNumber) && e.Item2.Equals(lic.LicenceUid) && e.Item3.Equals(mod.ModuleType)).ToList().Count == 0)
                                    missingLicences.Add(new Tuple<string, string, string>(uLic.InstallationNumber, lic.LicenceUid, mod.ModuleType));
                                continue;
                            }

                            _licenseAssingment[lic.LicenceUid].AssignedLicences[mod.ModuleType]++;
                        }
                    }

                    // Every module type in AssignedLicences came from the same Modules array, so
                    // First finds a match. A count above Quantity aborts the load.
                    foreach (var itm in _licenseAssingment[lic.LicenceUid].AssignedLicences)
                    {
                        if (_loadedLicences[lic.LicenceUid].Modules.Where(mod => mod.ModuleType == itm.Key).First().Quantity < itm.Value)
                            throw new Exception("Not authorized licence assigment");
                    }
                }
                // Each recorded triple goes to the three-argument RemoveLicence. That removes the
                // module from every user of that installation and sets the module's UsedLicences
                // to 0, so all holders lose it, as the warning says, and not only the excess ones.
                missingLicences.ForEach(e => {
                    RemoveLicence(e.Item1, e.Item2, e.Item3);
                    log.Warn($"The number of assigned licenses has been exceeded for LicType={e.Item3}, SAP Installation Number={e.Item1}, License Guid={e.Item2}, All have been cleared, please reassign in SAP B1.");
                });
                // Cache entries for unloaded licences are removed only now, after the first pass
                // has finished enumerating the list.
                toRemove.ForEach(item => {
                    _licCache.Licences.Remove(item);
                });

                bool missingLicenceDetected = false;

                // The second pass raises UsedLicences on the licence-file modules for each
                // remaining assignment. Unlike the first pass, expiry is not checked here, so
                // expired assignments still use a seat.
                foreach (var item in _licCache.Licences)
                {
                    if (_loadedLicences.ContainsKey(item.LicenceUid) == false)
                        continue;

                    foreach (var user in item.Users)
                    {
                        foreach (var uLic in user.UserLicences)
                        {
                            var lfmod = _loadedLicences[item.LicenceUid].Modules.Where(mod => mod.ModuleType == uLic.ModuleType).FirstOrDefault();
                            if (lfmod == null) continue;

                            // Once a module reaches its Quantity, further assignments are not
                            // counted and the counter stays at Quantity.
                            if (lfmod.UsedLicences >= lfmod.Quantity)
                            {
                                missingLicenceDetected = true;
                            }
                            else
                            {
                                lfmod.UsedLicences++;
                            }
                        }
                    }

                    var ml = _loadedLicences[item.LicenceUid].Modules.Where(e => e.UsedLicences > e.Quantity).FirstOrDefault();
                    if (ml != null)
                    {
                        throw new Exception("Not authorized cache licence assigment");
                    }
                }
            }
            else
            {
                _licCache = LicenceCache.CreateInstance();
            }

            // The first company map is read. An unreadable file gives an empty list, and the file
            // itself stays unchanged until the next AssignCompanyLicence.
            if (File.Exists(CompanyLicencesFile))
            {
                log.Info("Loading company licenses...");
                using (var fs = File.OpenRead(CompanyLicencesFile))
                {
                    try
                    {
                        _companyLicenceAssigmentV1 = (List<KeyValue>)companyLicencesSerializerV1.Deserialize(fs);

                    }
                    catch
                    {
                        _companyLicenceAssigmentV1 = new List<KeyValue>();
                    }
                }

                // Mappings to licence uids that are not loaded are dropped in memory only; the
                // file keeps them until it is rewritten.
                _companyLicenceAssigmentV1.RemoveAll(kvp => !_loadedLicences.Keys.Contains(kvp.Value));
            }

            if (File.Exists(CompanyLicencesFileV2))
            {
                using (var fs = File.OpenRead(CompanyLicencesFileV2))
                {
                    try
                    {
                        // Same handling for the second map: unreadable content becomes an empty
                        // list.
                        _companyLicenceAssigmentV2 = (List<CompanyLicensesXmlV2>)companyLicencesSerializerV2.Deserialize(fs);

                    }
                    catch
                    {
                        _companyLicenceAssigmentV2 = new List<CompanyLicensesXmlV2>();
                    }
                }

                // Entries whose licence is not loaded are removed in memory only, matched by
                // LicenceUid.
                _companyLicenceAssigmentV2.RemoveAll(kvp => !_loadedLicences.Keys.Contains(kvp.LicenceUid));
            }
        }

        public override int GetManagerID()
        {
            return 3;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so a caller changing it changes this manager's
        /// state.
        /// </summary>
        public override Dictionary<string, LicenceFile> LoadedLicences => _loadedLicences;

        /// <summary>
        /// Checks the signature, then the hardware key, and returns the first failing message key
        /// or "OK". A licence that matches on installation, product, SapVersion and localization,
        /// and whose hardware key is one of the current keys, is replaced. This overload alone also
        /// drops the replaced licence's _licenseAssingment entry.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent))
                return "CT_PF_InvelidLicenceSignature";

            LicenceFile licF = null;
            using (StringReader reader = new StringReader(licFileContent))
            {
                // The signature is checked on the raw text before it is deserialized; `as` yields
                // null when the root is not a LicenceFile.
                licF = licenceSerializer.Deserialize(reader) as LicenceFile;
            }

            if (LicenseValidator.CheckLicenseHardwareKey(licF) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }

            // The licence to replace must carry one of the hardware keys that GetProperKeys
            // returns for this machine.
            string[] hardwareKeys = new PFHardwareKey().GetProperKeys();
            if (licF != null)
            {
                // FirstOrDefault replaces at most one earlier licence per load.
                LicenceFile loadedLicFile = _loadedLicences.Values.Where(l =>
                                                        hardwareKeys.Contains(l.HardwareKey) &&
                                                        l.InstallationNumber == licF.InstallationNumber &&
                                                        l.Product == licF.Product &&
                                                        l.SapVersion == licF.SapVersion &&
                                                        l.Localization == licF.Localization).FirstOrDefault();
                // An empty string means nothing was replaced, and ReplaceLicenceGuid is then not
                // called.
                string oldLic = "";
                if (loadedLicFile != null)
                {
                    oldLic = loadedLicFile.Uid;
                    _loadedLicences.Remove(loadedLicFile.Uid);
                    _licenseAssingment.Remove(loadedLicFile.Uid);

                }
                // The licence is stored under its own Uid. If that equals the old Uid, the remove
                // and insert simply swap in the new object. ReplaceLicenceGuid receives the new
                // uid first and the old one second.
                _loadedLicences[licF.Uid] = licF;
                if (!string.IsNullOrEmpty(oldLic))
                    ReplaceLicenceGuid(licF.Uid, oldLic);
            }

            return "OK";
        }

        /// <summary>
        /// Adds a product check, run before the hardware key check. Unlike the one-argument
        /// overload, it keeps the replaced licence's _licenseAssingment entry.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent))
                return "CT_PF_InvelidLicenceSignature";

            LicenceFile licF = null;
            using (StringReader reader = new StringReader(licFileContent))
            {
                licF = licenceSerializer.Deserialize(reader) as LicenceFile;
            }

            // Validation stops at the first failing check, so only one message key is returned.
            if (LicenseValidator.CheckLicenseProductType(productCode, licF.Product) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            else if (LicenseValidator.CheckLicenseHardwareKey(licF) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }

            string[] hardwareKeys = new PFHardwareKey().GetProperKeys();
            if (licF != null)
            {
                LicenceFile loadedLicFile = _loadedLicences.Values.Where(l =>
                                                        hardwareKeys.Contains(l.HardwareKey) &&
                                                        l.InstallationNumber == licF.InstallationNumber &&
                                                        l.Product == licF.Product &&
                                                        l.SapVersion == licF.SapVersion &&
                                                        l.Localization == licF.Localization).FirstOrDefault();
                string oldLic = "";
                if (loadedLicFile != null)
                {
                    oldLic = loadedLicFile.Uid;
                    _loadedLicences.Remove(loadedLicFile.Uid);
                }
                _loadedLicences[licF.Uid] = licF;
                if (!string.IsNullOrEmpty(oldLic))
                    ReplaceLicenceGuid(licF.Uid, oldLic);
            }

            return "OK";
        }

        /// <summary>
        /// Checks in this order: SapVersion, localization, expiry, product, hardware key. The first
        /// failure decides the returned key, and replacement works as in the other overloads.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent))
                return "CT_PF_InvelidLicenceSignature";

            LicenceFile licF = null;
            using (StringReader reader = new StringReader(licFileContent))
            {
                licF = licenceSerializer.Deserialize(reader) as LicenceFile;
            }

            if (LicenseValidator.CheckSapVersionMatchLicenceVersion(sapVersion, licF.SapVersion) == false)
            {
                return "CT_PF_ProcessForceLicenceNotMatchSapVersion";
            }
            else if (LicenseValidator.CheckifLocalizationMatchSapLocalization(licF.Localization, companyLocalizationCode) == false)
            {
                return "CT_PF_ProcessForceLicenceLocalizationNotMatch";
            }
            else if (LicenseValidator.CheckPFLicenceExpired(licF.Modules[0].ValidTo.ToLocalTime(), DateTime.Today) == true)
            {
                return "CT_PF_ProcessForceLicenceExpired";
            }
            else if (LicenseValidator.CheckLicenseProductType(productCode, licF.Product) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            else if (LicenseValidator.CheckLicenseHardwareKey(licF) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }

            string[] hardwareKeys = new PFHardwareKey().GetProperKeys();
            if (licF != null)
            {
                LicenceFile loadedLicFile = _loadedLicences.Values.Where(l =>
                                                        hardwareKeys.Contains(l.HardwareKey) &&
                                                        l.InstallationNumber == licF.InstallationNumber &&
                                                        l.Product == licF.Product &&
                                                        l.SapVersion == licF.SapVersion &&
                                                        l.Localization == licF.Localization).FirstOrDefault();
                string oldLic = "";
                if (loadedLicFile != null)
                {
                    oldLic = loadedLicFile.Uid;
                    _loadedLicences.Remove(loadedLicFile.Uid);
                }
                _loadedLicences[licF.Uid] = licF;
                if (!string.IsNullOrEmpty(oldLic))
                    ReplaceLicenceGuid(licF.Uid, oldLic);
            }

            return "OK";
        }

        /// <summary>
        /// Same as the four-argument overload, with an installation number check run last, after
        /// the hardware key check.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion, string installNo)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent))
                return "CT_PF_InvelidLicenceSignature";

            LicenceFile licF = null;
            using (StringReader reader = new StringReader(licFileContent))
            {
                licF = licenceSerializer.Deserialize(reader) as LicenceFile;
            }

            if (LicenseValidator.CheckSapVersionMatchLicenceVersion(sapVersion, licF.SapVersion) == false)
            {
                return "CT_PF_ProcessForceLicenceNotMatchSapVersion";
            }
            else if (LicenseValidator.CheckifLocalizationMatchSapLocalization(licF.Localization, companyLocalizationCode) == false)
            {
                return "CT_PF_ProcessForceLicenceLocalizationNotMatch";
            }
            else if (LicenseValidator.CheckPFLicenceExpired(licF.Modules[0].ValidTo.ToLocalTime(), DateTime.Today) == true)
            {
                return "CT_PF_ProcessForceLicenceExpired";
            }
            else if (LicenseValidator.CheckLicenseProductType(productCode, licF.Product) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            else if (LicenseValidator.CheckLicenseHardwareKey(licF) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }
            else if (LicenseValidator.CheckLicenseInstallationNo(licF, installNo) == false)
            {
                return "CT_PF_ProcessForceLicenceInvalidInstallationNo";
            }

            string[] hardwareKeys = new PFHardwareKey().GetProperKeys();
            if (licF != null)
            {
                LicenceFile loadedLicFile = _loadedLicences.Values.Where(l =>
                                                        hardwareKeys.Contains(l.HardwareKey) &&
                                                        l.InstallationNumber == licF.InstallationNumber &&
                                                        l.Product == licF.Product &&
                                                        l.SapVersion == licF.SapVersion &&
                                                        l.Localization == licF.Localization).FirstOrDefault();
                string oldLic = "";
                if (loadedLicFile != null)
                {
                    oldLic = loadedLicFile.Uid;
                    _loadedLicences.Remove(loadedLicFile.Uid);
                }
                _loadedLicences[licF.Uid] = licF;
                if (!string.IsNullOrEmpty(oldLic))
                    ReplaceLicenceGuid(licF.Uid, oldLic);
            }

            return "OK";
        }

        /// <summary>
        /// Reads the licence file at newfileName and deletes every other file in
        /// LicenceFilesFolderPath that has the same installation, product, SapVersion and
        /// localization and whose hardware key is a current key. It returns the Uid read from
        /// newfileName, or "" when that file does not deserialize to a LicenceFile.
        /// </summary>
        public override string RemoveOldLicenceFile(string newfileName)
        {
            LicenceFile oldLic = null;
            using (StreamReader reader = new StreamReader(newfileName))
            {
                oldLic = licenceSerializer.Deserialize(reader) as LicenceFile;
            }

            if (oldLic != null)
            {
                List<string> filesToRemove = new List<string>();
                // Every file in the folder is deserialized as a licence, so the folder is expected
                // to hold only licence XML files; any other file throws.
                string[] files = Directory.GetFiles(LicenceFilesFolderPath);
                foreach (string lFile in files)
                {
                    // The skip compares full paths ignoring case. newfileName must therefore be
                    // spelled the way Directory.GetFiles returns it, or the new file matches its
                    // own criteria and is deleted.
                    if (lFile.Equals(newfileName, StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    string[] hardwareKeys = new PFHardwareKey().GetProperKeys();
                    using (StreamReader reader = new StreamReader(lFile))
                    {
                        LicenceFile licF = licenceSerializer.Deserialize(reader) as LicenceFile;
                        if (hardwareKeys.Contains(licF.HardwareKey) &&
                                        oldLic.InstallationNumber == licF.InstallationNumber &&
                                        oldLic.Product == licF.Product &&
                                        oldLic.SapVersion == licF.SapVersion &&
                                        oldLic.Localization == licF.Localization)
                        {
                            filesToRemove.Add(lFile);
                        }
                    }
                }

                // Files are deleted only after the scan, when every reader has been closed.
                foreach (string fl in filesToRemove)
                {
                    File.Delete(fl);
                }

                return oldLic.Uid;
            }
            else
                return "";
        }

        /// <summary>
        /// Upserts company name to licence uid. The company name is matched exactly here, while the
        /// lookups below ignore case. The whole list is then written to CompanyLicencesFile, and
        /// any failure, including one in the write, becomes AssignCompanyLicenceErrorException.
        /// </summary>
        public override string AssignCompanyLicence(string companyName, string licenceUid)
        {
            try
            {
                // Count followed by First searches the list twice, and only the first matching
                // entry is updated.
                if (_companyLicenceAssigmentV1.Count(kvp => kvp.Key == companyName) > 0)
                {
                    _companyLicenceAssigmentV1.First(kvp => kvp.Key == companyName).Value = licenceUid;
                }
                else _companyLicenceAssigmentV1.Add(new KeyValue() { Key = companyName, Value = licenceUid });

                using (var fs = File.Create(CompanyLicencesFile))
                {
                    companyLicencesSerializerV1.Serialize(fs, _companyLicenceAssigmentV1);
                }

                return "OK";
            }
            catch (Exception)
            {
                throw new AssignCompanyLicenceErrorException();
            }
        }
        /// <summary>
        /// Upserts in the second map, keyed by the exact company name and database address. The
        /// whole list is saved, and every failure is turned into
        /// AssignCompanyLicenceErrorException.
        /// </summary>
        public override string AssignCompanyLicence(string companyName, string licenceUid, string dbAddress)
        {
            try
            {
                if (_companyLicenceAssigmentV2.Count(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress) > 0)
                {
                    _companyLicenceAssigmentV2.First(f => f.CompanyName == companyName && f.DBServerAddress == dbAddress).LicenceUid = licenceUid;
                }
                else
                {
                    if (_companyLicenceAssigmentV2.Count(f => f.CompanyName == companyName && f.LicenceUid == licenceUid && f.DBServerAddress == dbAddress) > 0)
                    {
                        throw new AssignCompanyLicenceErrorException();
                    }
                    _companyLicenceAssigmentV2.Add(new CompanyLicensesXmlV2() { CompanyName = companyName, LicenceUid = licenceUid, DBServerAddress = dbAddress });
                }

                using (var fs = File.Create(CompanyLicencesFileV2))
                {
                    companyLicencesSerializerV2.Serialize(fs, _companyLicenceAssigmentV2);
                }

                return "OK";

            }
            catch (Exception)
            {
                throw new AssignCompanyLicenceErrorException();
            }
        }

        /// <summary>
        /// Gives a user one seat of module type licType on a licence and raises that module's
        /// UsedLicences. The uid is trimmed first, so cached uids are stored in trimmed form.
        /// Nothing happens while the cache is null. Otherwise the cache file is rewritten on every
        /// call, including when the user already held the module.
        /// </summary>
        public override void AssignLicence(string userId, string InstallationId, string licenceGuid, string licType)
        {
            licenceGuid = TrimLicenceUid(licenceGuid);
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    // There are three cases: the licence already has cache entries and the user
                    // exists, the licence exists but the user does not, or the licence has no
                    // cache entry yet.
                    if (_licCache.Licences.Exists((lc) => lc.LicenceUid == licenceGuid))
                    {
                        var licence = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);

                        if (licence.Users.Exists((usr) => usr.UserName == userId))
                        {
                            User usr = licence.Users.First(usr => usr.UserName == userId);

                            // A user counts as already licensed when any entry has this module
                            // type, whatever its installation number.
                            if (usr.UserLicences.Count(lc => lc.ModuleType == licType) == 0)
                            {
                                // First throws when the licence file has no such module type, and
                                // the indexer throws when the uid is not loaded. Both happen
                                // before anything is changed.
                                Module lic = LoadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType);

                                // The seat limit compares the live UsedLicences counter with
                                // Quantity. Example: Quantity 3 and UsedLicences 3 refuses the
                                // request, while UsedLicences 2 allows it and the counter becomes
                                // 3.
                                if (lic.UsedLicences >= lic.Quantity)
                                {
                                    throw new Exception("Not authorized licence assigment");
                                }

                                usr.UserLicences.Add(new UserLicence() { InstallationNumber = InstallationId, ModuleType = licType });


                                LoadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType).UsedLicences++;
                            }
                            else
                            {
                                //already licensed
                            }
                        }
                        else
                        {
                            // For a new user the limit is checked before the user object is built,
                            // so a refusal leaves the cache unchanged.
                            Module lic = LoadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType);
                            if (lic.UsedLicences >= lic.Quantity)
                            {
                                throw new Exception("Not authorized licence assigment");
                            }
                            User usr = new User() { UserName = userId };
                            usr.UserLicences = new List<UserLicence>();
                            usr.UserLicences.Add(new UserLicence() { InstallationNumber = InstallationId, ModuleType = licType });

                            LoadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType).UsedLicences++;

                            licence.Users.Add(usr);
                        }
                    }
                    else
                    {
                        // The first assignment on a licence creates its cache entry holding this
                        // single user and module.
                        Licence lic = new Licence() { LicenceUid = licenceGuid, Users = new List<User>() };
                        User usr = new User() { UserName = userId };
                        usr.UserLicences = new List<UserLicence>();
                        usr.UserLicences.Add(new UserLicence() { InstallationNumber = InstallationId, ModuleType = licType });

                        lic.Users.Add(usr);

                        LoadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType).UsedLicences++;

                        _licCache.Licences.Add(lic);
                    }

                    // Saved inside the lock so that concurrent assignments cannot interleave their
                    // writes.
                    using (var fs = File.Create(LicenceCacheFolderPath))
                    {
                        assignedLicencesSErializer.Serialize(fs, _licCache);
                    }
                }

            }
        }

        /// <summary>
        /// Recounts every cached assignment against each loaded module's Quantity and strips the
        /// module types that no longer fit, in cache order, so earlier holders keep their seats.
        /// Users left with no modules, and licences left with no users, are removed, and the cache
        /// is saved. UsedLicences on the licence files is not changed.
        /// </summary>
        public override void CheckForOverloadedUsers()
        {
            // The limits are rebuilt from scratch from the loaded licence files, independently of
            // _licenseAssingment.
            Dictionary<string, LicenseAssignment> LicAssigment = new Dictionary<string, LicenseAssignment>();

            foreach (var itm in _loadedLicences)
            {
                LicenseAssignment ass = new LicenseAssignment();
                ass.MaxLicences = new Dictionary<string, int>();
                ass.AssignedLicences = new Dictionary<string, int>();
                LicAssigment[itm.Key] = ass;
                foreach (var modl in itm.Value.Modules)
                {
                    LicAssigment[itm.Key].MaxLicences.Add(modl.ModuleType, modl.Quantity);
                    LicAssigment[itm.Key].AssignedLicences.Add(modl.ModuleType, 0);
                }
            }

            List<User> UsersToRemove = new List<User>();
            List<string> ModulesToRemove = new List<string>();
            List<Licence> LicensesToRemove = new List<Licence>();
            lock (_syncLock)
            {
                // A null cache returns before any saving; the limits already built are simply
                // discarded.
                if (_licCache == null) return;
                foreach (var lic in _licCache.Licences)
                {
                    foreach (var usr in lic.Users)
                    {
                        foreach (var licenceInUse in usr.UserLicences)
                        {
                            // The indexers throw KeyNotFoundException when a cached licence uid or
                            // module type is not in the loaded licence files.
                            if (LicAssigment[lic.LicenceUid].AvailableLicences[licenceInUse.ModuleType] <= 0)
                            {
                                ModulesToRemove.Add(licenceInUse.ModuleType);
                                continue;
                            }
                            LicAssigment[lic.LicenceUid].AssignedLicences[licenceInUse.ModuleType]++;
                        }

                        // Removal waits until all of this user's entries have been examined,
                        // because the list cannot change while it is being enumerated. The same
                        // deferral applies to users and licences below.
                        usr.UserLicences.RemoveAll(c => ModulesToRemove.Contains(c.ModuleType));
                        ModulesToRemove.Clear();

                        if (usr.UserLicences.Count == 0)
                            UsersToRemove.Add(usr);
                    }

                    lic.Users.RemoveAll(c => UsersToRemove.Contains(c));
                    UsersToRemove.Clear();

                    if (lic.Users.Count == 0)
                        LicensesToRemove.Add(lic);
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
        /// Removes one user's entries for this module type and installation from a licence. The
        /// module's UsedLicences goes down by one per call, and the cache is saved only when a
        /// matching entry existed.
        /// </summary>
        public override void RemoveLicence(string userId, string installationId, string licenceGuid, string licType)
        {
            licenceGuid = TrimLicenceUid(licenceGuid);
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    if (_licCache.Licences.Exists((lc) => lc.LicenceUid == licenceGuid))
                    {
                        var lic = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);
                        // The existence check matches user, module type and installation together.
                        // The removal then acts on the first user with that name.
                        if (lic.Users.Exists((usr) => usr.UserName == userId && usr.UserLicences.Exists(ul => ul.ModuleType == licType && ul.InstallationNumber == installationId)))
                        {
                            lic.Users.First(usr => usr.UserName == userId).UserLicences.RemoveAll(lc => lc.InstallationNumber == installationId && lc.ModuleType == licType);
                            LoadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType).UsedLicences--;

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
        /// Clears this module type for this installation from every user of the licence and sets
        /// the module's UsedLicences to 0. LoadLicenceServerData uses it to clear over-assigned
        /// modules.
        /// </summary>
        public void RemoveLicence(string installationId, string licenceGuid, string licType)
        {
            licenceGuid = TrimLicenceUid(licenceGuid);
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    if (_licCache.Licences.Exists((lc) => lc.LicenceUid == licenceGuid))
                    {
                        var lic = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);
                        if (lic.Users.Exists((usr) => usr.UserLicences.Exists(ul => ul.ModuleType == licType && ul.InstallationNumber == installationId)))
                        {
                            // Entries with other installation numbers remain, even though the
                            // counter is reset to 0 for the whole module type.
                            lic.Users.ForEach(w => w.UserLicences.RemoveAll(lc => lc.InstallationNumber == installationId && lc.ModuleType == licType));
                            LoadedLicences[licenceGuid].Modules.ToList().ForEach(x => { if (x.ModuleType == licType) { x.UsedLicences = 0; } });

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
        /// Looks up the licence uid for a company in the first map, ignoring case; returns "" when
        /// there is no mapping.
        /// </summary>
        public override string GetCompanyLicenceName(string companyName)
        {
            if (_companyLicenceAssigmentV1.Count(c => c.Key.Equals(companyName, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                return _companyLicenceAssigmentV1.First(c => c.Key.Equals(companyName, StringComparison.InvariantCultureIgnoreCase)).Value;
            }
            else
                return "";
        }
        /// <summary>
        /// Looks up the licence uid in the second map, matching company and database address while
        /// ignoring case; returns "" when there is no match.
        /// </summary>
        public override string GetCompanyLicenceName(string companyName, string dbAddress)
        {
            if (_companyLicenceAssigmentV2.Count(c => c.CompanyName.Equals(companyName, StringComparison.InvariantCultureIgnoreCase) && c.DBServerAddress.Equals(dbAddress, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                return _companyLicenceAssigmentV2.First(c => c.CompanyName.Equals(companyName, StringComparison.InvariantCultureIgnoreCase) && c.DBServerAddress.Equals(dbAddress, StringComparison.InvariantCultureIgnoreCase)).LicenceUid;
            }
            else
                return "";
        }

        /// <summary>
        /// Builds licence details for a company in the first map. It returns null when there is no
        /// mapping. The indexers need the mapped uid, after trimming, to be loaded.
        /// </summary>
        public override LicenseInfo GetCompanyLicenceInfo(string companyName)
        {
            LicenseInfo li = null;
            if (_companyLicenceAssigmentV1.Count(kvp => kvp.Key.ToUpperInvariant() == companyName.ToUpperInvariant()) > 0)
            {
                li = new LicenseInfo();
                string licenseGuid = _companyLicenceAssigmentV1.First(f => f.Key.ToUpperInvariant() == companyName.ToUpperInvariant()).Value;
                licenseGuid = TrimLicenceUid(licenseGuid);
                li.InstallationNumber = _loadedLicences[licenseGuid].InstallationNumber;
                li.LicenseUid = _loadedLicences[licenseGuid].Uid;
                li.LocalizationCode = _loadedLicences[licenseGuid].Localization;
                li.LocalizationDesc = ConvertLocalizationCodeToDescription(_loadedLicences[licenseGuid].Localization);
                li.SAPVersion = _loadedLicences[licenseGuid].SapVersion;

                return li;
            }

            return li;
        }
        /// <summary>
        /// When no entry matches both company and address, the first entry for that company without
        /// an address is copied to this address through AssignCompanyLicence, which saves the file;
        /// the addressless entry remains. The lookup then returns details, or null.
        /// </summary>
        public override LicenseInfo GetCompanyLicenceInfo(string companyName, string dbAddress)
        {
            LicenseInfo li = null;
            defaultaddress = dbAddress;
            if (_companyLicenceAssigmentV2.Count(f => f.CompanyName.ToUpperInvariant() == companyName.ToUpperInvariant() && f.DBServerAddress.ToUpperInvariant() == dbAddress.ToUpperInvariant()) == 0)
            {
                foreach (var license in _companyLicenceAssigmentV2.Where(c => c.CompanyName.ToUpperInvariant() == companyName.ToUpperInvariant()))
                {
                    if (license.DBServerAddress == null)
                    {
                        // The loop must stop here: AssignCompanyLicence adds to the list being
                        // enumerated, and the next step of the enumerator would throw.
                        AssignCompanyLicence(license.CompanyName, license.LicenceUid, dbAddress);
                        break;
                    }
                }
            }

            // Returns null when nothing matched and no addressless entry was there to copy.
            if (_companyLicenceAssigmentV2.Count(c => c.CompanyName.Equals(companyName, StringComparison.InvariantCultureIgnoreCase) && c.DBServerAddress.Equals(dbAddress, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                li = new LicenseInfo();
                string licenseGuid = _companyLicenceAssigmentV2.First(c => c.CompanyName.ToUpperInvariant() == companyName.ToUpperInvariant() && c.DBServerAddress.ToUpperInvariant() == dbAddress.ToUpperInvariant()).LicenceUid;
                licenseGuid = TrimLicenceUid(licenseGuid);
                li.InstallationNumber = _loadedLicences[licenseGuid].InstallationNumber;
                li.LicenseUid = _loadedLicences[licenseGuid].Uid;
                li.LocalizationCode = _loadedLicences[licenseGuid].Localization;
                li.LocalizationDesc = ConvertLocalizationCodeToDescription(_loadedLicences[licenseGuid].Localization);
                li.SAPVersion = _loadedLicences[licenseGuid].SapVersion;

                return li;
            }

            return li;
        }

        /// <summary>
        /// Surrounding double quotes are trimmed from productId before a case-insensitive product
        /// match; if nothing matches, the array is empty.
        /// </summary>
        public override LicenseInfo[] GetLicences(string productId)
        {
            productId = productId.Trim(new char[] { '"' });
            List<LicenseInfo> liList = new List<LicenseInfo>();
            IEnumerable<LicenceFile> lics = _loadedLicences.Values.Where(lc => lc.Product.Equals(productId, StringComparison.InvariantCultureIgnoreCase));
            foreach (var lic in lics)
            {
                LicenseInfo li = new LicenseInfo();
                li.LicenseUid = lic.Uid;
                li.LocalizationCode = lic.Localization;
                li.LocalizationDesc = ConvertLocalizationCodeToDescription(lic.Localization);
                li.InstallationNumber = lic.InstallationNumber;
                li.SAPVersion = lic.SapVersion;
                liList.Add(li);
            }

            return liList.ToArray();
        }

        /// <summary>
        /// Returns the licence's own Modules array, so a change to an element also changes the live
        /// UsedLicences counts.
        /// </summary>
        public override Module[] GetAvailableModuleFromLicence(string licUid)
        {
            licUid = TrimLicenceUid(licUid);
            return _loadedLicences[licUid].Modules;
        }

        /// <summary>
        /// The uid is not trimmed here and must match exactly, while the user name is matched
        /// ignoring case. The result lists module types and may repeat a type.
        /// </summary>
        public override List<string> GetUserAssignedLicences(string userName, string licenceUid)
        {
            if (_licCache != null)
            {
                var res = from lpls in _licCache.Licences
                          from usr in lpls.Users
                          from lc in usr.UserLicences
                          where lpls.LicenceUid == licenceUid && usr.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase)
                          select lc.ModuleType;
                return res.ToList();
            }
            else
                return new List<string>();
        }

        /// <summary>
        /// Throws KeyNotFoundException for a licence that was not in the cache when
        /// LoadLicenceServerData ran, because only such licences get an entry.
        /// </summary>
        public override int GetAvailableLicenceCount(string licFileUid, string modLicenceUid)
        {
            return _licenseAssingment[licFileUid].AvailableLicences[modLicenceUid];
        }

        /// <summary>
        /// Element 0 holds the localization description and element 1 the SapVersion.
        /// </summary>
        public override string[] GetLicenceInfo(string licGuid)
        {
            licGuid = TrimLicenceUid(licGuid);
            string[] ret = new string[2];
            ret[0] = ConvertLocalizationCodeToDescription(_loadedLicences[licGuid].Localization);
            ret[1] = _loadedLicences[licGuid].SapVersion;

            return ret;
        }

        /// <summary>
        /// Element 0 is the quantity and element 1 the free seats, Quantity minus UsedLicences;
        /// then valid-from and valid-to as local yyyyMMdd. Example: Quantity 5 with UsedLicences 2
        /// gives "5" and "3".
        /// </summary>
        public override string[] GetModuleLicenceInfo(string licGuid, string moduleLicenceuid)
        {
            licGuid = TrimLicenceUid(licGuid);
            string[] ret = new string[4];
            var mod = _loadedLicences[licGuid].Modules.First(m => m.ModuleType == moduleLicenceuid);
            ret[0] = mod.Quantity.ToString();
            ret[1] = (mod.Quantity - mod.UsedLicences).ToString();
            ret[2] = mod.ValidFrom.ToLocalTime().ToString("yyyyMMdd");
            ret[3] = mod.ValidTo.ToLocalTime().ToString("yyyyMMdd");

            return ret;
        }

        /// <summary>
        /// Maintenance type and dates as local yyyyMMdd; all three are "" when the licence has no
        /// maintenance section.
        /// </summary>
        public override string[] GetMaintenanceLicenceInfo(string licGuid)
        {
            licGuid = TrimLicenceUid(licGuid);
            string[] ret = new string[3];
            var mod = _loadedLicences[licGuid].LicenseMaintenance;
            ret[0] = mod == null ? "" : mod.MaintenanceType;
            ret[1] = mod == null ? "" : mod.ValidFrom.ToLocalTime().ToString("yyyyMMdd");
            ret[2] = mod == null ? "" : mod.ValidTo.ToLocalTime().ToString("yyyyMMdd");
            return ret;
        }

    }
}
