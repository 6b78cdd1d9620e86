using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using CylaLia.License.Client.Models;
using CylaLia.License.Data;
using CylaLia.License.Data.Tools.KeyManagers;
using CylaLia.LicenseServer.API.Execution;
using CylaLia.LicenseServer.API.Managers.PF;
using CylaLia.LicenseServer.API.Validation;
using NLog;

namespace CylaLia.LicenseServer.API
{
    /// <summary>
    /// PF/SAP add-on licences (api/Licenses): loading licence files, company and user seats, and the
    /// checks the add-on runs, over the PF licence manager (LicenseManagerV3).
    /// </summary>
    [ExceptionHandling]
    public class LicensesController : ApiController
    {
        private static Logger log = LogManager.GetLogger("CTLicenseServer");
        /// <summary>
        /// One static manager serves every request and every controller instance, so a licence
        /// loaded through one request is seen by all later ones.
        /// </summary>
        private static AbstractLicenceManager LicenseManager = new LicenseManagerV3();

        [HttpGet]
        public string TestConnection()
        {
            return "OK";
        }

        [HttpGet]
        public string HardwareKey()
        {
            return new PFHardwareKey().GetKey();
        }

        [HttpGet]
        public bool TrialPeriod()
        {
            return LicenseManager.TrialVersion;
        }

        [HttpGet]
        public int TrialLeft()
        {
            return 0;
        }

        [HttpGet]
        public int GetManagerID()
        {
            return LicenseManager.GetManagerID();
        }

        /// <summary>
        /// "OK" when this server's licence manager serves clients written for the given manager.
        /// </summary>
        [HttpGet]
        public string ValidateManager(int manager)
        {
            // A client written for the same or an older manager is accepted. Example: with manager
            // ID 3 here, clients for 1, 2 or 3 get "OK" and a client for 4 gets the error code.
            return manager <= LicenseManager.GetManagerID() ? "OK" : "CT_LicenceServerError";
        }

        [HttpGet]
        public string SelectLicenseManager(int manager)
        {
            // Nothing is switched here; this applies the same rule as ValidateManager and returns
            // its answer.
            return ValidateManager(manager);
        }

        [HttpPost]
        public async Task<string> LoadLicenceFile(string id)
        {
            string content = await ReadUploadedFile();
            return Store(LicenseManager.LoadLicenceFile(content, id), content);
        }

        [HttpPost]
        public async Task<string> LoadLicenseFile(string id, string companyLocalizationCode, string sapVersion, string installNo = null)
        {
            string content = await ReadUploadedFile();
            // Without an installation number, the overload that takes none is used.
            string result = installNo == null
                ? LicenseManager.LoadLicenceFile(content, id, companyLocalizationCode, sapVersion)
                : LicenseManager.LoadLicenceFile(content, id, companyLocalizationCode, sapVersion, installNo);
            return Store(result, content);
        }

        private async Task<string> ReadUploadedFile()
        {
            var multipart = await Request.Content.ReadAsMultipartAsync();
            // Only the first part of the multipart upload is read and any further parts are
            // ignored. An upload with no parts makes First throw.
            return await multipart.Contents.First().ReadAsStringAsync();
        }

        /// <summary>
        /// A licence the manager accepted is kept in the licence folder (loaded again at start) and
        /// replaces the older file of the same system.
        /// </summary>
        private string Store(string result, string content)
        {
            // Any result other than "OK" is the manager's error code; it is returned unchanged and
            // nothing is written.
            if (result != "OK")
                return result;
            // A fresh GUID name ("N": 32 hex digits) never collides with an existing file. The new
            // file is written before the older one is removed, so a failed write leaves the old
            // licence on disk.
            string path = Path.Combine(LicenseManager.LicenceFilesFolderPath, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, content);
            LicenseManager.RemoveOldLicenceFile(path);
            return result;
        }

        [HttpGet]
        public LicenseInfo[] GetAvailableLicences(string id)
        {
            return LicenseManager.GetLicences(id);
        }

        [HttpGet]
        public Module[] GetAvailableLicenceModules(string id)
        {
            return LicenseManager.GetAvailableModuleFromLicence(id);
        }

        [HttpGet]
        public UserLicenseAssignment[] GetUserLicences(string userId, string licenceUid)
        {
            // The user's assigned module types; each module of the licence is checked against this
            // list with Contains.
            var assigned = LicenseManager.GetUserAssignedLicences(userId, licenceUid);
            // One row per module of the licence. Available is what is left of the quantity, e.g.
            // 10 bought and 7 used gives 3.
            return LicenseManager.GetAvailableModuleFromLicence(licenceUid).Select(m => new UserLicenseAssignment
            {
                LicenceUid = m.ModuleType,
                Assigned = assigned.Contains(m.ModuleType),
                Available = m.Quantity - m.UsedLicences,
                UserName = userId
            }).ToArray();
        }

