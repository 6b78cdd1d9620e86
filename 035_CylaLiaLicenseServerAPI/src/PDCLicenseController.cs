/*
 * Exposes a license manager as ASP.NET Web API endpoints that load license files, report license
 * and trial state, check hardware and terminal keys, and list terminals and terminal users. Every
 * action delegates to one static PDCLicenseManager, so whatever one request loads or changes is
 * seen by all later requests. Most actions return the manager's answer unchanged. A few catch
 * exceptions, log them through the "TerminalLogger" logger and return an error value instead.
 */
using CylaLia.License.Client.Models;
using CylaLia.License.Data.Tools.KeyManagers;
using NLog;
using System;
using System.Collections.Generic;
using System.Web.Http;
using System.Web.Http.Description;
namespace CylaLia.LicenseServer.API
{
    public class PDCLicenseController : ApiController
    {
        static NLog.Logger log = NLog.LogManager.GetLogger("TerminalLogger");
        /// <summary>
        /// Static because Web API builds a new controller per request; concurrent requests share
        /// this instance and this class adds no locking around it.
        /// </summary>
        private static PDCLicenseManager LicenseManager = new PDCLicenseManager();

        [HttpGet]
        public string InitializePDCManager()
        {
            // Returns "OK" whenever initialization returns normally; any exception goes to the
            // framework uncaught.
            LicenseManager.initializePDCManager();
            return "OK";
        }

        [HttpPost]
        public bool LoadLicense(string loc)
        {
            // The manager's result and any exception pass straight through, unlike LoadLicenceFile
            // below.
            return LicenseManager.LoadLicense(loc);
        }

        [HttpPost]
        public string LoadLicenceFile(string name, string loc)
        {
            try
            {
                // Maps the boolean to "OK" or "Error" and turns any exception into a logged
                // "Error", so callers always receive a string.
                if (LicenseManager.LoadLicense(loc))
                    return "OK";

                return "Error";
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "Error";
            }
        }

        /// <summary>
        /// What the clients call (LicenseService*Client.TestConnection); same answer as Test.
        /// </summary>
        [HttpGet]
        public string TestConnection()
        {
            return Test();
        }

        [HttpGet]
        public string Test()
        {
            return "OK";
        }

        [HttpGet]
        public string Test2()
        {
            return "OK2";
        }

        [HttpGet]
        public bool LicenseExists()
        {
            return LicenseManager.LicenseExist();
        }

        [HttpGet]
        public bool ValidLicense()
        {
            return LicenseManager.IsValid();
        }

        [HttpGet]
        public bool IsLicenseValid()
        {
            // Alias of ValidLicense, giving the same answer under a second route name.
            return ValidLicense();
        }

        [HttpGet]
        public bool IsUserAllowed(string hkey)
        {
            return LicenseManager.Validate(hkey);
        }


        [HttpGet]
        public bool IsUserAllowed(string oldkey, string newkey, string tname, string servername)
        {
            // The terminal name is synced before validation so the check sees the current name;
            // the old key is tried first and the new key is used only if the old one fails.
            LicenseManager.ChangeIfNeededTerminalNameWithLastEntry(oldkey, tname);
            if (LicenseManager.Validate(oldkey, tname, servername))
                return true;
            else
            {
                // On the fallback path the new key's data is saved before the final check, so the
                // result comes from validating the newly saved entry; for example, a rejected old
                // key and a key that validates after saving gives true.
                LicenseManager.ChangeIfNeededTerminalNameWithLastEntry(newkey, tname);
                LicenseManager.SaveDataInfo(newkey, tname, servername);
                return LicenseManager.Validate(newkey, tname, servername);
            }
        }

        [HttpGet]
        public bool IsUserAllowed(string hkey, string tname, string servername)
        {
            // Same validate, save, validate-again sequence as the two-key overload; false only if
            // validation still fails after SaveDataInfo has stored the key, terminal and server
            // names.
            LicenseManager.ChangeIfNeededTerminalNameWithLastEntry(hkey, tname);
            if (LicenseManager.Validate(hkey, tname, servername))
            {
                return true;
            }
            else
            {
                LicenseManager.SaveDataInfo(hkey, tname, servername);
                return LicenseManager.Validate(hkey, tname, servername);
            }
        }

