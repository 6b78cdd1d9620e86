using System;
using System.IO;

namespace CrystalDriver
{
    /// <summary>
    /// The driver's folders under the service's machine-wide data folder.
    /// </summary>
    public static class FolderPaths
    {
        /// <summary>
        /// The folder a driver writes its reports to: Reports/&lt;driver&gt; in the service's data folder
        /// (for "Crystal" the folder the service reads the generated PDFs from), made when missing.
        /// </summary>
        public static string ReportDir(string driverName)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "CylaLia", "CT Label Printing", "Reports", driverName);
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
