/*
 * Resolves file-system locations for the program: the application directory, workflow,
 * business-object and image folders, translation files, build output folders, and data folders
 * under the machine-wide application data folder. Most lookups first choose a "Customization"
 * subfolder of the application directory when it exists, and otherwise the application directory
 * itself. They then return a more specific folder if it is present, or else a default path. Only
 * GetImagesFolder creates a directory. The other methods just return paths, which may not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;

namespace CylaLia.Tools
{
    #region FileTools
    public class FileTools
    {
        /// <summary>
        /// Returns the directory of the entry assembly's first module. When GetEntryAssembly
        /// returns null, as it does when managed code is hosted by unmanaged code, it uses the
        /// directory of the assembly that called this method with "..\" appended, left as an
        /// unresolved relative segment.
        /// </summary>
        public static string GetApplicationDirectory()
        {
            if (Assembly.GetEntryAssembly() != null)
                return Path.GetDirectoryName(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);
            else
                return Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().GetModules()[0].FullyQualifiedName), "..\\");
        }

        /// <summary>
        /// Prefers Workflows\{width}x{height}\{platform} under the customization root, for example
        /// 240 and 320 with platform "P" gives &lt;root&gt;\Workflows\240x320\P. If that folder is
        /// missing it returns Workflows\Default\{platform} without checking that this one exists.
        /// </summary>
        public static string GetWorkflowFolder(int screenWidth, int screenHeight, string platform="")
        {
            // The customization root is the Customization subfolder if it exists, else the
            // application directory. GetBusinessObjectsFolder, GetImagesFolder and GetImagePath
            // make the same choice.
            string workflowDir = Path.Combine(GetApplicationDirectory(), "Customization");
            if (!Directory.Exists(workflowDir))
                workflowDir = GetApplicationDirectory();
            string wfFolder = Path.Combine(workflowDir, string.Format("Workflows\\{0}x{1}", screenWidth, screenHeight));
            // With the default empty platform, Path.Combine returns wfFolder unchanged, so only
            // the resolution folder is tested.
            wfFolder = Path.Combine(wfFolder, platform);
            if (Directory.Exists(wfFolder))
                return wfFolder;

            wfFolder = Path.Combine(workflowDir, "Workflows\\Default");
            wfFolder = Path.Combine(wfFolder, platform);
            return wfFolder;                
        }

        /// <summary>
        /// Search order is BusinessObjects next to the calling assembly's module, then under the
        /// customization root, then in the parent of the calling assembly's directory. When none of
        /// these exists it still returns the customization-root candidate.
        /// </summary>
        public static string GetBusinessObjectsFolder()
        {
            string bodCustDir = Path.Combine(GetApplicationDirectory(), "Customization");
            if (!Directory.Exists(bodCustDir))
                bodCustDir = GetApplicationDirectory();

            // GetCallingAssembly is the assembly that invoked this method, which can differ from
            // the entry assembly used by GetApplicationDirectory.
            string bodDir = Path.GetDirectoryName(Assembly.GetCallingAssembly().GetModules()[0].FullyQualifiedName);
            bodDir = Path.Combine(bodDir, "BusinessObjects");
            if (Directory.Exists(bodDir))
                return bodDir;

            string bodCustDirRes = Path.Combine(bodCustDir, "BusinessObjects");
            if (Directory.Exists(bodCustDirRes))
                return bodCustDirRes;


            bodDir = Path.GetDirectoryName(Assembly.GetCallingAssembly().GetModules()[0].FullyQualifiedName);
            bodDir = Path.Combine(bodDir, @"..\", "BusinessObjects");
            if (Directory.Exists(bodDir))
                return bodDir;
            return bodCustDirRes;
        }

        /// <summary>
        /// Unlike GetImagePath, this creates the Images folder when it is absent, so the returned
        /// folder exists after the call.
        /// </summary>
        public static string GetImagesFolder()
        {
            string imagesDir = Path.Combine(GetApplicationDirectory(), "Customization");
            if (!Directory.Exists(imagesDir))
                imagesDir = GetApplicationDirectory();
            imagesDir = Path.Combine(imagesDir, "Images");
            if (!Directory.Exists(imagesDir))
                Directory.CreateDirectory(imagesDir);
            return imagesDir;
        }

        /// <summary>
        /// Builds the path only, without checking that the file exists. For example imageName
        /// "logo" with the default type gives &lt;root&gt;\Images\logo.png.
        /// </summary>
        public static string GetImagePath(string imageName, string fileType = "png")
        {
            string imagesDir = Path.Combine(GetApplicationDirectory(), "Customization");
            if (!Directory.Exists(imagesDir))
                imagesDir = GetApplicationDirectory();
            return Path.Combine(imagesDir, string.Format("Images\\{0}.{1}", imageName, fileType));
        }

        /// <summary>
        /// Looks in the application directory's Translations folder, not the customization root. A
        /// missing {language}.translations falls back to en.translations, which is returned even if
        /// it is absent too.
        /// </summary>
        public static string GetDefaultTranslationFile(string language)
        {
            string globalDir = GetApplicationDirectory();
            string fileName = Path.Combine(globalDir, string.Format("Translations\\{0}.translations", language));
            if (!File.Exists(fileName))
                fileName = Path.Combine(globalDir, string.Format("Translations\\en.translations", language));//use default
            return fileName;
        }

        /// <summary>
        /// The three build folders sit under wwwroot\Builds in the application directory and are
        /// neither checked nor created.
        /// </summary>
        public static string GetAndroidBuildsDirectory() {
            return Path.Combine(GetApplicationDirectory(), "wwwroot\\Builds\\AndroidBuilds");
        }

        public static string GetDesktopBuildsDirectory()
        {
            return Path.Combine(GetApplicationDirectory(), "wwwroot\\Builds\\DesktopBuilds");
        }

        public static string GetWinCEBuildsDirectory()
        {
            return Path.Combine(GetApplicationDirectory(), "wwwroot\\Builds\\WindowsCEBuilds");
        }

        /// <summary>
        /// Machine-wide data root under CommonApplicationData. The draft folders below spell out
        /// subfolders of it in full, and the log and customized translation paths are combined onto
        /// it.
        /// </summary>
        public static string DataFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia\\CylaLia WMS\\Server");
            }
        }

        public static string DraftDataFolder
        {
            get
            {                
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia\\CylaLia WMS\\Server\\DraftData\\List");
            }
        }

        public static string DraftWorkingFolder
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia\\CylaLia WMS\\Server\\DraftData\\Working");
            }
        }

        /// <summary>
        /// Result is DataFolder\{company}\PickReceiptLog\{docEntry}, with both arguments inserted
        /// as given.
        /// </summary>
        public static string PickReceiptLogFolder(string company, string docEntry)
        {
            // Company, DocEntry      
            return Path.Combine(DataFolder, string.Format("{0}\\PickReceiptLog\\{1}", company, docEntry));
        }

        /// <summary>
        /// Returns an empty string, not null, when no override exists.
        /// Translator.LoadTranslationFile skips empty names, so no customization is then applied.
        /// </summary>
        public static string GetCustomizedTranslationFile(string language)
        {            
            string customFile = Path.Combine(DataFolder, string.Format("Translations\\{0}.translations", language));
            if (File.Exists(customFile))
                return customFile;
            return "";            
        }

        /// <summary>
        /// Reads the whole file into memory. A missing file yields an empty string, just as an
        /// existing empty file does.
        /// </summary>
        public static string GetFileAsBase64(string path)
        {
            if (File.Exists(path))            
                return Convert.ToBase64String(File.ReadAllBytes(path)); 
            return "";
        }
    }
    #endregion
}
