/*
 * Resolves per-user and machine-wide folders under the application data roots, creating them as
 * they are read. It also reads and writes app settings in whichever config file is active.
 * ConfigurationFile picks globalApp.config when it exists and the per-user app.config otherwise,
 * so CopyLocalSettingsToGlobal and DeleteGlobalSettings switch every later settings call between
 * the two files. It also offers SHA-1 helpers that return Base64.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.Tools
{
    public class Utils
    {
        public static string GetApplicationDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public static string GetImagesDirectory()
        {
            // Creates the images folder if it is absent, so callers can write into the returned
            // path at once.
            var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            localAppData = Path.Combine(localAppData, @"CylaLia\CylaLia WMS\Client\Images");
            if (!Directory.Exists(localAppData))
                Directory.CreateDirectory(localAppData);
            return localAppData;
        }

        public static string ConfigurationFile
        {
            get
            {
                // Checked on each access, so creating or deleting globalApp.config changes the
                // target of the very next settings call.
                return IsGlobalConfigurationFile ? GlobalConfigurationFile : LocalConfigurationFile;
            }
        }

        public static string LocalConfigurationFile
        {
            get
            {
                // Creates the Client folder but not the app.config file itself.
                var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                localAppData = Path.Combine(localAppData, @"CylaLia\CylaLia WMS\Client");
                if (!Directory.Exists(localAppData))
                    Directory.CreateDirectory(localAppData);
                localAppData = Path.Combine(localAppData, @"app.config");
                return localAppData;
            }
        }
        public static string LocalConfigurationFileTempFolder
        {
            get
            {
                var localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // One name per folder: native writers (GDI+'s bitmap save) take the path as it is, and
                // backslashes separate folders only on Windows.
                localAppData = Path.Combine(localAppData, "CylaLia", "CylaLia WMS", "Client", "Temp");
                if (!Directory.Exists(localAppData))
                    Directory.CreateDirectory(localAppData);
                return localAppData;
            }
        }

        public static string GlobalConfigurationFile

        {
            get
            {

                var global = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                global = Path.Combine(global, @"CylaLia\CylaLia WMS\Client");
                if (!Directory.Exists(global))
                    Directory.CreateDirectory(global);
                global = Path.Combine(global, @"globalApp.config");
                return global;
            }
        }

        public static bool IsGlobalConfigurationFile
        {
            get
            {
                // Builds the same path as GlobalConfigurationFile but does not create the folder,
                // so checking for the file has no side effects.
                var global = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                global = Path.Combine(global, @"CylaLia\CylaLia WMS\Client");
                global = Path.Combine(global, @"globalApp.config");
                return File.Exists(global);

            }
        }

        public static bool CopyLocalSettingsToGlobal()
        {

            try
            {
                // File.Copy without overwrite, so this returns false when the global file already
                // exists or the local one is missing.
                File.Copy(LocalConfigurationFile, GlobalConfigurationFile);
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
        public static bool DeleteGlobalSettings()
        {

            try
            {
                // Reading GlobalConfigurationFile creates its folder even when there is nothing to
                // delete. A missing file still returns true.
                string path = GlobalConfigurationFile;
                if (File.Exists(path))
                    File.Delete(path);
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        public static string ComputeHashSha1(string data)
        {
            var hashProvider = new SHA1CryptoServiceProvider();
            byte[] bytes = System.Text.UTF8Encoding.UTF8.GetBytes(data);
            // The 20 hash bytes encode to 28 Base64 characters.
            var hashStr = Convert.ToBase64String(hashProvider.ComputeHash(bytes));
            return hashStr;
        }

        public static string ComputeHashSha1(Stream data)
        {
            var hashProvider = new SHA1CryptoServiceProvider();
            // Hashes from the stream's current position to its end, leaving the position there.
            var hashStr = Convert.ToBase64String(hashProvider.ComputeHash(data));
            return hashStr;
        }

        public static string GetConfigAppSettingsValue(string key)
        {
            var configFile = new ExeConfigurationFileMap() { ExeConfigFilename = ConfigurationFile };
            var fileConfiguration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            // The key is matched by exact, case-sensitive text; a missing key gives "".
            if (fileConfiguration.AppSettings.Settings.AllKeys.Contains(key))
            {
                return fileConfiguration.AppSettings.Settings[key].Value;
            }
            return "";
        }

        public static void SetConfigAppSettingsValue(string key, string value)
        {
            var configFile = new ExeConfigurationFileMap() { ExeConfigFilename = ConfigurationFile };
            var fileConfiguration = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
            // Only keys already present in the file are updated and saved. A key that is not there
            // is silently dropped, and nothing is written.
            if (fileConfiguration.AppSettings.Settings.AllKeys.Contains(key))
            {
                fileConfiguration.AppSettings.Settings[key].Value = value;
                fileConfiguration.Save();
            }
        }
    }
}
