/*
 * Builds the application's folder tree under a given root, creating each missing level in turn,
 * and gives the Crystal reports path inside the shared application data folder.
 */
using System;
using System.IO;

namespace CylaLia.LabelPrinting.API.Tools
{
    public class FoldersAndFiles
    {
        /// <summary>
        /// Creates the folder chain under common application data when missing and returns
        /// ...\CylaLia\CT Label Printing\Reports\Crystal.
        /// </summary>
        public static string ReportsCrystalPath
        {
            get
            {
                var AppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(CreateFolder(AppData, "Reports"), "Crystal");

            }
        }

        public static string CreateFolder(string app, string foldername)
        {
            // The returned path stops at the named folder. The extra Crystal level created below
            // is not part of it, which is why ReportsCrystalPath appends Crystal again.
            var path = Path.Combine(app, @"CylaLia\CT Label Printing", foldername);
            var compPath = Path.Combine(app, @"CylaLia");
            // Each level is checked and created on its own; the checks only skip levels that
            // already exist.
            if (!Directory.Exists(compPath))
            {
                Directory.CreateDirectory(compPath);
            }
            var appPath = Path.Combine(compPath, "CT Label Printing");
            if (!Directory.Exists(appPath))
            {
                Directory.CreateDirectory(appPath);
            }
            var templatesPath = Path.Combine(appPath, foldername);
            if (!Directory.Exists(templatesPath))
            {
                Directory.CreateDirectory(templatesPath);
            }
            var pagesPath = Path.Combine(templatesPath, "Crystal");
            if (!Directory.Exists(pagesPath))
            {
                Directory.CreateDirectory(pagesPath);
            }
            return path;
        }
    }
}
