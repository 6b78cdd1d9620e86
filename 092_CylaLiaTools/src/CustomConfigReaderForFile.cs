/*
 * Does the same appSettings reading, parsing and writing as CustomConfigReader, but against a file
 * path chosen by the caller instead of the fixed shared path, and without key-name constants or
 * static shortcuts. The constructor only stores the path. The first read or write loads the file
 * through GetCustomWMSConfig, creating an empty configuration document if it is missing, and
 * caches the result for the instance's lifetime. SetValue changes only that cache until Save
 * writes it back to the same path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace CylaLia.Tools
{
    public class CustomConfigReaderForFile
    {
        private System.Configuration.Configuration _config;
        private string _fileName = "";
        /// <summary>
        /// The path is used as given, so a relative name resolves against the process's current
        /// directory at the first load, not at construction. Its folder must already exist for the
        /// missing-file case.
        /// </summary>
        public CustomConfigReaderForFile(string fileName)
        {
            _fileName = fileName;
        }
        /// <summary>
        /// This is an instance method because it needs _fileName. Like the static version, it
        /// returns a new Configuration object on each call, and only ReadConfig keeps one.
        /// </summary>
        public System.Configuration.Configuration GetCustomWMSConfig()
        {
            if (!File.Exists(_fileName))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
                stringBuilder.AppendLine(@"<configuration>");
                stringBuilder.AppendLine("</configuration>");
                File.WriteAllText(_fileName, stringBuilder.ToString());
            }

            return System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = _fileName }, System.Configuration.ConfigurationUserLevel.None);
        }

        public bool ContainsKey(string key)
        {
            ReadConfig();
            return _config.AppSettings.Settings.AllKeys.Contains(key);
        }

        public bool ContainsKeyAndValue(string key)
        {
            ReadConfig();
            return _config.AppSettings.Settings.AllKeys.Contains(key) && !String.IsNullOrEmpty(_config.AppSettings.Settings[key].Value);
        }

        private void ReadConfig()
        {
            if (_config == null)
            {
                _config = GetCustomWMSConfig();
            }
        }

        public string ReadValue(string key)
        {
            ReadConfig();
            if (!ContainsKey(key))
            {
                return "";
            }
            return _config.AppSettings.Settings[key].Value;
        }

        public bool ReadBoolValue(string key)
        {
            ReadConfig();
            String value = ReadValue(key);
            bool result = false;
            Boolean.TryParse(value, out result);
            return result;
        }

        public T ReadEnumValue<T>(string key)
        {
            if (!typeof(T).IsEnum)
            {
                throw new Exception("T is not Enum type.");
            }

            String value = ReadValue(key);
            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }
            int result = 0;
            Int32.TryParse(value, out result);
            return (T)(object)result;
        }

        public void SetValue(string key, string value)
        {
            ReadConfig();
            if (_config.AppSettings.Settings.AllKeys.Count(k => k.Equals(key, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                _config.AppSettings.Settings[key].Value = value;
            }
            else
            {
                _config.AppSettings.Settings.Add(key, value);
            }
        }
        public void Save()
        {
            if (_config != null)
            {
                _config.Save();
            }
        }
    }
}
