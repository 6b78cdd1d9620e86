/*
 * Tracks per-user module seat assignments and per-company licence choices against a dictionary of
 * loaded licence files, and saves both to XML files. LoadLicenceServerData must run after licences
 * are placed in LoadedLicences: it reads the cache and company files, converting older formats if
 * needed, drops entries for unknown licences, checks seat counts, and rebuilds each module's
 * UsedLicences. After that, AssignLicence and RemoveLicence change the cache and UsedLicences
 * together under the shared _syncLock, and rewrite the cache file on each change. The
 * LoadLicenceFile overloads validate and add a licence, replacing any licence from the same
 * hardware key, installation number and product.
 */
using CylaLia.License.Client.Models;
using CylaLia.License.Data;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV1;
using CylaLia.LicenseServer.API.DataStructures.XmlStructureV2;
using CylaLia.LicenseServer.API.Exceptions;
using CylaLia.LicenseServer.API.Validation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace CylaLia.LicenseServer.API.Execution
{
    public class LicenseManagerV1 : AbstractLicenceManager
    {
        private Dictionary<string, int> _modulesLicences = new Dictionary<string, int>();

        private Dictionary<string, int> _freeLicences = new Dictionary<string, int>();

        private Dictionary<string, int> _assignedLicences = new Dictionary<string, int>();
        private Dictionary<string, LicenceFile> _loadedLicences = new Dictionary<string, LicenceFile>();

        /// <summary>
        /// Hands out the dictionary field itself, so callers that add or remove entries change what
        /// this manager sees.
        /// </summary>
        public override Dictionary<string, LicenceFile> LoadedLicences => _loadedLicences;

        private LicenceCache _licCache = null;
        /// <summary>
        /// Maps a company name (Key) to the licence uid it uses (Value); kept unique per company by
        /// AssignCompanyLicence.
        /// </summary>
        private List<KeyValue> _companyLicenceAssigment = new List<KeyValue>();

        private XmlSerializer companyLicencesSerializer = new XmlSerializer(typeof(List<KeyValue>));

        public LicenseManagerV1() : base()
        {
        }
        public override int GetManagerID()
        {
            return 1;
        }

        XmlSerializer licenceSerializer = new XmlSerializer(typeof(LicenceFile));
        XmlSerializer assignedLicencesSErializer = new XmlSerializer(typeof(LicenceCache));

        /// <summary>
        /// LicenceCacheFolderPath is opened as a single file here, not a directory. Seat validation
        /// and the UsedLicences rebuild both look up modules in _loadedLicences, so licences must
        /// be loaded before this runs. A cache that assigns more seats than a module allows throws
        /// and aborts the load. The company section runs whether or not a cache file exists.
        /// </summary>
        public override void LoadLicenceServerData()
        {
            if (File.Exists(LicenceCacheFolderPath))
            {
                try
                {
                    log.Info("Loading License cache...");
                    using (var sr = File.OpenRead(LicenceCacheFolderPath))
                    {
                        _licCache = assignedLicencesSErializer.Deserialize(sr) as LicenceCache;
                    }
                }
                catch
                {
                    // The current format failed to parse, so the file is read again in the older
                    // layout, converted, and written back in the current format. The older layout
                    // stores one installation number per licence and a module list per user. For
                    // example, a user with modules A and B under installation 7 becomes two
                    // UserLicence entries, A/7 and B/7.
                    _licCache = LicenceCache.CreateInstance();
                    try
                    {
                        using (var sr = File.OpenRead(LicenceCacheFolderPath))
                        {
                            var xmlSerializer = new XmlSerializer(typeof(DataStructures.XmlStructureV2.LicenseCacheXml));
                            var oldLic = xmlSerializer.Deserialize(sr) as DataStructures.XmlStructureV2.LicenseCacheXml;
                            foreach (var Licences in oldLic.Licences)
                            {
                                var licence = new DataStructures.XmlStructureV1.Licence();
                                licence.LicenceUid = Licences.LicenceUid;
                                licence.Users = new List<User>();
                                foreach (UserXml item in Licences.Users)
                                {
                                    User user = new User();
                                    user.UserName = item.UserName;
                                    user.UserLicences = new List<UserLicence>();
                                    foreach (var module in item.Modules)
                                    {
                                        user.UserLicences.Add(new UserLicence()
                                        {
                                            InstallationNumber = Licences.InstallationNo,
                                            ModuleType = module
                                        });
                                    }
                                    licence.Users.Add(user);
                                }
                                _licCache.Licences.Add(licence);
                            }
                        }
                        using (var sw = File.Create(LicenceCacheFolderPath))
                        {
                            assignedLicencesSErializer.Serialize(sw, _licCache);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If both formats fail, the cache starts empty and the file on disk is
                        // left unchanged until the next assignment overwrites it.
                        _licCache = LicenceCache.CreateInstance();
                    }
                }
                // Cached licences whose uid is not loaded are collected here and removed after the
                // loop, because removing items from a List during foreach throws
                // InvalidOperationException.
                List<Licence> toRemove = new List<Licence>();
                foreach (var l in _licCache.Licences)
                {
                    if (_loadedLicences.ContainsKey(l.LicenceUid))
                    {
                        // Counts assigned seats per module type, starting at zero for each module
                        // in the licence. For example, with Quantity 2 and three users holding
                        // that module, the count reaches 3, which is more than 2, so loading stops
                        // with an exception.
                        Dictionary<string, int> dt = new Dictionary<string, int>();
                        foreach (var mod in _loadedLicences[l.LicenceUid].Modules)
                        {
                            dt[mod.ModuleType] = 0;
                        }
                        foreach (var user in l.Users)
                        {
                            foreach (UserLicence uLic in user.UserLicences)
                            {
                                dt[uLic.ModuleType]++;
                            }
                        }
                        foreach (var itm in dt)
                        {
                            if (_loadedLicences[l.LicenceUid].Modules.First(mod => mod.ModuleType == itm.Key).Quantity < itm.Value)
                            {
                                throw new Exception("Not authorized licence assigment");
                            }
                        }
                    }
                    else
                    {
                        toRemove.Add(l);
                    }

                }
                toRemove.ForEach(item =>
                {
                    _licCache.Licences.Remove(item);
                });
                // Second pass: adds one to UsedLicences for each cached assignment, so in-memory
                // seat counts match the cache.
                foreach (var l in _licCache.Licences)
                {
                    if (_loadedLicences.ContainsKey(l.LicenceUid))
                    {
                        foreach (var spl in l.Users)
                        {
                            foreach (UserLicence uLic in spl.UserLicences)
                            {
                                _loadedLicences[l.LicenceUid].Modules.First(mod => mod.ModuleType == uLic.ModuleType).UsedLicences++;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no cache file, the cache starts empty and no seats are counted as used.
                _licCache = LicenceCache.CreateInstance();
            }
            if (File.Exists(CompanyLicencesFile))
            {
                try
                {
                    log.Info("Loading company licenses...");
                    using (var rs = File.OpenRead(CompanyLicencesFile))
                    {
                        _companyLicenceAssigment = companyLicencesSerializer.Deserialize(rs) as List<KeyValue>;
                    }
                }
                catch (Exception ex)
                {
                    // Same fallback as the cache: older company entries are read as
                    // CompanyName/LicenceUid pairs and rewritten in the KeyValue format.
                    _companyLicenceAssigment = new List<KeyValue>();
                    try
                    {
                        using (var rs = File.OpenRead(CompanyLicencesFile))
                        {
                            var xmlSerializer2 = new XmlSerializer(typeof(List<CompanyLicensesXmlV2>));
                            var oldData = xmlSerializer2.Deserialize(rs) as List<CompanyLicensesXmlV2>;
                            foreach (var cl in oldData)
                            {
                                _companyLicenceAssigment.Add(new KeyValue()
                                {
                                    Key = cl.CompanyName,
                                    Value = cl.LicenceUid
                                });
                            }
                        }
                        using (var rs = File.Create(CompanyLicencesFile))
                        {
                            companyLicencesSerializer.Serialize(rs, _companyLicenceAssigment);
                        }
                    }
                    catch (Exception ex2)
                    {
                        _companyLicenceAssigment = new List<KeyValue>();
                    }
                }
                // Drops company assignments that point at licences not currently loaded. This
                // changes memory only; the file keeps them until the next AssignCompanyLicence
                // saves.
                _companyLicenceAssigment.RemoveAll(kvp => !_loadedLicences.Keys.Contains(kvp.Value));
            }
        }

        /// <summary>
        /// Returns "OK" or a message key string instead of throwing on validation failure.
        /// Malformed XML that passes the signature check still makes XmlSerializer.Deserialize
        /// throw. The manager match is checked with an empty second argument.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent))
                return "CT_PF_InvelidLicenceSignature";


            LicenceFile licenceFile = null;
            using (var sr = new StringReader(licFileContent))
            {
                licenceFile = licenceSerializer.Deserialize(sr) as LicenceFile;
            }

            if (!LicenseValidator.LicenceMatchLicenceManager(licenceFile, ""))
            {
                return "CT_PF_ProcessForceLicenceNotMatchSapVersion";
            }

            // Delete previous license
            if (licenceFile != null)
            {
                // A licence is "from the same system" when HardwareKey, InstallationNumber and
                // Product all match. Only the first such licence is removed before the new one is
                // stored.
                var oldLicenceFromSameSystem = _loadedLicences.Values.Where(l => l.HardwareKey == licenceFile.HardwareKey && l.InstallationNumber == licenceFile.InstallationNumber && l.Product == licenceFile.Product).FirstOrDefault();
                string oldLicGuid = "";
                if (oldLicenceFromSameSystem != null )
                {
                    oldLicGuid = oldLicenceFromSameSystem.Uid;
                    _loadedLicences.Remove(oldLicenceFromSameSystem.Uid);
                }

                // The indexer adds the licence, or overwrites an entry that has the same uid.
                _loadedLicences[licenceFile.Uid] = licenceFile;
                // ReplaceLicenceGuid is called with the new uid first and the old uid second, and
                // only when a licence was actually replaced.
                if (!string.IsNullOrEmpty(oldLicGuid))
                {
                    ReplaceLicenceGuid(licenceFile.Uid, oldLicGuid);
                }
            }

            return "OK";

        }

        /// <summary>
        /// Differs from the single-argument overload only in its checks: the product code and
        /// hardware key are validated instead of the manager match. Replacement and return codes
        /// are the same.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode)
        {
            if (!LicenseValidator.ValidateLicenceSignature(licFileContent))
                return "CT_PF_InvelidLicenceSignature";


            LicenceFile licenceFile = null;
            using (var sr = new StringReader(licFileContent))
            {
                licenceFile = licenceSerializer.Deserialize(sr) as LicenceFile;
            }

            if (!LicenseValidator.CheckLicenseProductType(productCode, licenceFile.Product))
            {
                return "CT_PF_ProcessForceLicenceInvalidProductKey";
            }
            if (!LicenseValidator.CheckLicenseHardwareKey(licenceFile))
            {
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            }

            // Delete previous license
            if (licenceFile != null)
            {
                var oldLicenceFromSameSystem = _loadedLicences.Values.Where(l => l.HardwareKey == licenceFile.HardwareKey && l.InstallationNumber == licenceFile.InstallationNumber && l.Product == licenceFile.Product).FirstOrDefault();
                string oldLicGuid = "";
                if (oldLicenceFromSameSystem != null)
                {
                    oldLicGuid = oldLicenceFromSameSystem.Uid;
                    _loadedLicences.Remove(oldLicenceFromSameSystem.Uid);
                }

                _loadedLicences[licenceFile.Uid] = licenceFile;

                if (!string.IsNullOrEmpty(oldLicGuid))
                {
                    ReplaceLicenceGuid(licenceFile.Uid, oldLicGuid);
                }
            }

            return "OK";

        }


        /// <summary>
        /// companyLocalizationCode and sapVersion are ignored; only content and product code reach
        /// validation.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion)
        {
            return LoadLicenceFile(licFileContent, productCode);
        }

        /// <summary>
        /// installNo is dropped, and the chain ends at the two-argument overload.
        /// </summary>
        public override string LoadLicenceFile(string licFileContent, string productCode, string companyLocalizationCode, string sapVersion, string installNo)
        {
            return LoadLicenceFile(licFileContent, productCode, companyLocalizationCode, sapVersion);
        }

        /// <summary>
        /// Reads the new licence from disk, then deletes every other file in LicenceFilesFolderPath
        /// that has the same hardware key, installation number and product. Returns the new uid, or
        /// "" if the file does not deserialize to a LicenceFile. Each file in the folder must parse
        /// as a licence, because deserialization errors are not caught.
        /// </summary>
        public override string RemoveOldLicenceFile(string newfileName)
        {

            LicenceFile newLic = null;
            using (var sr = new StreamReader(newfileName))
                newLic = licenceSerializer.Deserialize(sr) as LicenceFile;

            if (newLic != null)
            {
                List<string> FileToDelete = new List<string>();
                string[] files = Directory.GetFiles(LicenceFilesFolderPath);
                foreach (string lfile in files)
                {
                    // The new file is skipped only if newfileName is spelled the way
                    // Directory.GetFiles reports it (folder path plus name, case ignored).
                    // Otherwise the new file matches its own keys and is deleted too.
                    if (lfile.Equals(newfileName, StringComparison.InvariantCultureIgnoreCase))
                        continue;
                    using (var sr = new StreamReader(lfile))
                    {
                        LicenceFile lFileToTest =
                            licenceSerializer.Deserialize(sr) as LicenceFile;
                        if (newLic.HardwareKey == lFileToTest.HardwareKey && newLic.InstallationNumber == lFileToTest.InstallationNumber && newLic.Product == lFileToTest.Product)
                        {
                            FileToDelete.Add(lfile);
                        }
                    }
                }

                // Deletion waits until the scan ends, so no file is deleted while the loop is
                // still reading the folder.
                foreach (string f in FileToDelete)
                {
                    File.Delete(f);
                }
                return newLic.Uid;
            }
            return "";
        }

        public override void CheckForOverloadedUsers()
        {
        }

        /// <summary>
        /// Updates the company's entry if it exists, otherwise adds one, then rewrites the whole
        /// company file. Any failure, including an I/O error, becomes
        /// AssignCompanyLicenceErrorException, and the original exception is not kept.
        /// </summary>
        public override string AssignCompanyLicence(string companyName, string licenceUid)
        {
            try
            {
                if (_companyLicenceAssigment.Count(kvp => kvp.Key == companyName) > 0)
                {
                    _companyLicenceAssigment.First(kvp => kvp.Key == companyName).Value = licenceUid;
                }
                else
                {
                    _companyLicenceAssigment.Add(new KeyValue() { Key = companyName, Value = licenceUid });
                }

                using (var sr = File.Create(CompanyLicencesFile))
                {
                    companyLicencesSerializer.Serialize(sr, _companyLicenceAssigment);
                }

                return "OK";
            }
            catch (Exception ex)
            {
                throw new AssignCompanyLicenceErrorException();
            }
        }


        [Obsolete]
        public override string AssignCompanyLicence(string companyName, string licenceUid, string dbAddress)
        {
            // dbAddress is ignored.
            return AssignCompanyLicence(companyName, licenceUid);
        }


        /// <summary>
        /// There are three cases: an existing user on an existing cached licence, a new user on a
        /// cached licence, or a licence not yet cached. In each case ReserveSeat runs before the
        /// entry is added to the cache, so if no seat is free the exception leaves the cache
        /// unchanged. If the user already holds the same module on the same installation, no seat
        /// is taken, but the file is still rewritten. Nothing happens when _licCache is null.
        /// </summary>
        public override void AssignLicence(string userId, string InstallationId, string licenceGuid, string licType)
        {
            licenceGuid = TrimLicenceUid(licenceGuid);
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    if (_licCache.Licences.Exists(lc => lc.LicenceUid == licenceGuid))
                    {
                        var licence = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);
                        if (licence.Users.Exists(usr => usr.UserName == userId))
                        {
                            var use = licence.Users.First(usr => usr.UserName == userId);
                            if (use.UserLicences.Count(lc => lc.InstallationNumber == InstallationId && lc.ModuleType == licType) == 0)
                            {
                                ReserveSeat(licenceGuid, licType);
                                use.UserLicences.Add(new UserLicence() { ModuleType = licType, InstallationNumber = InstallationId });
                            }
                        }
                        else
                        {
                            User tomerge = new User() { UserName = userId, UserLicences = new List<UserLicence>() };
                            tomerge.UserLicences.Add(new UserLicence() { InstallationNumber = InstallationId, ModuleType = licType });
                            ReserveSeat(licenceGuid, licType);
                            licence.Users.Add(tomerge);
                        }
                    }
                    else
                    {
                        Licence l = new Licence() { LicenceUid = licenceGuid, Users = new List<User>() };
                        User tomerge = new User() { UserName = userId, UserLicences = new List<UserLicence>() };
                        tomerge.UserLicences.Add(new UserLicence() { InstallationNumber = InstallationId, ModuleType = licType });
                        l.Users.Add(tomerge);
                        ReserveSeat(licenceGuid, licType);
                        _licCache.Licences.Add(l);
                    }
                    using (var sw = File.Create(LicenceCacheFolderPath))
                    {
                        assignedLicencesSErializer.Serialize(sw, _licCache);
                    }
                }
            }
        }

        /// <summary>
        /// Requires licenceGuid in _loadedLicences and licType among its modules; otherwise the
        /// dictionary indexer or First throws. For example, with Quantity 5, UsedLicences 4 becomes
        /// 5; a further call throws.
        /// </summary>
        private void ReserveSeat(string licenceGuid, string licType)
        {
            Module m = _loadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType);
            if (m.UsedLicences >= m.Quantity)
            {
                throw new Exception("Not authorized licence assigment");
            }
            m.UsedLicences++;
        }

        /// <summary>
        /// Acts only if this user holds licType on installationId under the licence. It removes
        /// every matching entry, decrements UsedLicences once, and saves the cache. Calls that
        /// match nothing change nothing and write nothing.
        /// </summary>
        public override void RemoveLicence(string userId, string installationId, string licenceGuid, string licType)
        {
            licenceGuid = TrimLicenceUid(licenceGuid);
            lock (_syncLock)
            {
                if (_licCache != null)
                {
                    if (_licCache.Licences.Exists(lc => lc.LicenceUid == licenceGuid))
                    {
                        var licence = _licCache.Licences.First(lc => lc.LicenceUid == licenceGuid);
                        if (licence.Users.Exists(usr => usr.UserName == userId && usr.UserLicences.Exists(ul => ul.ModuleType == licType && ul.InstallationNumber == installationId)))
                        {
                            licence.Users.First(usr => usr.UserName == userId).UserLicences.RemoveAll(lc => lc.InstallationNumber == installationId && lc.ModuleType == licType);
                            _loadedLicences[licenceGuid].Modules.First(mod => mod.ModuleType == licType).UsedLicences--;
                            using (var sw = File.Create(LicenceCacheFolderPath))
                            {
                                assignedLicencesSErializer.Serialize(sw, _licCache);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Surrounding double quotes are stripped, so "\"ABC\"" and "ABC" select the same licences.
        /// Product matching ignores case.
        /// </summary>
        public override LicenseInfo[] GetLicences(string productId)
        {
            productId = productId.Trim('\"');
            List<LicenseInfo> lics = new List<LicenseInfo>();
            var linfs = _loadedLicences.Values.Where(lc => lc.Product.Equals(productId, StringComparison.InvariantCultureIgnoreCase));
            foreach (var linf in linfs)
            {
                var li = new LicenseInfo();
                li.LicenseUid = linf.Uid;
                li.LocalizationCode = linf.Localization;
                li.LocalizationDesc = ConvertLocalizationCodeToDescription(linf.Localization);
                li.InstallationNumber = linf.InstallationNumber;
                lics.Add(li);
            }
            LicenseInfo[] res = lics.ToArray();

            return res;
        }

        /// <summary>
        /// Returns the stored licence uid as saved, or "" when the company has no assignment.
        /// </summary>
        public override string GetCompanyLicenceName(string companyName)
        {
            if (_companyLicenceAssigment.Count(kvp => kvp.Key == companyName) > 0)
            {
                return _companyLicenceAssigment.First(kvp => kvp.Key == companyName).Value;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns null when the company has no assignment. The stored value goes through
        /// TrimLicenceUid before lookup. An assignment to a uid that is not loaded makes the
        /// indexer throw KeyNotFoundException.
        /// </summary>
        public override LicenseInfo GetCompanyLicenceInfo(string companyName)
        {
            LicenseInfo li = null;
            if (_companyLicenceAssigment.Count(kvp => kvp.Key == companyName) > 0)
            {
                li = new LicenseInfo();
                var LicUidWithType = _companyLicenceAssigment.First(kvp => kvp.Key == companyName).Value;
                LicUidWithType = TrimLicenceUid(LicUidWithType);
                li.InstallationNumber = _loadedLicences[LicUidWithType].InstallationNumber;
                li.LicenseUid = _loadedLicences[LicUidWithType].Uid;
                li.LocalizationCode = _loadedLicences[LicUidWithType].Localization;
                li.LocalizationDesc = ConvertLocalizationCodeToDescription(_loadedLicences[LicUidWithType].Localization);
            }
            return li;
        }

        /// <summary>
        /// The uid goes through TrimLicenceUid, and an unknown uid throws KeyNotFoundException.
        /// </summary>
        public override Module[] GetAvailableModuleFromLicence(string licUid)
        {
            licUid = TrimLicenceUid(licUid);
            return _loadedLicences[licUid].Modules;
        }

        /// <summary>
        /// Flattens licence to user to entry and returns one module type per entry. A module held
        /// on two installations therefore appears twice, for example ["A","A"]. The uid is compared
        /// exactly, without TrimLicenceUid.
        /// </summary>
        public override List<string> GetUserAssignedLicences(string userName, string licenceUid)
        {

            if (_licCache != null)
                return (from usr in _licCache.Licences.SelectMany(lpls => lpls.Users, (lpls, usr) => new { lpls, usr }).SelectMany(a => a.usr.UserLicences, (a, lc) => new { a, lc })
                        where usr.a.lpls.LicenceUid == licenceUid && usr.a.usr.UserName == userName
                        select usr.lc.ModuleType).ToList();
            return new List<string>();
        }

        /// <summary>
        /// Free seats are Quantity minus UsedLicences; for example, 10 - 3 = 7. An unknown module
        /// type makes First throw.
        /// </summary>
        public override int GetAvailableLicenceCount(string licFileUid, string modLicenceUid)
        {
            licFileUid = TrimLicenceUid(licFileUid);
            Module m = _loadedLicences[licFileUid].Modules.First(mod => mod.ModuleType == modLicenceUid);
            return m.Quantity - m.UsedLicences;
        }

        /// <summary>
        /// Returns two strings: the localization description and the SAP version of the licence.
        /// </summary>
        public override string[] GetLicenceInfo(string licGuid)
        {
            licGuid = TrimLicenceUid(licGuid);
            return new string[] { ConvertLocalizationCodeToDescription(_loadedLicences[licGuid].Localization),
                   _loadedLicences[licGuid].SapVersion };
        }

        /// <summary>
        /// Returns total seats, free seats, and the validity start and end as local-time yyyyMMdd
        /// strings. For example, Quantity 10 with 4 used gives "10" and "6".
        /// </summary>
        public override string[] GetModuleLicenceInfo(string licGuid, string moduleLicenceuid)
        {
            licGuid = TrimLicenceUid(licGuid);
            string[] ret = new string[4];
            var mlic = _loadedLicences[licGuid].Modules.First(m => m.ModuleType == moduleLicenceuid);
            ret[0] = mlic.Quantity.ToString();
            ret[1] = (mlic.Quantity - mlic.UsedLicences).ToString();
            ret[2] = mlic.ValidFrom.ToLocalTime().ToString("yyyyMMdd");
            ret[3] = mlic.ValidTo.ToLocalTime().ToString("yyyyMMdd");
            return ret;
        }
    }
}