        [HttpPost]
        public string AssignUserLicences(string licenceUid, string installationNo, [FromBody] List<UserLicenseAssignment> userLicences)
        {
            try
            {
                // Changes are applied one by one in list order. An exception stops the loop, the
                // changes already made stay, and the message is returned instead of "OK". A null
                // list ends up here as well.
                foreach (var assignment in userLicences)
                {
                    if (assignment.Assigned)
                        LicenseManager.AssignLicence(assignment.UserName, installationNo, licenceUid, assignment.LicenceUid);
                    else
                        LicenseManager.RemoveLicence(assignment.UserName, installationNo, licenceUid, assignment.LicenceUid);
                }
                return "OK";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return ex.Message;
            }
        }

        [HttpGet]
        public int GetAvailableLicenceCount(string licenceUid, string moduleLicenceuid)
        {
            return LicenseManager.GetAvailableLicenceCount(licenceUid, moduleLicenceuid);
        }

        [HttpGet]
        public string AssignCompanyLicence(string companyName, string licenceUid)
        {
            return LicenseManager.AssignCompanyLicence(companyName, licenceUid);
        }

        [HttpGet]
        public string AssignCompanyLicence(string companyName, string licenceUid, string dbAddress)
        {
            return LicenseManager.AssignCompanyLicence(companyName, licenceUid, dbAddress);
        }

        [HttpGet]
        public string GetCompanyLicence(string id)
        {
            return LicenseManager.GetCompanyLicenceName(id);
        }

        [HttpGet]
        public string GetCompanyLicence(string companyName, string dbAddress)
        {
            return LicenseManager.GetCompanyLicenceName(companyName, dbAddress);
        }

        [HttpGet]
        public LicenseInfo GetCompanyLicenceinfo(string id)
        {
            return LicenseManager.GetCompanyLicenceInfo(id);
        }

        [HttpGet]
        public LicenseInfo GetCompanyLicenceinfo(string id, string db)
        {
            return LicenseManager.GetCompanyLicenceInfo(id, db);
        }

        [HttpGet]
        public string[] GetLicenceFileInfo(string id)
        {
            return LicenseManager.GetLicenceInfo(id);
        }

        [HttpGet]
        public string[] GetModuleLicenceInfo(string licenceUid, string moduleLicenceUid)
        {
            return LicenseManager.GetModuleLicenceInfo(licenceUid, moduleLicenceUid);
        }

        [HttpGet]
        public string[] GetMaintenanceLicenceInfo(string licenceUid)
        {
            return LicenseManager.GetMaintenanceLicenceInfo(licenceUid);
        }

        /// <summary>
        /// The load-time checks run again on a loaded licence, in the same order; "OK" or the first
        /// failing code.
        /// </summary>
        [HttpGet]
        public string ValidateLicence(string licenceUid, string installNo, string companyLocalizationCode, string sapVersion)
        {
            LicenceFile licence;
            // The loaded licences are keyed by trimmed uid, so the incoming uid is trimmed the
            // same way before the lookup.
            if (!LicenseManager.LoadedLicences.TryGetValue(LicenseManager.TrimLicenceUid(licenceUid), out licence))
                return "CT_PF_NoPFLicenceAssigned";
            if (!LicenseValidator.CheckSapVersionMatchLicenceVersion(sapVersion, licence.SapVersion))
                return "CT_PF_ProcessForceLicenceNotMatchSapVersion";
            if (!LicenseValidator.CheckifLocalizationMatchSapLocalization(licence.Localization, companyLocalizationCode))
                return "CT_PF_ProcessForceLicenceLocalizationNotMatch";
            // Expiry is taken from the first module only, in local time. A licence without modules
            // makes the index throw.
            if (LicenseValidator.CheckPFLicenceExpired(licence.Modules[0].ValidTo.ToLocalTime(), DateTime.Today))
                return "CT_PF_ProcessForceLicenceExpired";
            if (!LicenseValidator.CheckLicenseHardwareKey(licence))
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            if (!LicenseValidator.CheckLicenseInstallationNo(licence, installNo))
                return "CT_PF_ProcessForceLicenceInvalidInstallationNo";
            return "OK";
        }

        [HttpGet]
        public string ValidateAssignedLicenceConsistency(string id)
        {
            LicenceFile licence;
            if (!LicenseManager.LoadedLicences.TryGetValue(LicenseManager.TrimLicenceUid(id), out licence))
                return "CT_PF_NoPFLicenceAssigned";
            // Only the hardware key is checked; version, localization, expiry and installation
            // number are not.
            if (!LicenseValidator.CheckLicenseHardwareKey(licence))
                return "CT_PF_ProcessForceLicenceInvalidHardwareKey";
            return "OK";
        }

        [HttpGet]
        public int DaysLeft(string licenceUid, string installNo, string companyLocalizationCode, string sapVersion)
        {
            LicenceFile licence;
            // -1 when no licence is loaded under the uid.
            if (!LicenseManager.LoadedLicences.TryGetValue(LicenseManager.TrimLicenceUid(licenceUid), out licence))
                return -1;
            // Whole days between the dates. Example: ValidTo today gives 0, tomorrow 1, yesterday
            // -1.
            return (licence.Modules[0].ValidTo.ToLocalTime().Date - DateTime.Today).Days;
        }
    }
}
