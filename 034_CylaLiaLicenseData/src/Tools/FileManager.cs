using System;
using System.Configuration;
using System.IO;

namespace CylaLia.License.Data.Tools
{
    /// <summary>
    /// Creates and names the licence server's data folders: base\CylaLia\License Server\sub... .
    /// The appSetting "dataFolder", when set, stands for base\CylaLia\License Server, so the server's
    /// files can be kept anywhere (it also takes the place of the Windows folder where there is none).
    /// </summary>
    public static class FileManager
    {
        public static string DataFolder = ConfigurationManager.AppSettings["dataFolder"];

        public static string ServerDataFolder
        {
            get { return CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "ServerData"); }
        }

        public static string CreateLicenceServiceDataDirectory(string baseDirectory, params string[] subDirectories)
        {
            string root = string.IsNullOrEmpty(DataFolder) ? Path.Combine(baseDirectory, "CylaLia", "License Server") : DataFolder;
            string path = Path.Combine(root, Path.Combine(subDirectories));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string CreateWindowsDataDirectory(string windowsDirectory, string subDirectory)
        {
            string root = string.IsNullOrEmpty(DataFolder) && !string.IsNullOrEmpty(windowsDirectory) ? windowsDirectory : CreateLicenceServiceDataDirectory(windowsDirectory);
            string path = Path.Combine(root, subDirectory);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
