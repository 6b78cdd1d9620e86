/*
 * Builds well-known paths under the machine-wide common application data folder, in the subtree
 * CylaLia\CT Label Printing\<folder>. Each property calls CreateFolder to ensure its folder exists
 * and then appends a file or subfolder name. The final file or subfolder is never created.
 */
using System;
using System.IO;

namespace CylaLia.LabelPrinting.Core.Tools
{
    public  class FoldersAndFiles
   {
        public  static string DataPath
        {
            get
            {
                string app = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(CreateFolder(app, @"Profiles"), "da.xml");
            }
        }
        public static string LanguagesPath
        {
            get
            {
                string app = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(CreateFolder(app, @"Profiles"), "Languages");
            }
        }
        public static string MappingParametesFile
        {
            get
            {
                string app = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(CreateFolder(app, @"Config"), "MappingParameters.xml");
            }
        }
        public static string ReportsCrystalPath
        {
            get
            {
                string app = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                return Path.Combine(CreateFolder(app, @"Reports"), "Crystal");
            }
        }
        /// <summary>
        /// If app is "&lt;app&gt;" and foldername is "Reports", the result is
        /// "&lt;app&gt;\CylaLia\CT Label Printing\Reports". The levels are created one by one only
        /// when that final folder is missing, and the returned string is built separately from the
        /// same parts.
        /// </summary>
        public static string CreateFolder(string app, string foldername)
        {
            string return_folder = Path.Combine(app, "CylaLia\\CT Label Printing", foldername);
            if (!System.IO.Directory.Exists(return_folder))
            {
                string CylaLia = Path.Combine(app, "CylaLia");
                if (!System.IO.Directory.Exists(CylaLia))
                {
                    System.IO.Directory.CreateDirectory(CylaLia);
                }
                string NorraZoPrinting = Path.Combine(CylaLia, "CT Label Printing");
                if (!System.IO.Directory.Exists(NorraZoPrinting))
                {
                    System.IO.Directory.CreateDirectory(NorraZoPrinting);
                }
                string foldernamevalue = Path.Combine(NorraZoPrinting, foldername);
                if (!System.IO.Directory.Exists(foldernamevalue))
                {
                    System.IO.Directory.CreateDirectory(foldernamevalue);
                }
            }
            return return_folder;
        }
    }

}
