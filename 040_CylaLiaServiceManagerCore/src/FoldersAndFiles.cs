/*
 * Returns the path of the XML configuration file in the common application data folder and makes
 * sure its folder exists every time the path is read.
 */
using System;
using System.IO;

namespace CylaLia.ServiceManager.Core
{
    class FoldersAndFiles
    {

        public static string ConfigParametersFile
        {

            get
            {
                string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string configFilePath = System.IO.Path.Combine(commonPath, "CylaLia", "License Server", "ServerData");
                // DirectoryInfo.Create does nothing when the folder already exists, so reading the
                // path again and again is harmless.
                new DirectoryInfo(configFilePath).Create();
                configFilePath = System.IO.Path.Combine(configFilePath, "ConfigSettings.xml");
                return configFilePath;
            }
        }





    }
}
