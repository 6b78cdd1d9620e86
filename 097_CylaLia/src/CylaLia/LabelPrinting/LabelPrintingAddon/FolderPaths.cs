/*
 * Resolves the addon folder under the machine-wide application data directory, returning it as the
 * log folder or as the path of config.txt inside it. Either property creates the folder when
 * absent, so neither needs the other called first.
 */
using System;
using System.IO;

namespace CylaLia.LabelPrinting.LabelPrintingAddon
{
    public class FolderPaths
    {
        private static string givendir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing");
        private string sapdir = Path.Combine(givendir, "SAPPrintingAddon");
        private string config = "config.txt";

        public string GetLogDir
        {
            get
            {
                if (!Directory.Exists(sapdir))
                {
                    // CreateDirectory also creates any missing parent folders, including the one
                    // held in givendir.
                    Directory.CreateDirectory(sapdir);
                }
                return sapdir;
            }
        }

        public string GetConfigPath
        {
            get
            {
                if (!Directory.Exists(sapdir))
                {
                    Directory.CreateDirectory(sapdir);
                }
                return Path.Combine(sapdir, config);
            }
        }
    }
}
