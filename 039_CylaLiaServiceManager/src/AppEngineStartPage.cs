using System;
using System.Configuration;
using Microsoft.Win32;

namespace CylaLia.ServiceManager
{
    /// <summary>
    /// The web start page of an AppEngine service, which the Settings button opens instead of a
    /// settings program. The address is read the way the settings programs read the licence
    /// server's: the service's ImagePath from the registry, then appSetting "address" of its
    /// exe.config. A missing key, file or setting throws ("error accessing the AE configuration
    /// file"); an empty address gives null ("AppEngine service not responding").
    /// </summary>
    public class AppEngineStartPage
    {
        private static string serviceName;

        public static bool IsAppEngine(string name)
        {
            if (!name.StartsWith("AppEngine", StringComparison.InvariantCultureIgnoreCase))
                return false;
            serviceName = name;
            return true;
        }

        public string GetStartPage()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\services\\" + serviceName);
            string exePath = key.GetValue("ImagePath").ToString().Trim('"');
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(exePath);
            string address = configuration.AppSettings.Settings["address"].Value;
            return string.IsNullOrEmpty(address) ? null : address;
        }
    }
}
