/*
 * Reads and writes appSettings entries of the configuration file whose path comes from
 * Utils.ConfigurationFile, opening that file anew on every call so nothing is cached between
 * calls. ContainsKey does the key lookup, ReadValue and SetValue use it to pick their branch, and
 * SetValue saves changes straight back to the file.
 */
using System.Configuration;
using System.Linq;

namespace CylaLia.Tools.Config
{
    public class ConfigReader : IWMSConfiguration
    {
        public bool ContainsKey(string key)
        {
            var configFile = new ExeConfigurationFileMap { ExeConfigFilename = ConfigPath };

            var config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            // Keys match ignoring case under the invariant culture, so "ScannerPrefix" and
            // "scannerprefix" count as the same key.
            return config.AppSettings.Settings.AllKeys.Count(k => k.Equals(key, System.StringComparison.InvariantCultureIgnoreCase)) > 0;
        }

        public string ReadValue(string key)
        {
            // A missing key yields an empty string instead of an exception, which callers can
            // treat as unset.
            if (ContainsKey(key))
            {
                var configFile = new ExeConfigurationFileMap { ExeConfigFilename = ConfigPath };
                var config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);
                var settings = config.GetSection("appSettings");
                return config.AppSettings.Settings[key].Value;
            }
            return "";
        }

        public void SetValue(string key, string value)
        {
            var configFile = new ExeConfigurationFileMap { ExeConfigFilename = ConfigPath };

            var config = ConfigurationManager.OpenMappedExeConfiguration(configFile, ConfigurationUserLevel.None);

            if (ContainsKey(key))
                config.AppSettings.Settings[key].Value = value;
            else
                config.AppSettings.Settings.Add(key, value);

            config.Save(ConfigurationSaveMode.Modified);
        }

        public string ConfigPath
        {
            get
            {
                return CylaLia.Tools.Utils.ConfigurationFile;
            }
        }
    }
}
