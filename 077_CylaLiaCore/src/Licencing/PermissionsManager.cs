using System;
using System.Collections.Concurrent;
using System.Linq;
using CylaLia.Core.Connection;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.Licencing
{
    /// <summary>
    /// What the logged-on user may do, from the licences the licence server holds (LicenceManager):
    /// a screen or an object that needs a licence is refused while the licence server assigns the company
    /// no licence and reports no valid trial (or cannot be asked), and a user without a user licence on
    /// the company licence only views. The answers are kept until ReloadPermissions is set.
    /// </summary>
    [Log("extreeme")]
    public static class PermissionsManager
    {
        private static readonly ConcurrentDictionary<string, RequiredLicenceType> _diObjects = new ConcurrentDictionary<string, RequiredLicenceType>();
        private static bool? _companyLicensed;
        private static bool? _userOnlyView;
        private static string _refusalReason;

        /// <summary>Set when the licences changed; the next check asks the licence server again.</summary>
        public static bool ReloadPermissions { get; set; } = true;

        /// <summary>While the database installer runs nothing is refused.</summary>
        public static bool InstallationInProgress { get; set; }

        public static void ClearTrialInformation()
        {
            _companyLicensed = null;
        }

        private static void Reload()
        {
            if (!ReloadPermissions)
                return;
            _companyLicensed = null;
            _userOnlyView = null;
            ReloadPermissions = false;
        }

        private static bool IsCompanyLicensed(string token)
        {
            Reload();
            if (!_companyLicensed.HasValue)
                _companyLicensed = HasCompanyLicence(token) || LicenceManager.IsTrialValid();
            return _companyLicensed.Value;
        }

        /// <summary>Asks the licence server which licence is assigned to the company, once.</summary>
        private static bool HasCompanyLicence(string token)
        {
            if (string.IsNullOrEmpty(LicenceManager.CompanyAssignedLicenceUid))
            {
                try
                {
                    LicenceManager.CompanyAssignedLicenceUid = LicenceManager.GetCompanyLicenceUid(ConnectionHolder.GetCompany(token).CompanyDB, token);
                    _refusalReason = "No licence is assigned to the company.";
                }
                catch (Exception ex)
                {
                    _refusalReason = "The licence server cannot be asked: " + (ex.GetBaseException().Message);
                    return false;
                }
            }
            return !string.IsNullOrEmpty(LicenceManager.CompanyAssignedLicenceUid);
        }

        /// <summary>Throws NoLicenceException when the screen or menu may not be opened.</summary>
        public static void ValidateLicence(string itemId)
        {
            if (InstallationInProgress)
                return;
            if (!IsCompanyLicensed(""))
                throw new NoLicenceException(string.Format("No valid licence for '{0}'. {1}", itemId, _refusalReason));
        }

        public static bool IsCurrentlyLoggedUserUIOnlyView(string itemId)
        {
            if (InstallationInProgress || !IsCompanyLicensed("") || string.IsNullOrEmpty(LicenceManager.CompanyAssignedLicenceUid))
                return false;
            if (!_userOnlyView.HasValue)
                _userOnlyView = !LicenceManager.GetUserLicences(ConnectionHolder.Company.UserName, LicenceManager.CompanyAssignedLicenceUid).Any(l => l.Assigned);
            return _userOnlyView.Value;
        }

        public static void CheckFormPermisionToOnlyView(string formTypeEx, string formUID)
        {
            if (IsCurrentlyLoggedUserUIOnlyView(formTypeEx))
                ConnectionHolder.Application.Forms.Item(formUID).Mode = SAPbouiCOM.BoFormMode.fm_VIEW_MODE;
        }

        public static bool IsDIObjectRegistered(string udoCode)
        {
            return _diObjects.ContainsKey(udoCode);
        }

        public static void RegisterDIObject(string udoCode, RequiredLicenceType minimumLicenceRequired)
        {
            _diObjects[udoCode] = minimumLicenceRequired;
        }

        /// <summary>
        /// MissingLicenseType.None when the object may be used through the DI API; NoPF when it needs a
        /// licence and the company has none.
        /// </summary>
        public static MissingLicenseType IsCurrentlyLoggedUserDIAllowed(string udoCode, string token)
        {
            if (InstallationInProgress || !_diObjects.TryGetValue(udoCode, out var required) || required == RequiredLicenceType.None)
                return MissingLicenseType.None;
            return IsCompanyLicensed(token) ? MissingLicenseType.None : MissingLicenseType.NoPF;
        }
    }
}
