/*
 * Wraps a licence service client and the SAP Business One licence checks behind one static facade.
 * InitializeLicenseManager must run first, because it creates the shared _client that almost every
 * other method forwards to. User assignments and free seat counts are staged in static caches.
 * CacheUserLicenceAssigment and UpdateAvailableLicenceCount write to them, GetUserLicences and
 * GetAvailableLicenceCount read them, SaveLicenceAssigment sends them in one batch, and ClearCache
 * drops them. UserHasSapLicence asks the SLD HTTP endpoint, then a DI API config file address,
 * then the DI company service, and caches only positive answers. The company-assigned licence uid
 * is shared state read by the count, info, validation and trial calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;
using CylaLia.License.Client;
using CylaLia.License.Client.Exceptions;
using CylaLia.License.Client.Models;
using SAPbobsCOM;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using PostSharp.Patterns.Diagnostics;
using Module = CylaLia.License.Client.Models.Module;

namespace CylaLia.Core.Licencing
{
    /// <summary>
    /// Licence Manager
    /// </summary>
    [Log("extreeme")]
    public sealed class LicenceManager
    {
        /// <summary>
        /// IsSupportUser matches these names case-insensitively. In UserHasSapLicence such a user
        /// counts as licensed before any SLD or company service query is made.
        /// </summary>
        private static readonly string[] _userNameSupport = new[] {"Support", "_PSU_1", "_PSU_2"};
        /// <summary>
        /// Staged assignments keyed by user name. It stays null until CacheUserLicenceAssigment
        /// first runs, and ClearCache sets it back to null. While an entry exists, GetUserLicences
        /// returns that list instead of asking the server.
        /// </summary>
        private static Dictionary<string, List<UserLicenseAssignment>> _userLicencesCache = null;
        /// <summary>
        /// Free seat counts keyed by licence uid. The first GetUserLicences call after a clear
        /// seeds it from the items' Available values. Later calls overwrite Available from here, so
        /// adjustments made through UpdateAvailableLicenceCount show in every user's list.
        /// </summary>
        private static Dictionary<string, int> _licenceCountCache = null;
        /// <summary>
        /// Maps "user:module" keys to results. Only true results are stored, so a negative answer
        /// is queried again on every call. ClearCache empties it but keeps the instance.
        /// </summary>
        private static ConcurrentDictionary<string, bool> _userHasSapLicence = null;

        /// <summary>
        /// Holds the last company licence fetched by GetCompanyLicenceInfo. CompanyLicenceInfo
        /// refreshes it on every read.
        /// </summary>
        private static LicenseInfo _licInfo = null;
        /// <summary>
        /// Null until InitializeLicenseManager runs, and replaced on each later initialization.
        /// IsInitialized reports whether it is set.
        /// </summary>
        private static LicenseServiceClient _client = null;
        /// <summary>
        /// ResetLicenceInfo sets this to an empty string. While it is null or empty, IsTrialValid
        /// queries the trial and ValidateAssignedLicenceConsistency throws.
        /// </summary>
        private static string _companyAssignedLicenceuid;
        /// <summary>
        /// Used both to name each import directory and as the search pattern when cleaning up, so
        /// the two must stay identical.
        /// </summary>
        const string TempImportDirPrefix = "CT_PF_LicenceImport_";

        /// <summary>
        /// Compatibile licences
        /// </summary>
        private static readonly Dictionary<string, List<string>> _alternateLics = new Dictionary<string, List<string>>()
        {
            {"CT_Professional",  new List<string>(new []{"CT_LimitedLogistics","CT_LimitedFinancial","CT_LimitedCrm",
                "CT_IndirectAccess"})},
            {"CT_LimitedLogistics",  new List<string>(new []{"CT_IndirectAccess"})},
            {"CT_LimitedFinancial",  new List<string>(new []{"CT_IndirectAccess"})},
            {"CT_LimitedCrm",  new List<string>(new []{"CT_IndirectAccess"})},
            {"CT_IndirectAccess",  new List<string>(new []{"CT_Professional","CT_LimitedLogistics","CT_LimitedFinancial","CT_LimitedCrm"})}
        };
        
        public static string CompanyAssignedLicenceUid
        {
            get { return _companyAssignedLicenceuid; }
            // The internal setter changes the shared uid without contacting the server.
            // AssignCompanyLicence sets the same field only after the server replies OK.
            internal set { _companyAssignedLicenceuid = value; }
        }

        public static LicenseInfo CompanyLicenceInfo
        {
            get
            {
                // Each read makes a server round trip for the default company (empty token).
                // Because GetCompanyLicenceInfo throws when no licence is assigned, this getter
                // does not hand back a null value.
                GetCompanyLicenceInfo(ConnectionHolder.GetCompany("").CompanyDB);
                return _licInfo;
            }
        }

        /// <summary>
        ///GetServerVersion
        /// </summary>
        public static string GetServerVersion()
        {
            try
            {
                var result = string.Empty;
                try
                {
                    // If the version call throws, the connection test decides the result. Only the
                    // cannot-connect key is returned as text; any other test reply leaves the
                    // empty string.
                    result = _client.GetServerVersion();
                }
                catch (Exception ex)
                {
                    // This second call is not guarded, so a failure here propagates to the caller.
                    var excMsg = _client.TestConnection();
                    if (excMsg.Equals("CT_PF_CannotConnectLicenceService"))
                    {
                        result = excMsg;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funcja sprawdza połączenie z serwisem licencji
        /// </summary>
        /// <param name="host">Adres IP serwera</param>
        /// <param name="port">Port serwisu</param>
        public static bool TestConnection(string host, string port)
        {
            try
            {
                // Builds a plain http address. Unlike InitializeLicenseManager there is no default
                // here: a non-numeric port makes Convert.ToInt32 throw.
                var baseUri = new UriBuilder();
                baseUri.Scheme = "http";
                baseUri.Host = host;
                baseUri.Port = Convert.ToInt32(port);

                var adres = baseUri.Uri.ToString().Trim('/');
                var client = new LicenseServiceClient(adres);
                bool status;
                try
                {
                    var excMsg = client.TestConnection();
                    // Any reply other than "OK" is treated as a message key and thrown as a
                    // translated LicenceServiceConnectionError. This method therefore returns true
                    // or throws.
                    if (excMsg == "OK")
                    {
                        status = true;
                    }
                    else
                    {
                        throw new LicenceServiceConnectionError(Translation.GetTranslatedMessage(excMsg));
                    }
                }
                catch (System.ServiceModel.EndpointNotFoundException ex)
                {
                    // Only EndpointNotFoundException is mapped to the cannot-connect message;
                    // other exceptions propagate unchanged.
                    throw new LicenceServiceConnectionError(
                        Translation.GetTranslatedMessage("CT_PF_CannotConnectLicenceService"), ex);
                }

                return status;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funcja sprawdza połączenie z serwisem licencji
        /// </summary>
        public static bool TestConnection()
        {
            try
            {
                var excMsg = string.Empty;
                excMsg = _client.TestConnection();

                // Unlike the host/port overload, this one uses the shared client and returns false
                // for a non-OK reply instead of throwing.
                var status = excMsg.Equals("OK") ? true : false;
                return status;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funkcja testowa
        /// </summary>
        public static string Test()
        {
            try
            {
                // Returns the raw reply text, either "OK" or a message key, without translating
                // it.
                var extMsg = _client.TestConnection();

                return extMsg;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funcja do walidowania czy klient to "Professional" manager firmy restartować oraz genrowanie
        /// klucza sprzętowego.
        /// </summary>
        public static string ValidateManager()
        {
            try
            {
                // Passes the server's reply text straight through without interpreting it.
                var returnValue = _client.ValidateManager();
                return returnValue;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Inicjalizuje serwis licencji.
        /// </summary>
        /// <param name="host">Adres IP Serwera</param>
        /// <param name="port">Port serwisu</param>
        /// <param name="token">Token połaczenia</param>
        public static void InitializeLicenseManager(string host, string port, string token)
        {
            try
            {
                var baseUri = new UriBuilder();
                baseUri.Scheme = "http";
                // An empty host falls back to localhost.
                if (string.IsNullOrEmpty(host))
                {
                    host = "localhost";
                }

                baseUri.Host = host;

                if (string.IsNullOrEmpty(port) ||
                    !System.Text.RegularExpressions.Regex.IsMatch(port, "^[0-9]+$")) port = "30002";
                baseUri.Port = Convert.ToInt32(port);

                var adres = baseUri.Uri.ToString().Trim('/');
                // Replacing the client invalidates everything learned from the previous server.
                // The reload flag and ResetLicenceInfo clear the assigned uid and all caches.
                _client = new LicenseServiceClient(adres);
                PermissionsManager.ReloadPermissions = true;
                ResetLicenceInfo();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Pobiera dostępne licencje z serwisu
        /// </summary>
        /// <returns>Lista dostępnych licencji</returns>
        [Log("Warning")]
        public static List<LicenseInfo> GetAvailableLicences()
        {
            try
            {
                var list = new List<LicenseInfo>();
                // Asks only for licences of ProductType. A null reply turns into an empty list.
                var licences = _client.GetAvailableLicences(ProductType);
                if (licences != null)
                {
                    list.AddRange(licences);
                }

                return list;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Product type for PF licenses
        /// </summary>
        public static string ProductType { get { return "FDE1018B-2AD7-477C-ADC0-2B83B240B25E"; } }

        /// <summary>
        /// Wybiera odpowiednią licencję z przekazanej listy - w oparciu o numer instalacji
        /// oraz oznaczenie wersji systemu SAP.
        /// W przypadku wielu licencji dla tego samego numeru instalacji, wybierana jest licencja o localizationCode pasującym do
        /// przekazanego parametru.
        /// </summary>
        /// <param name="licences">Lista licencji</param>
        /// <param name="installationNumber">Numer instalacji biezącej firmy</param>
        /// <param name="sapMajorVersion">Połaczenie/Major SAP firmy</param>
        /// <param name="localizationCode">Kod lokalizacji np: Po,En,Cz</param>
        /// <returns>Obiekt licencji</returns>
        [Log("Warning")]
        public static LicenseInfo SelectLicenceForCompany(List<LicenseInfo> licences, string installationNumber, string sapMajorVersion, string localizationCode)
        {
            try
            {
                // Keeps non-null licences whose installation number and SAP version both match,
                // ignoring case. A null input list yields a null result.
                var licence = licences?.Where(l => l != null && string.Equals(l.InstallationNumber, installationNumber, StringComparison.InvariantCultureIgnoreCase) &&
                                                   string.Equals(l.SAPVersion, sapMajorVersion, StringComparison.InvariantCultureIgnoreCase)).ToList();
                // With several matches, the localization code breaks the tie, and the first match
                // is used when none fits. For example, matches "Po" and "En" with "en" pick "En",
                // while "Cz" picks "Po". A single match is returned as is, and no match gives
                // null.
                var result = (licence?.Count > 1
                        ? licence.FirstOrDefault(l => string.Equals(l.LocalizationCode, localizationCode, StringComparison.InvariantCultureIgnoreCase))
                          ?? licence[0]
                        : licence?.FirstOrDefault()) ?? null;
                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Pobranie licencji dla konkretnej numeracji instalacji
        /// </summary>
        /// <param name="installationNumber">Numeracja instalacji</param>
        [Log("Warning")]
        public static LicenseInfo GetLicenseInfoByInstallationNumber(string installationNumber)
        {
            try
            {
                var installPaymentNumber = installationNumber;
                var list = new List<LicenseInfo>();
                // Fetches the full product licence list on every call; nothing is cached here.
                var licences = _client.GetAvailableLicences(ProductType);
                if (licences != null)
                {
                    list.AddRange(licences);
                }

                //when is IF access user can't finding install no (checking uidi installnumber)
                if (list.Count == 0)
                {
                    // An empty list yields a placeholder with an empty installation number instead
                    // of null. ValidateAssignedLicenceConsistency only rejects null, so this case
                    // passes that check.
                    return new LicenseInfo()
                    {
                        InstallationNumber = ""
                    };
                }

                // This comparison is exact and case-sensitive, unlike SelectLicenceForCompany.
                // With no match the method returns null.
                var licInfo = list.Where(c => c.InstallationNumber == installPaymentNumber).FirstOrDefault();
                if (licInfo != null)
                {
                    return licInfo;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Czy pomyślnie podłączono serwis licencji
        /// </summary>
        public static bool IsInitialized => _client != null;

        /// <summary>
        /// Pobiera modułu licencji z podanej licencji
        /// </summary>
        /// <param name="licenceUid">Uid licencji</param>
        /// <returns>Lista modułów</returns>
        [Log("Warning")]
        public static List<string> GetAvailableModulesFromLicence(string licenceUid)
        {
            try
            {
                var list = new List<string>();
                // Only each module's ModuleType string is kept.
                var modules = _client.GetAvailableLicenceModules(licenceUid);
                list.AddRange(modules.Select(mod => mod.ModuleType));

                return list;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Pobiera licencje użytkownika dla podanej licencji
        /// </summary>
        /// <param name="UserId">Username</param>
        /// <param name="Licencuid">Uid licencji</param>
        /// <returns>Lista licencji użytkownika</returns>
        [Log("Warning")]
        public static List<UserLicenseAssignment> GetUserLicences(string UserId, string Licencuid)
        {
            try
            {
                List<UserLicenseAssignment> l;
                // The cache is keyed only by user, so on a hit Licencuid has no effect. The cached
                // list object itself is returned, so changes made to its items change the staged
                // data that SaveLicenceAssigment sends.
                if (_userLicencesCache != null && _userLicencesCache.ContainsKey(UserId))
                {
                    l = _userLicencesCache[UserId];
                }
                else
                {
                    l = new List<UserLicenseAssignment>();
                    var userLicences = _client.GetUserLicences(UserId, Licencuid);
                    if (userLicences != null) l.AddRange(userLicences);
                }

                //licence count
                if (_licenceCountCache == null)
                {
                    // The first call after a clear seeds the counts from this user's items.
                    // Example: the server reports 5 free seats on licence A, so A is cached as 5.
                    _licenceCountCache = new Dictionary<string, int>();
                    foreach (var itm in l)
                    {
                        _licenceCountCache[itm.LicenceUid] = itm.Available;
                    }
                }
                else
                {
                    // Cached counts win over the item's value. If A was cached as 5 and
                    // UpdateAvailableLicenceCount(A, -1) ran, the next user's item for A shows 4
                    // even when the server still reports 5. Unknown uids are added from the item.
                    foreach (var itm in l)
                    {
                        if (_licenceCountCache.ContainsKey(itm.LicenceUid))
                        {
                            itm.Available = _licenceCountCache[itm.LicenceUid];
                        }
                        else _licenceCountCache[itm.LicenceUid] = itm.Available;
                    }
                }


                return l;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Ładuje licencję z pliku
        /// </summary>
        /// <param name="filePath">Ścieżka do pliku</param>
        /// <param name="token">Token połączenia CylaLia.Core LIcencing.ConnectionHolder</param>
        /// <returns>Kod błędu,jeżeli "OK" to bez błędu</returns>
        [Log("Warning")]
        public static string LoadLicenceFile(string filePath, string token)
        {
            try
            {
                // The installation id and localization come from the UI application's company. The
                // version comes from the DI company resolved by the token.
                var comp = ConnectionHolder.GetCompany(token);
                var instNo = ConnectionHolder.Application.Company.InstallationId;
                var loc = ConnectionHolder.Application.Company.Localization;
                var major = comp.Version;

                // Cleanup stale import dirs left by prior imports.
                // Only dirs older than 5 min are removed,
                // to avoid deleting a concurrent import in progress.
                TryDeleteTempImportDirectories();

                // Unique dir per call so overlapping imports on the same process
                // cannot delete each other's directory (Guid.NewGuid for safe cross-thread uniqueness).
                var tempDir = Path.Combine(Path.GetTempPath(), TempImportDirPrefix + Guid.NewGuid().ToString("N"));
                // A new GUID-named directory per call holds a copy of the file under its original
                // name, and the service receives the copy's path. File.Copy throws if the source
                // is missing. The directory is not removed here; a later import removes it once it
                // is old enough.
                Directory.CreateDirectory(tempDir);
                var fname = Path.Combine(tempDir, Path.GetFileName(filePath));
                File.Copy(filePath, fname);

                // The full company version number is passed as the major version string.
                var returnValue = _client.LoadLicenceFile(fname, ProductType, loc, major.ToString(), instNo);

                return returnValue;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private static void TryDeleteTempImportDirectories()
        {
            // Wrapped as a whole: directory enumeration can throw (environment without temp dir,
            // antivirus access denied) and we must not break the current import flow.
            try
            {
                var tempRoot = Path.GetTempPath();
                foreach (var dir in Directory.GetDirectories(tempRoot, TempImportDirPrefix + "*"))
                {
                    // Age is measured from creation time in UTC. A directory created 3 minutes ago
                    // is skipped, and one created 6 minutes ago is deleted recursively.
                    if (DateTime.UtcNow - Directory.GetCreationTimeUtc(dir) < TimeSpan.FromMinutes(5))
                    {
                        continue;
                    }
                    try
                    {
                        // Locked or access-denied directories are skipped one by one, so a single
                        // failure does not stop the others from being removed.
                        Directory.Delete(dir, true);
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Przypisuje Licencję pakietową do firmy
        /// </summary>
        /// <param name="companyName">Nazwa Firmy - CompanyDB </param>
        /// <param name="licenceuid">Uid Licencji</param>
        /// <param name="token">Token połaczenia CylaLia.Core LIcencing.ConnectionHolder</param>
        [Log("Error")]
        public static void AssignCompanyLicence(string companyName, string licenceuid, string token)
        {
            try
            {
                // The server identifies the company by the CompanyDB and Server of the company
                // resolved from the token. A non-OK reply is a message key, translated into
                // AssignCompanyLicenceException before any local state changes.
                var returnValue = _client.AssignCompanyLicence(ConnectionHolder.GetCompany(token).CompanyDB, licenceuid, ConnectionHolder.GetCompany(token).Server);
                if (returnValue != "OK")
                    throw new AssignCompanyLicenceException(Translation.GetTranslatedMessage(returnValue));
                // Only after OK does the shared uid change. Permissions are then flagged for
                // reload and trial information is cleared, so trial state does not linger
                // alongside a real licence.
                _companyAssignedLicenceuid = licenceuid;
                PermissionsManager.ReloadPermissions = true;
                PermissionsManager.ClearTrialInformation();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Pobiera Uid przypisanej licencji dla firmy
        /// </summary>
        /// <param name="companyKey">Nazwa Firmy CompanyDB</param>
        /// <param name="token">Token połaczenia CylaLia.Core LIcencing.ConnectionHolder</param>
        /// <returns>Uid Licencji</returns>
        [Log("Error")]
        public static string GetCompanyLicenceUid(string companyKey, string token)
        {
            try { 
                // Only reads the uid from the server; CompanyAssignedLicenceUid is not updated.
                var licUid = _client.GetCompanyLicence(companyKey, ConnectionHolder.GetCompany(token).Server);
                return licUid;
            }
            catch (Exception ex) { 
                throw;
            }
        }
        /// <summary>
        /// Funkcja do cache - wszystkie licencje użytkownika pobierane sa w jednym zapytaniu, następnie 
        /// GetUserLicences pobiera dane z cache. Po zapisaniu należy cache wyczyścić.
        /// </summary>
        [Log("Error")]
        public static void CacheUserLicenceAssigment(string userId, List<UserLicenseAssignment> userLicences)
        {
            try
            {
                // Replaces the user's whole staged list and stores the caller's list reference
                // rather than a copy.
                if (_userLicencesCache == null) _userLicencesCache = new Dictionary<string, List<UserLicenseAssignment>>();
                _userLicencesCache[userId] = userLicences;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funkcja do cache - po zapisaniu danych najlepiej wywolac 
        /// </summary>
        [Log("Error")]
        public static void UpdateAvailableLicenceCount(string licenceUid, int count) {
            try
            {
                // With no count cache yet, it is created and seeded for this uid from the server,
                // since GetAvailableLicenceCount finds no cached entry. Example: the server
                // reports 10 and count is -1, giving 9.
                if (_licenceCountCache == null)
                {
                    _licenceCountCache = new Dictionary<string, int>();
                    _licenceCountCache[licenceUid] = LicenceManager.GetAvailableLicenceCount(licenceUid);
                }

                // If the cache already exists but has no entry for this uid, nothing is recorded.
                // Adjustments only apply to counts that are already loaded.
                if (_licenceCountCache.ContainsKey(licenceUid))
                {
                    _licenceCountCache[licenceUid] += count;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Czyści cache dotyczące cache ( GetUserLicences, GetAvailableLicenceCount)
        /// </summary>
        [Log("Error")]
        public static void ClearCache()
        {
            try
            {
                // Setting the caches to null, not just emptying them, makes the next
                // GetUserLicences call reseed the counts from the server data.
                if (_licenceCountCache != null)
                {
                    _licenceCountCache.Clear();
                    _licenceCountCache = null;
                }

                if (_userLicencesCache != null)
                {
                    _userLicencesCache.Clear();
                    _userLicencesCache = null;
                }

                // The SAP licence results are dropped too, so checks after a save reflect the new
                // assignments.
                ClearCacheUserHasSapLicence();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Czyści cache dotyczące użycia licencji (UserHasSapLicence)
        /// </summary>
        [Log("Error")]
        public static void ClearCacheUserHasSapLicence()
        {
            try
            {
                if (_userHasSapLicence != null)
                {
                    _userHasSapLicence.Clear();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Funkcja do cache - zwraca liczbę dostępnych miejsc licencyjnych
        /// </summary>
        [Log("Error")]
        public static int GetAvailableLicenceCount(string licenceUid)
        {
            try
            {
                int count;
                // The server's answer is returned but not stored. Only GetUserLicences and
                // UpdateAvailableLicenceCount fill the count cache.
                if (_licenceCountCache != null && _licenceCountCache.ContainsKey(licenceUid))
                {
                    count = _licenceCountCache[licenceUid];
                }
                else
                {
                    // The server is asked in the context of the company-assigned licence uid.
                    var licCount = _client.GetAvailableLicenceCount(LicenceManager.CompanyAssignedLicenceUid, licenceUid);
                    count = licCount;
                }

                return count;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Zapisuje informacje o przypisaniach licencji z Cache <br/>
        /// po zapisaniu wywolywana metode ClearCache!
        /// </summary>
        [Log("Error")]
        public static void SaveLicenceAssigment()
        {
            try
            {
                // Nothing is sent when no assignments have been staged.
                if (_userLicencesCache != null)
                {
                    var list = new List<UserLicenseAssignment>();
                    foreach (var item in _userLicencesCache)
                    {
                        // The dictionary key overwrites each item's UserName, so the user the list
                        // was cached under is the one sent.
                        item.Value.ForEach((UserLicenseAssignment itm) => { itm.UserName = item.Key; });
                        list.AddRange(item.Value);
                    }

                    // All users' assignments go in a single batch under the assigned licence and
                    // the installation id of the UI application's company.
                    var returnValue = _client.AssignUserLicences(LicenceManager.CompanyAssignedLicenceUid,
                        ConnectionHolder.Application.Company.InstallationId,
                        list);

                    // On failure the caches are left intact, so the staged changes remain and the
                    // save can be retried. ClearCache runs only after OK.
                    if (returnValue != "OK")
                        throw new AssigningUserLicenceException(Translation.GetTranslatedMessage(returnValue));
                    ClearCache();

                    // Permissions reload after saving, because user licence changes can alter what
                    // users may do.
                    PermissionsManager.ReloadPermissions = true;
                    PermissionsManager.ClearTrialInformation();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Pobiera informacje o załadowanych licencjach w serwisie licencji:<br/>
        /// Nowa Licencja, Uid Licencji, Nazwa Licencji, Data Ważności Licencji, Ilość miejsc licencyjnych
        /// </summary>
        /// <returns>Tablica z danymi</returns>
        [Log("Error")]
        public static string[] GetLicenceFileInfo()
        {
            try
            {
                string[] licInfos;

                try
                {
                    // Reports on the licence currently assigned to the company; an empty uid is
                    // passed through as is.
                    licInfos = _client.GetLicenceFileInfo(LicenceManager.CompanyAssignedLicenceUid);
                }
                finally
                {
                }

                return licInfos;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        ///  <para>Pobiera informacje o modułach dla danego modułu (dotyczy kapsuł lub moduł)</para>
        ///  <para>Uid Licencji, Nazwa Licencji, Data Ważności Licencji, Ilość miejsc licencyjnych</para>
        /// </summary>
        /// <returns>Tablica z danymi</returns>
        [Log("Error")]
        public static string[] GetModuleLicenceUid(string moduleLicenceUid)
        {
            try
            {
                string[] modLicInfos;

                try
                {
                    // The module uid is looked up in the context of the company-assigned licence.
                    modLicInfos = _client.GetModuleLicenceInfo(LicenceManager.CompanyAssignedLicenceUid, moduleLicenceUid);
                }
                finally
                {
                }

                return modLicInfos;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Waliduje licencję :: sprawdza wszystkie podpisy
        /// </summary>
        /// <param name="licGuid">Uid Licencji</param>
        /// <param name="installNo">Numer instalacji</param>
        /// <param name="localization">Identyfikacja lokalizacji językowej</param>
        /// <param name="sapVersion">Identyfikacja bazy danych biezącej firmy</param>
        /// <returns>Kod błędu "OK" Poprawna licencja </returns>
        [Log("Error")]
        public static string ValidateLicence(string licGuid, string installNo, string localization, string sapVersion)
        {
            try
            {
                string validationResult;
                try
                {
                    // The result code is returned unchanged. Unlike
                    // ValidateAssignedLicenceConsistency, a non-OK code is not thrown here.
                    validationResult = _client.ValidateLicence(licGuid, installNo, localization, sapVersion);
                }
                finally
                {
                }

                return validationResult;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Zwraca listę licencji zgodnych z podaną (wraz z nią samą)
        /// </summary>
        /// <param name="modLicUid"></param>
        private static List<string> CompatibileLicenses(string modLicUid)
        {
            // The requested uid always comes first, followed by its entries from _alternateLics.
            // "CT_LimitedCrm" gives [CT_LimitedCrm, CT_IndirectAccess], and an unknown uid gives
            // just itself. The lookup uses the dictionary's default case-sensitive comparison.
            List<string> lics = null;

            _alternateLics.TryGetValue(modLicUid, out lics);

            var res = new List<string>();

            res.Add(modLicUid);

            if (lics != null)
            {
                res.AddRange(lics);
            }

            return res;
        }

        /// <summary>
        /// Zwraca czy użytkownik posiada pośrednią licencje SAP
        /// </summary>
        /// <param name="userName">UserName</param>
        /// <param name="modLicUid">Moduł licencyjny</param>
        /// <param name="token">Token firmy</param>
        /// <returns>true gdy ma</returns>
        public static bool UserHasSapLicenceIncludingIndirect(string userName, string modLicUid, string token)
        {
            try
            {
                // A miss on CT_IndirectAccess is retried as CT_Professional, which is cached under
                // its own key.
                var res = UserHasSapLicence(userName, modLicUid, token);

                if (!res && modLicUid.Equals("CT_IndirectAccess", StringComparison.InvariantCultureIgnoreCase))
                {
                    res = UserHasSapLicence(userName, "CT_Professional", token);
                }

                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Zwraca czy użytkownik posiada licencje SAP
        /// </summary>
        /// <param name="userName">UserName</param>
        /// <param name="modLicUid">Moduł licencyjny</param>
        /// <param name="token">Token firmy</param>
        /// <returns>true gdy ma</returns>
        public static bool UserHasSapLicence(string userName, string modLicUid, string token, bool withoutCompatibileLicenses = false)
        {
            try
            {
                // Results are cached per user and module pair. With withoutCompatibileLicenses
                // set, a different set of uids is checked, yet the same key is used.
                var key = $"{userName}:{modLicUid}";
                bool res = false;
                if (_userHasSapLicence != null && _userHasSapLicence.ContainsKey(key))
                {
                    res = _userHasSapLicence[key];
                }
                else
                {
                    // Any non-empty SLDLog setting turns on the diagnostic messages passed to
                    // ExceptionHandler below.
                    bool writeLog = false;
                    try
                    {
                        var logValue = ConfigurationManager.AppSettings["SLDLog"];
                        if (!string.IsNullOrEmpty(logValue))
                        {
                            writeLog = true;
                        }

                        Company comp = ConnectionHolder.GetCompany(token);

                        // The company service is taken before the checks and released in the
                        // finally block.
                        SAPbobsCOM.CompanyService comService = comp.GetCompanyService();

                        try
                        {
                            string serverFromCompanyObject = comp.SLDServer;
                            ExceptionHandler.RegisterMessage($"SAP cloud license server: {serverFromCompanyObject}", writeLog);

                            // An empty SLDServer on the company object falls back to the cached
                            // server value.
                            if (string.IsNullOrEmpty(serverFromCompanyObject)) serverFromCompanyObject = Constaints.CachedSLDServer;
                            //add https / http
                            if (ConnectionHolder.GetCompany(token).Version >= 1000210)
                            {
                                // Company versions at or above 1000210 get https; lower versions
                                // get http.
                                serverFromCompanyObject = $"https://{serverFromCompanyObject}";
                            }
                            else
                            {
                                serverFromCompanyObject = $"http://{serverFromCompanyObject}";
                            }

                            // The installation number is read from the CINF table's InstallNo
                            // column and sent with every SLD query.
                            var installID = DI.Database.QueryManager.ExecuteSimpleQuery<string>(token, "CINF", "InstallNo");

                            bool resFinal = false;

                            // Compatible licences are tried in CompatibileLicenses order unless
                            // only the exact module is wanted.
                            var modLicUids = withoutCompatibileLicenses ? new List<string>() { modLicUid } : CompatibileLicenses(modLicUid);

                            foreach (var modLicUidForCheck in modLicUids)
                            {
                                // The loop stops at the first uid that confirms a licence.
                                if (resFinal) break;  //one of licences was found

                                // PF module uids are translated into SAP licence type names before
                                // each check.
                                var licType = LicenseTools.TranslatePFToSap(modLicUidForCheck);
                                ExceptionHandler.RegisterMessage($"SAP lic type: {licType}", writeLog);
                                ExceptionHandler.RegisterMessage($"cal not cloud version: {installID}", writeLog);

                                // Checks run in order and stop at the first true: support user,
                                // then SLD at the company's server, then SLD at the address from
                                // the DI API config file (an empty address selects it).
                                // CheckLicenseFromSLD returns false on any error, so a failed HTTP
                                // call falls through to the next check.
                                resFinal = IsSupportUser(userName)
                                           || CheckLicenseFromSLD(token,
                                               serverFromCompanyObject, userName, licType, installID)
                                           || CheckLicenseFromSLD(token,
                                               @"",
                                               userName, licType, installID);

                                // The DI API company service is the last resort for this uid.
                                if (!resFinal)
                                {
                                    // none of the methods above confirmed the licence
                                    resFinal = IsSupportUser(userName) || comService.IsUserLicensed(userName, licType);
                                }
                            }


                            // The dictionary is created lazily; ClearCacheUserHasSapLicence only
                            // empties it.
                            if (_userHasSapLicence == null)
                            {
                                _userHasSapLicence = new ConcurrentDictionary<string, bool>();
                            }

                            if (resFinal)
                            {
                                // Only positive results are cached. TryAdd keeps an existing value
                                // if another thread stored this key first.
                                _userHasSapLicence.TryAdd(key, resFinal);
                            }



                            res = resFinal;
                        }
                        finally
                        {
                            // The COM object is released even when a check throws.
                            Memory.ReleaseComObject(comService);
                        }

                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                }

                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks if user has licenses in SLD
        /// </summary>
        /// <param name="token">Company token</param>
        /// <param name="sldAddress">SLD server address CINF.CSLDServer, NNM1.Server.</param>
        /// <param name="userName">OUSR.USER_CODE</param>
        /// <param name="licType">Type</param>
        /// <param name="installId">Install number</param>
        private static bool CheckLicenseFromSLD(string token, string sldAddress, string userName, string licType, string installId)
        {
            // Every failure is caught below, logged, and turned into false, so callers can chain
            // this check with ||.
            bool writeLog = false;
            try
            {
                var logValue = ConfigurationManager.AppSettings["SLDLog"];
                if (!string.IsNullOrEmpty(logValue))
                {
                    writeLog = true;
                }

                ExceptionHandler.RegisterMessage($"Method params: {sldAddress}, {userName}, {licType}, {installId}", writeLog);

                // An empty address means the server is read from the DI API machine config file.
                if (string.IsNullOrEmpty(sldAddress))
                    sldAddress = GetLicenseServerURLFromFile(token);

                var uri = new Uri(sldAddress);
                var url = uri.GetComponents(
                    UriComponents.Scheme | UriComponents.UserInfo | UriComponents.Host | UriComponents.Path | UriComponents.Query | UriComponents.Fragment,
                    UriFormat.Unescaped);
                url = url.TrimEnd('\\', '/');
                url += ":40000";//by default

                ExceptionHandler.RegisterMessage($"Call SLD address: {url}", writeLog);
                // A new HttpClient is created for each check.
                var httpClient = new HttpClient();

                // This sets protocols for the whole process and affects every later
                // ServicePointManager connection, not just this call.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls
                                                                  | System.Net.SecurityProtocolType.Tls11
                                                                  | System.Net.SecurityProtocolType.Tls12;

                httpClient.BaseAddress = new Uri(url);

                // The request body holds isUserLicensedParam with user, module and installation
                // number fields, matching what the SLD IsUserLicensed endpoint reads.
                var test = $"{{\"isUserLicensedParam\":{{\"wstrUser\":\"{userName}\", \"wstrModule\":\"{licType}\", \"wstrInstallNo\":\"{installId}\"}}}}";

                ExceptionHandler.RegisterMessage($"SLD Params: address {url}, params: {test}", writeLog);

                var content = new StringContent(test, Encoding.UTF8, "application/json");
                // Blocks on .Result, so the call is synchronous. The HTTP status is not checked,
                // and whatever body comes back goes to the parsing below.
                var result = httpClient.PostAsync("license/IsUserLicensed", content);
                var response = result.Result;
                var reqStatus = response.Content.ReadAsStringAsync().Result;

                ExceptionHandler.RegisterMessage($"SLD Response: {reqStatus}", writeLog);

                //response data should look like this: {"isUserLicensedResult":{"IsUserLicensed":false,"Error":0}}

                var definition = new { isUserLicensedResult = new { Error = -1, IsUserLicensed = false } };

                // The anonymous template gives the expected shape; a body that cannot be parsed as
                // JSON throws and ends in the catch as false.
                var responseData = JsonConvert.DeserializeAnonymousType(reqStatus, definition);

                if (responseData != null)
                {
                    ExceptionHandler.RegisterMessage($"SLD licensed: {responseData.isUserLicensedResult.IsUserLicensed}", writeLog);

                    // When deserialization yields an object, its IsUserLicensed flag is the
                    // answer.
                    return responseData.isUserLicensedResult.IsUserLicensed;
                }

                ExceptionHandler.RegisterMessage($"SLD Response: {"failed to deserialize object"}", writeLog);

                if (!String.IsNullOrEmpty(reqStatus))
                {
                    // The raw text fallback accepts the flag with or without a space after the
                    // colon. An empty body returns false.
                    return reqStatus.Contains("\"IsUserLicensed\":true") || reqStatus.Contains("\"IsUserLicensed\": true");
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.RegisterError(ex.ToString(), writeLog);

                //de lege artis
            }

            // Reached after an exception or a null deserialization with an empty body.
            return false;
        }

        /// <summary>
        /// Reads the license server from b1-local-machine.xml in the DI API folder under Program
        /// Files, choosing the 64-bit or x86 folder to match the current process.
        /// </summary>
        private static string GetLicenseServerURLFromFile(string token)
        {
            string sldpath = "";
            if (Environment.Is64BitProcess)
            {
                sldpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                    "SAP\\SAP Business One DI API\\Conf\\b1-local-machine.xml");
            }
            else
            {
                sldpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
                    "SAP\\SAP Business One DI API\\Conf\\b1-local-machine.xml");
            }

            string server = "";
            string protocol = "";

            // A missing file throws here; in CheckLicenseFromSLD that becomes a false result.
            var b1machineconfigxml = XDocument.Load(sldpath);
            // Looks for the first "node" named "SAP Business One", then inside it the
            // LicenseServer and LicenseServerProtocol leaves. A missing leaf leaves its value
            // empty.
            var SAPBusinessOneNode =
                b1machineconfigxml.Root?.Descendants()?.FirstOrDefault(xe => xe.Name == "node" && xe.Attribute("name").Value == "SAP Business One");
            if (SAPBusinessOneNode != null)
            {
                var serverNode =
                    SAPBusinessOneNode.Descendants()?.FirstOrDefault(
                        xe => xe.Name == "leaf" && xe.Attribute("name").Value == "LicenseServer");
                if (serverNode != null)
                {
                    server = serverNode.Value;
                }

                serverNode =
                    SAPBusinessOneNode.Descendants()?.FirstOrDefault(
                        xe => xe.Name == "leaf" && xe.Attribute("name").Value == "LicenseServerProtocol");

                if (serverNode != null)
                {
                    protocol = serverNode.Value;
                }
            }

            // https is used at version 1000210 or higher, or when the protocol leaf is exactly
            // "HTTPS" (case-sensitive); otherwise http.
            if (ConnectionHolder.GetCompany(token).Version >= 1000210 || protocol == "HTTPS")
            {
                server = $"https://{server}";
            }
            else
            {
                server = $"http://{server}";
            }

            var uri = new Uri(server);
            var url = uri.GetComponents(
                UriComponents.Scheme | UriComponents.UserInfo | UriComponents.Host | UriComponents.Path | UriComponents.Query | UriComponents.Fragment,
                UriFormat.Unescaped);
            url = url.TrimEnd('\\', '/');
            url += ":40000";

            return url;
        }

        /// <summary>
        /// Sprawdza czy przypisana licencja pasuje do biezącej firmy
        /// </summary>
        [Log("Error")]
        public static bool ValidateAssignedLicenceConsistency()
        {
            try
            {
                // Without an assigned uid the check fails before contacting the server.
                if (string.IsNullOrEmpty(CompanyAssignedLicenceUid))
                    throw new AssignCompanyLicenceException();

                var retVal = _client.ValidateAssignedLicenceConsistency(CompanyAssignedLicenceUid);

                // Only for UIDI connections, a server OK is also checked against the current
                // installation number. If the number no longer has a licence, the result becomes
                // the installation-changed message key.
                if (retVal.Equals("OK") && ConnectionHolder.ConType == ConnectionType.UIDI)
                {
                    var isCorrectActivationNumber = GetLicenseInfoByInstallationNumber(ConnectionHolder.Application.Company.InstallationId);
                    if (isCorrectActivationNumber == null)
                    {
                        retVal = "CT_PF_ProcessForceLicenceInvalidInstallationNoChanged";
                    }
                }

                // Any non-OK code is thrown as a translated exception, so this method returns true
                // or throws.
                if (retVal != "OK")
                    throw new AssignedLicenceNotMatchSAPLicenceException(Translation.GetTranslatedMessage(retVal));
                return true;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funkcja do pobierania informacji o licencji firmy (pobieranie przypisanej dla biezącej)
        /// </summary>
        [Log("Error")]
        internal static void GetCompanyLicenceInfo(string companyKey)
        {
            try
            {
                try
                {
                    // The server is taken from the default company (empty token) while companyKey
                    // comes from the caller. The token overload below takes the server from a
                    // specific company instead.
                    _licInfo = _client.GetCompanyLicenceinfo(companyKey, ConnectionHolder.GetCompany("").Server);
                }
                catch (LicenseServerException ex)
                {
                    throw;
                }

                if (_licInfo == null)
                    throw new AssignCompanyLicenceException(Translation.GetTranslatedMessage("CT_PF_NoPFLicenceAssigned"));
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Funkcja do pobierania informacji o licencji firmy (pobieranie przypisanej dla biezącej)
        /// </summary>
        [Log("Error")]
        internal static void GetCompanyLicenceInfo(string companyKey, string token)
        {
            try
            {
                try
                {
                    // Same as the overload above, except the server comes from the company
                    // resolved by the token. A null reply throws, so _licInfo is not left null on
                    // return.
                    _licInfo = _client.GetCompanyLicenceinfo(companyKey, ConnectionHolder.GetCompany(token).Server);
                }
                catch (LicenseServerException ex)
                {
                    throw;
                }

                if (_licInfo == null)
                    throw new AssignCompanyLicenceException(Translation.GetTranslatedMessage("CT_PF_NoPFLicenceAssigned"));
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Sprawdzanie czy user jest support user
        /// </summary>
        [Log("Error")]
        internal static bool IsSupportUser(string userName)
        {
            try
            {
                // Matches the fixed support names regardless of case.
                var res = _userNameSupport.Contains(userName, StringComparer.InvariantCultureIgnoreCase);
                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Resetuje cache licencji
        /// </summary>
        [Log("Error")]
        public static void ResetLicenceInfo()
        {
            try
            {
                // Uses an empty string rather than null; every check on this field uses
                // IsNullOrEmpty, so the two behave alike.
                _companyAssignedLicenceuid = "";
                ClearCache();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// Get hardware kay
        /// </summary>
        [Log("Error")]
        public static string GetHarwareKey()
        {
            try
            {
                // The hardware key is produced by the licence service, not computed locally.
                var res = _client.GetHardwareKey();
                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Czy okres próbny jest w dalszym ciągu aktywny
        /// </summary>
        [Log("Error")]
        public static bool IsTrialValid()
        {
            try
            {
                var res = false;
                // Once a licence is assigned, the trial is not consulted and the result is false
                // without a server call.
                if (!string.IsNullOrEmpty(CompanyAssignedLicenceUid))
                {
                    // assigned not null -> stop process
                    return res;
                }

                try
                {
                    // Any failure of the trial query counts as an inactive trial instead of
                    // propagating.
                    res = _client.TrialPeriod();
                }
                catch (System.Exception exc)
                {
                    res = false;
                }

                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Zwraca liczbę dni do końca triala
        /// </summary>
        [Log("Error")]
        public static int TrialDaysLeft()
        {
            try
            {
                // -1 marks no active trial, which includes an assigned licence or a failed trial
                // query. Otherwise the server's remaining day count is returned.
                int res = IsTrialValid() ? _client.TrialLeft() : -1;

                return res;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
