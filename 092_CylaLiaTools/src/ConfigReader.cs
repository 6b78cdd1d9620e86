/*
 * Opens the WMS server configuration. It prefers a shared config file under the machine-wide
 * application data folder and otherwise falls back to the running program's own config file.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace CylaLia.Tools
{
    public class ConfigReader
    {
        /// <summary>
        /// The path is built once when the type is first used, so a config file created later is
        /// picked up but a change of folder is not.
        /// </summary>
        static string wmsServerConfigPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia\\CylaLia WMS\\Server\\wmsServerConfig.config");

        public static System.Configuration.Configuration GetWMSConfig()
        {
            System.Configuration.Configuration config = null;
            if (File.Exists(wmsServerConfigPath))
            {
                ExeConfigurationFileMap configFileMap = new ExeConfigurationFileMap();
                configFileMap.ExeConfigFilename = wmsServerConfigPath;
                config = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            }
            else
            {
                // The path of the entry assembly's first module is passed, and
                // OpenExeConfiguration reads the ".config" file that sits next to it.
                config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);

            }
            return config;
        }
    }
    
}
