/*
 * Manages the NorraZo license file and its registered printer codes under CommonApplicationData.
 * The constructor reads the license and checks its XML signature and hardware key, falling back to
 * a trial license on any failure. It then loads at most as many printer codes as the license
 * allows. LoadLicenseFile replaces the stored license and repeats both steps, and SavePrinterCodes
 * rewrites the code file. The read-only properties combine the in-memory License and PrinterCodes
 * into the answers the controller serves.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using NLog;
using CylaLia.License.Data.Models.NorraZoPrint;
using CylaLia.License.Data.Tools;
using CylaLia.License.Data.Tools.KeyManagers;
namespace CylaLia.LicenseServer.API.Managers.NorraZo
{
    public class NorraZoLicenseManager
    {
        /// <summary>
        /// RSA public key in XML form, passed to SignatureManager.VerifyXml to check the license
        /// file's signature.
        /// </summary>
        const string publicKey = "<RSAKeyValue><Modulus>hwc1KJJOoxGlM7EXL+SvtB3bmMD6TtOsXcxxlcunUTLedB+iOyGFggwsMtmu0rHW6oL7eMF9xMcRYPDxZ4nPCiTvfuHNOZKSV6JG5sSvhP/wxL+VSULwuBqn0yV/U5Jmp8beLKkpkC2/u6olCKfzVd1u+r33e6D4JGWT58eIUZs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private static Logger logger = LogManager.GetCurrentClassLogger();
        
        public string LicenseFilePath
        {
            get
            {
                // Path.Combine with a fixed name, so this always ends in NorraZoLicense.xml;
                // LoadLicenseFile relies on that.
                return Path.Combine(LicenseFolderPath, "NorraZoLicense.xml");
            }
        }

        public string PrinterCodesFilePath
        {
            // Lives in FileManager.ServerDataFolder, not in LicenseFolderPath.
            get { return Path.Combine(CylaLia.License.Data.Tools.FileManager.ServerDataFolder, "NorraZoCodes.dat"); }
        }

        public string LicenseFolderPath
        {
            get
            {                
                // CommonApplicationData - C:\\ProgramData
                string commonApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return FileManager.CreateLicenceServiceDataDirectory(commonApplicationDataFolder, "Licenses", "NorraZo");
            }
        }

        public string LogsFolderPath
        {
            get
            {
                // CommonApplicationData - C:\\ProgramData
                string commonApplicationDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return FileManager.CreateLicenceServiceDataDirectory(commonApplicationDataFolder, "Logs");
            }
        }

        /// <summary>
        /// Replaced by ReadLicenseIntoMemory; these initial values remain only if the constructor's
        /// loading throws before assigning.
        /// </summary>
        private NorraZoLicense License = new NorraZoLicense();
        private List<string> PrinterCodes = new List<string>();

        /// <summary>
        /// Loading failures are logged, not thrown, so they do not break the static initializer in
        /// the controller that creates this.
        /// </summary>
        public NorraZoLicenseManager()
        {
            try
            {
                logger.Info("Start initialization...");

                ReadLicenseIntoMemory();
                LoadAllPrinterCodes();
            }
            catch (Exception exception)
            {
                logger.Error("Initialization failed.");
                logger.ErrorException("Initialization failed.", exception);
            }
        }

        private void ReadLicenseIntoMemory()
        {
            string path = LicenseFilePath;
            try
            {
                if (!File.Exists(path))
                {
                    logger.Error("FileNotFoundException. Plik licencji nie znaleziony");
                    throw new FileNotFoundException("Terminals License file was not found");
                }
                string strData = File.ReadAllText(path);
                License = License.GetLicense(strData);
                // True only if this machine's accepted hardware keys include the one stored in the
                // license.
                bool HardwareKey = License.Hcomponents.GetProperKeys().Contains(License.HardwareKey);
                License.IsSignatureValid = SignatureManager.VerifyXml(strData, publicKey) && HardwareKey;
                // Any failed check marks the loaded license as trial rather than rejecting it.
                License.IsTrialPeriod = License.IsSignatureValid ? false : true;
            }
            catch (FileNotFoundException fnfEx)
            {
                // Each failure path falls back to a fresh trial license.
                logger.Error("License file not found in {0}", path);
                License = new NorraZoLicense(true);
            }
            catch (CryptographicException crEx)
            {
                logger.Error("There was an error when trying to deserialize license file: {0}", crEx.Message);
                License = new NorraZoLicense(true);
            }
            catch (Exception exlic)
            {
                logger.Error("There was an error when trying to open license file: {0}", exlic.Message);
                License = new NorraZoLicense(true);
            }
        }

        private void LoadAllPrinterCodes()
        {
            try 
            {
                if (!File.Exists(PrinterCodesFilePath))
                {                  
                    // Thrown only to reach the catch below, which logs it; a missing file leaves
                    // the list as it is.
                    throw new FileNotFoundException("PrinterCodesfile not found");
                }
                string strData = File.ReadAllText(PrinterCodesFilePath);

                using (StreamReader sr = new StreamReader(PrinterCodesFilePath))
                {
                    // Reads at most NumberOfLicences lines: with 5 licences, an 8-line file loads
                    // the first 5, a 3-line file loads 3, and 0 licences load nothing.
                    for (int i = 0; i < License.NumberOfLicences;i++ )
                    {
                        string line = sr.ReadLine();
                        if (line != null) PrinterCodes.Add(line);
                    }
                }
              }
              catch (FileNotFoundException e)
              {
              logger.Error("Error while loading printer codes" + e.Message);
              }
              catch (Exception e)
               {
              logger.Error("Error while loading users" + e.Message);
               }
            }

        public bool LoadLicenseFile(string loc)
        {
            // Resolved outside the try, so an invalid or empty path throws to the caller instead
            // of returning false.
            string licensePath = Path.GetFullPath(loc);
            
            try
            {
                if (File.Exists(licensePath))
                {
                    try
                    {
                        // The name checks always pass given LicenseFilePath; deleting first
                        // matters because File.Copy without overwrite throws IOException when the
                        // target exists.
                        if (File.Exists(LicenseFilePath))
                            if (LicenseFilePath.Contains("NorraZoLicence.xml") || LicenseFilePath.Contains("NorraZoLicense.xml"))
                                File.Delete(LicenseFilePath);
                        if (LicenseFilePath.Contains(".xml"))
                            File.Copy(licensePath, LicenseFilePath);
                        // Reloads after copying; this returns true even when the new license fails
                        // validation and becomes a trial.
                        ReadLicenseIntoMemory();
                        LoadAllPrinterCodes();
                        return true;
                    }
                    catch (IOException e)
                    {
                        logger.Error("Error copying or moving license. " + e.Message);
                    }
                }
          
            }
            catch (IOException e)
            {
                logger.Error("Error loading a license. " + e.Message);
                return false;
            }
            // Reached when the source file does not exist or copying failed.
            return false;
        }

        public void SavePrinterCodes(List<string> printercodes)
        {
            try
            {
                // Passing false truncates the file, so it ends up holding exactly the codes passed
                // in.
                using (StreamWriter sw = new StreamWriter(PrinterCodesFilePath, false))
                {
                    // Cleared inside the using, after the file opened, so a file that cannot be
                    // opened leaves the in-memory list untouched.
                    PrinterCodes.Clear();
                    for (int i = 0; i < printercodes.Count;i++ )
                    {
                        sw.WriteLine(printercodes[i]);
                        PrinterCodes.Add(printercodes[i]);
                    }
                }
            }
            catch(Exception e)
            {
                logger.Error("Error" + e.Message);
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later updates, and changes they make affect this
        /// manager.
        /// </summary>
        public List<string> GetPrinterCodes()
        {
            return PrinterCodes;
        }

        public int DaysLeft { get { return License.DaysLeft; } }

        /// <summary>
        /// A trial whose days have run out (DaysLeft of 0 or less) is not reported as a trial.
        /// </summary>
        public bool IsTrial { get { return (License.IsTrialPeriod && License.DaysLeft > 0); } }

        /// <summary>
        /// Can go negative: 3 licences with 5 saved codes gives -2, since SavePrinterCodes does not
        /// cap the list.
        /// </summary>
        public int NumberOfAvailablePrinters { get { return License.NumberOfLicences - PrinterCodes.Count; } }

        public int NumberOfPrinterLicenses { get { return License.NumberOfLicences; } }

        public string GetHardwareKey { get { return License.Hcomponents.GetKey(); } }

        /// <summary>
        /// Requires both a valid signature with a matching hardware key and an unexpired date
        /// window.
        /// </summary>
        public bool IsValid { get { return License.IsSignatureValid && ValidateDate; } }

        public bool IsPrinterLicensed(string printercode)
        {
            // An active trial licenses any printer code without checking the list; List.Contains
            // is an exact, case-sensitive match.
            if (IsTrial)
                return true;
            else if(!IsValid)
                return false;
            else
                return PrinterCodes.Contains(printercode);
        }

        public bool ValidateDate
        {
            get
            {
                try
                {
                    // Refreshes InstallationDate from the stored install date when one exists,
                    // before comparing.
                    if (License.Hcomponents.InstallDate.IsAvailable(NorraZoHardwareKey.DateLocation, NorraZoHardwareKey.HotsLocation))
                        License.InstallationDate = License.Hcomponents.InstallDate.Read(NorraZoHardwareKey.DateLocation, NorraZoHardwareKey.HotsLocation);

                    // Fails if installation is later than expiration or expiration has passed; a
                    // null ExpirationDate makes .Value throw InvalidOperationException, which the
                    // catch below turns into false.
                    if (License.InstallationDate > License.ExpirationDate.Value || License.HasExpired)
                    {
                        return false;
                    }
                    return true;

                }
                catch (Exception exceptam)
                {
                    logger.Log(LogLevel.Error, "Error loading a Hcomponents", exceptam);
                }
                return false;
            }
        }
    }
}