        [HttpGet]
        public HttpSapUser GetTerminalUser(string username, string userpassword)
        {
            return LicenseManager.ValidateTerminalUser(username, userpassword);
        }

        [HttpGet]
        public HttpSapUser GetTerminalUser(string usercode)
        {
            return LicenseManager.ValidateTerminalUser(usercode);
        }

        [HttpGet]
        public bool LoadTerminals()
        {
            try
            {
                // Any exception while loading is logged and reported as false rather than sent to
                // the caller.
                LicenseManager.LoadTerminalsFromFile();
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        [HttpGet]
        public int TrialLeft()
        {
            // Reports the same DaysLeft value as Daysleft.
            return LicenseManager.License.DaysLeft;
        }

        [HttpGet]
        public int Daysleft()
        {
            return LicenseManager.License.DaysLeft;
        }

        [HttpGet]
        public bool TrialPeriod()
        {
            return LicenseManager.License.IsTrialPeriod;
        }

        [HttpGet]
        public string TerminalName()
        {
            return LicenseManager.GetServerName();
        }

        [HttpGet]
        public string NewHardwareKey()
        {
            return LicenseManager.GetNewHardwareKey();
        }

        [HttpGet]
        public string HardwareKey()
        {
            return LicenseManager.GetHardwareKey();
        }

        [HttpGet]
        public bool CheckServerKey(string hkey)
        {
            // String == is an ordinal, case-sensitive comparison, so keys differing only in letter
            // case do not match.
            return LicenseManager.License.HardwareKey == hkey;
        }

        [HttpGet]
        public List<TerminalUserInfo> GetTerminalUsers()
        {
            return LicenseManager.GetTerminalUsersInfo();
        }

        [HttpGet]
        public List<TerminalInfo> GetAllTerminals()
        {
            List<TerminalInfo> returnList = new List<TerminalInfo>();
            // Each entry's key becomes the ID, and its value is read by position: 0 name, 1 notes,
            // 2 the assigned flag as text; for example "True" or "false" parse, but "yes" makes
            // bool.Parse throw, and nothing here catches it.
            foreach (var item in LicenseManager.AllTerminals)
            {
                TerminalInfo terminalInfo = new TerminalInfo()
                {
                    TerminalID = item.Key,
                    TerminalName = item.Value[0],
                    TerminalNotes = item.Value[1],
                    LicenceAssigned = bool.Parse(item.Value[2])
                };
                returnList.Add(terminalInfo);
            }
            return returnList;
        }

        [HttpGet]
        public List<TerminalInfo> GetSomething()
        {
            List<TerminalInfo> returnList = new List<TerminalInfo>();
            // Returns a single fixed TerminalInfo and reads no manager state.
            returnList.Add(new TerminalInfo() { TerminalID = "ss", LicenceAssigned = true, TerminalNotes = "qq", TerminalName = "ee" });
            return returnList;
        }


        [HttpGet]
        public string GetLicenseTerminalsFolderPath()
        {
            return LicenseManager.LicenseTerminalsFolderPath;
        }

        [HttpGet]
        public void ClearAvailableTerminals()
        {
            // A void action, so Web API answers with an empty 204 response.
            LicenseManager.ClearAvaiableTerminals();
        }

        [HttpGet]
        public int GetNumberOfLicenses()
        {
            return LicenseManager.License.NumberOfLicences;
        }

        [HttpGet]
        public bool IsTerminalLicensed(string tkey)
        {
            return LicenseManager.IsAllowed(tkey);
        }

        [HttpGet]
        public string GetFilePath()
        {
            return LicenseManager.GetFilePath();
        }

        [HttpGet]
        public int GetNumberOfAvailableLicenses()
        {
            return LicenseManager.NumberOfAvailableLicenses();
        }

        [HttpGet]
        public DateTime? DebugGetDateTime()
        {
            try
            {
                // The install date is read using four location constants from TerminalHardwareKey;
                // on failure the full exception and then its message are logged, and
                // DateTime.MinValue is returned rather than null.
                return LicenseManager.License.Hcomponents.InstallDate.Read(TerminalHardwareKey.DateLocation, TerminalHardwareKey.HotsDateLocation, TerminalHardwareKey.OldDateLocation, TerminalHardwareKey.OldHotsDateLocation);
            }
            catch (Exception e)
            {
                log.Error(e);
                log.Error(e.Message);
                return DateTime.MinValue;
            }
        }
    }
}
