/*
 * Loads a premium license XML from a fixed folder under the common application data directory. It
 * checks the file against an embedded RSA public key and the machine's hardware key, then exposes
 * validity, trial, version and company data. The constructor reads the file at once, and
 * LoadLicenseFile replaces the stored file and reads it again. A missing or unreadable file puts a
 * PremiumLicense built with true in memory instead of throwing. IsValid needs the signature check,
 * the date check and a listed version all to pass.
 */
using CylaLia.License.Data.Models.Premium;
using CylaLia.License.Data.Tools;
using CylaLia.LicenseServer.API.LicenceFiles;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace CylaLia.LicenseServer.API.Managers.Premium
{
    public class PremiumLicenseManager
    {
        #region License

        /// <summary>
        /// Gets a file path file which license is saved
        /// </summary>
        public string LicenseFilePath { get => Path.Combine(this.LicenseFolderPath, "PremiumLicense.xml"); }

        /// <summary>
        /// Gets a folder path in which license is saved.
        /// </summary>
        public string LicenseFolderPath
        {
            get
            {
                string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // The path is rebuilt through FileManager on every access, from the common data
                // folder plus Licenses and Premium.
                return FileManager.CreateLicenceServiceDataDirectory(commonAppData, "Licenses", "Premium");
            }
        }

        #endregion License

        #region logs

        public string LogsFolderPath
        {
            get
            {
                string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return FileManager.CreateLicenceServiceDataDirectory(commonAppData, "Logs");
            }
        }

        #endregion logs

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// XML form of an RSA public key, with modulus and exponent, that
        /// SignatureManager.VerifyXml uses to check the license file's signature.
        /// </summary>
        private const string publicKey = "<RSAKeyValue><Modulus>hwc1KJJOoxGlM7EXL+SvtB3bmMD6TtOsXcxxlcunUTLedB+iOyGFggwsMtmu0rHW6oL7eMF9xMcRYPDxZ4nPCiTvfuHNOZKSV6JG5sSvhP/wxL+VSULwuBqn0yV/U5Jmp8beLKkpkC2/u6olCKfzVd1u+r33e6D4JGWT58eIUZs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Replaced on every read, and holds a default instance until the constructor's read
        /// finishes.
        /// </summary>
        private PremiumLicense License = new PremiumLicense();

        public PremiumLicenseManager()
        {
            try
            {
                logger.Info("Start initialization...");
                // ReadLicenseIntoMemory catches errors inside its own try, so this catch only sees
                // failures outside it, such as building the license path.
                this.ReadLicenseIntoMemory();
            }
            catch (Exception e)
            {
                logger.Error("Initialization failed.");
                logger.ErrorException("Initialization failed.", e);
            }
        }

        /// <summary>
        /// Read license file to memory.
        /// </summary>
        private void ReadLicenseIntoMemory()
        {
            var loc = this.LicenseFilePath;
            try
            {
                if (!File.Exists(loc))
                {
                    throw new FileNotFoundException("Premium License file was not found");
                }

                string xml = File.ReadAllText(loc);
                // GetLicense parses the XML into a new license object that replaces the current
                // one.
                this.License = this.License.GetLicense(xml);

                // The HardwareKey stored in the license must appear among the keys computed from
                // its Hcomponents.
                bool incorrectHardwareKey = !this.License.Hcomponents.GetProperKeys().Contains(this.License.HardwareKey);
                // The non-short-circuit & still runs VerifyXml when the hardware key has already
                // failed. Both checks must be true.
                this.License.IsSignatureValid = SignatureManager.VerifyXml(xml, publicKey) & !incorrectHardwareKey;
                // A license that fails either check is marked as a trial.
                this.License.IsTrialPeriod = !this.License.IsSignatureValid;
            }
            catch (FileNotFoundException)
            {
                logger.Error("License file not found in {0}", loc);
                // Each failure path installs a PremiumLicense built with true, so the properties
                // below read a license object.
                this.License = new PremiumLicense(true);
            }
            catch (CryptographicException e)
            {
                logger.Error("There was an error when trying to deserialize license file: {0}", e.Message);
                this.License = new PremiumLicense(true);
            }
            catch (Exception e)
            {
                logger.Error("There was an error when trying to open license file: {0}", e.Message);
                this.License = new PremiumLicense(true);
            }
        }
        /// <summary>
        /// Loads a license file and adds to the manager.
        /// </summary>
        /// <returns>Returns whether license was loaded or not</returns>
        public bool LoadLicenseFile(string loc)
        {
            // A relative path resolves against the process's current directory.
            string fileloc = Path.GetFullPath(loc);
            try
            {
                if (File.Exists(fileloc))
                {
                    try
                    {
                        // The stored file is deleted first because File.Copy without overwrite
                        // throws IOException when the target exists.
                        if (File.Exists(this.LicenseFilePath) && (this.LicenseFilePath.Contains("PremiumLicense.xml") || this.LicenseFilePath.Contains("PremiumLicense.xml"))) File.Delete(this.LicenseFilePath);
                        if(this.LicenseFilePath.Contains(".xml")) File.Copy(fileloc, this.LicenseFilePath);
                        // Returns true even if this read falls back to the failure license, since
                        // ReadLicenseIntoMemory handles its own errors.
                        this.ReadLicenseIntoMemory();
                        return true;
                    }
                    catch (IOException e)
                    {
                        // After a delete or copy failure, control falls through to return false.
                        logger.Error("Error copying or moving license. " + e.Message);
                    }
                }
            }
            catch (IOException e)
            {
                logger.Error("Error loading a license. " + e.Message);
                return false;
            }
            // Also reached when the source file does not exist.
            return false;
        }

        public int DaysLeft { get { return this.License.DaysLeft; } }
        /// <summary>
        /// Reports a trial only while days remain. For example, an unsigned license with DaysLeft 0
        /// gives false.
        /// </summary>
        public bool IsTrial { get { return this.License.IsTrialPeriod && this.License.DaysLeft > 0 ; } }

        public string GetHardwareKey { get { return this.License.Hcomponents.GetKey(); } }

        public bool IsValid(string version)
        {
            // The version must be an exact entry in SAPVersions, compared by string equality.
            return this.License.IsSignatureValid && this.ValidateDate && this.License.SAPVersions.Contains(version);
        }

        public List<string> GetLegalVersions { get { return this.License.SAPVersions; } }
        public PremiumCompany GetCompany
            => new PremiumCompany()
            {
                CompanyName = this.License.CompanyName,
                CompanyNIP = this.License.CompanyNIP,
                CompanyVersion = this.License.SAPVersions.FirstOrDefault()
            };

        public bool ValidateDate { get {
                // ExpirationDate.Value throws InvalidOperationException when no expiration is set.
                // The check fails when installation came after expiry or when the license reports
                // HasExpired.
                if (this.License.InstallationDate > this.License.ExpirationDate.Value || this.License.HasExpired) return false;
                return true;
            }
        }
    }
}
