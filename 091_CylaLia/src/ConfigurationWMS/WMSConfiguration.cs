/*
 * Holds the WMS server settings as one process-wide instance. The instance is loaded from a JSON
 * file under the common application data folder, reloaded when that file changes and written back
 * on save. The first read of Manager builds a default instance and replaces it with the file's
 * contents if a readable file exists. Only after that does it start a file watcher. Loading and
 * watcher reloads build fresh instances and swap them into the static field rather than changing
 * the current one. Saving serializes the current Manager instance, whichever instance Save is
 * called on.
 */
using CylaLia.Configuration;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CylaLia.ConfigurationWMS
{
    public class WMSConfiguration
    {
        private string sldServerSAP;
        public bool ConfigFileExists;
        private static WMSConfiguration _manager { get; set; }
        private static readonly object Lock = new object();
        private static Logger _log = LogManager.GetLogger("CylaLia WMS Server");
        private static DateTime _lastReloadTime = DateTime.MinValue;
        private static readonly object _reloadLock = new object();

        public static WMSConfiguration Manager
        {
            get
            {
                // The default instance exists only to call Load, and Load's result becomes the
                // singleton: either a file-backed instance or a fresh default.
                if (_manager == null)
                {
                    _manager = new WMSConfiguration();
                    _manager = _manager.Load();
                    // The watcher starts only when the file was read successfully, so with a
                    // missing or unreadable file at startup, later edits to it are not picked up.
                    if (_manager.ConfigFileExists)
                    {
                        _manager.InitFileWatcher();
                    }
                }
                lock (Lock)
                {
                    return _manager;
                }
            }
        }

        public class DateBase
        {
            public static double Version = 1.71;

            public static string VersionString()
            {
                // A fixed "." separator keeps the output as "1.71" even under cultures that use a
                // comma for decimals.
                NumberFormatInfo numberFormat = new NumberFormatInfo();
                numberFormat.NumberDecimalSeparator = ".";
                return Version.ToString(numberFormat);
            }
        }

        public WMSConfiguration()
        {
            Companies = new List<CompanyConfig>();
            ServerAdresses = new List<ServerAdressConfig>();
            DbServerType = 6;
            ConnectionCleanupPeriod = 30;
            ConnectionCleanupIdleTime = 30;
            Port = 31002;
            PortSSL = 56001;
        }

        public string LicenseServerSAP { get; set; }

        public string SLDServerSAP
        {
            get
            {
                // Falls back to LicenseServerSAP when unset and stores that value, so later
                // changes to LicenseServerSAP no longer show here; if the license server is also
                // empty, the fallback is retried on the next read.
                if (String.IsNullOrEmpty(sldServerSAP))
                {
                    sldServerSAP = this.LicenseServerSAP;
                }

                return sldServerSAP;
            }
            set => sldServerSAP = value;
        }

        public string LicenseServerCylaLia { get; set; }
        public string ServiceLayerAddress { get; set; }
        public int Port { get; set; }
        public int PortSSL { get; set; }
        public int DbServerType { get; set; }
        public int DecoderType { get; set; }
        public int ConnectionCleanupPeriod { get; set; }
        public int ConnectionCleanupIdleTime { get; set; }
        public bool StopServerWhenSAPDIConnectionLost { get; set; }
        public bool SAPMultiTenant { get; set; }
        public bool IsHana => DbServerType == 9;

        public List<CompanyConfig> Companies { get; set; }
        public List<ServerAdressConfig> ServerAdresses { get; set; }

        private string GetPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CylaLia", "CylaLia WMS", "Server", "WMSServerConfiguration.json");
        }

        private WMSConfiguration Load()
        {
            string path = GetPath();
            var loaded = new CylaLia.ConfigurationWMS.WMSConfiguration();

            if (File.Exists(path))
            {
                // A null result means the file could not be read or parsed, and the default
                // instance is then returned with ConfigFileExists false.
                var configuration = LoadFromJson(path); ;
                if (configuration != null)
                {
                    loaded = configuration;
                    loaded.ConfigFileExists = true;
                }
            }
            else
            {
                _log.Info($"Configuration file not found at {path}. A new configuration file will be created on save.");
            }

            return loaded;
        }

        public bool SettingsExists()
        {
            return File.Exists(GetPath());
        }

        private static FileSystemWatcher _watcher;

        private void InitFileWatcher()
        {
            _watcher = new FileSystemWatcher();
            _watcher.Path = Path.GetDirectoryName(GetPath());
            _watcher.Filter = "WMSServerConfiguration.json";
            // Watches only this one file, so both in-place writes and renames onto that name
            // trigger a reload.
            _watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName;

            _watcher.Changed += new FileSystemEventHandler(OnChanged);
            _watcher.Renamed += new RenamedEventHandler(OnChanged);
            _watcher.EnableRaisingEvents = true;
        }

        private void OnChanged(object source, FileSystemEventArgs e)
        {
            lock (_reloadLock)
            {
                // A single write can raise several events, so any event within one second of the
                // last successful reload is ignored; events at 0.0 s and 0.4 s reload only once.
                if ((DateTime.Now - _lastReloadTime).TotalSeconds < 1) return;

                var configuration = _manager.Load();
                // A failed load keeps the current instance and leaves the timestamp unchanged, so
                // the next event tries again.
                if (configuration.ConfigFileExists)
                {
                    _lastReloadTime = DateTime.Now;
                    _manager = configuration;
                }
            }
        }

        public void Save()
        {
            SaveAsJson(GetPath());
        }

        public void SaveAsJson(string filePath)
        {
            lock (Lock)
            {
                // FileMode.Create truncates an existing file, and the shared Lock keeps this write
                // from overlapping a read in LoadFromJson.
                using (FileStream stream = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                using (var sw = new StreamWriter(stream))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    // Serializes the singleton, not this instance, so calling Save on a freshly
                    // deserialized object writes the current settings.
                    serializer.Serialize(sw, WMSConfiguration.Manager);
                }
            }
        }

        /// <summary>
        /// Loads the configuration from a json file
        /// </summary>
        /// <param name="filePath">The path to the json file</param>
        public WMSConfiguration LoadFromJson(string filePath)
        {
            try
            {
                // When the default path has no file yet, the current Manager settings are written
                // there before filePath is read.
                if (!File.Exists(GetPath()))
                {
                    Save();
                }

                if (File.Exists(filePath))
                {
                    lock (Lock)
                    {
                        using (FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            using (var reader = new StreamReader(stream))
                            {
                                var config = JsonConvert.DeserializeObject<CylaLia.ConfigurationWMS.WMSConfiguration>(reader.ReadToEnd());
                                if (config != null)
                                {
                                    return config;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or parse failure is logged and reported to the caller as null.
                _log.Error(ex);
            }

            return null;
        }

        public void ReloadConfiguration(WMSConfiguration config)
        {
            // The given instance becomes the singleton before saving, so Save writes it; if the
            // watcher is running, that write also raises its events and may reload the file into a
            // new instance.
            _manager = config;
            Save();
        }
    }
}
