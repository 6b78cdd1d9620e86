/*
 * Finds label printer drivers by scanning a Drivers folder for DLL files and creating, by
 * reflection, one IDriver from each assembly that holds an implementation. The constructor loads
 * them at once, and UpdateSettings scans again. The lookup methods search the resulting list in
 * load order and return null when nothing matches. GetDriverDlls reads driver names from the
 * database instead of from the loaded list.
 */
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Drivers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CylaLia.LabelPrinting.API
{
    public class DriverManager : SingletonBaseClass<DriverManager>
    {
        public String DriversPath
        {
            get
            {
                // The folder next to the running assembly wins. For an assembly in app\bin,
                // app\bin\Drivers is used if it exists, otherwise app\Drivers.
                var executingDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                if (Directory.Exists(Path.Combine(executingDirectory, "Drivers"))) return Path.Combine(executingDirectory, "Drivers");
                else
                    return Path.Combine(Directory.GetParent(executingDirectory).FullName, "Drivers");
            }
        }

        /// <summary>
        /// Files in this list are skipped during scanning. The name match is exact and
        /// case-sensitive, so "bxllib.dll" would still be loaded.
        /// </summary>
        private IList<string> HelperDlls;
        private List<IDriver> SupportedDrivers;

        public DriverManager()
        {
            SupportedDrivers = new List<IDriver>();
            HelperDlls = new List<string>();
            HelperDlls.Add("BXLLIB.dll");
            LoadAllDriversFromPath();
        }


        /// <summary>
        /// Each driver is tested on its full name and then its short name before the next one is
        /// tried. The first driver to match either name wins.
        /// </summary>
        public IDriver GetDriver(String printerType)
        {
            foreach (var driver in SupportedDrivers)
            {
                if (driver.DriverName == printerType)
                    return driver;
                if (driver.ShortDriverName == printerType)
                    return driver;
            }
            return null;
        }

        public IDriver GetDriverFromFilename(String filename)
        {
            foreach (var driver in SupportedDrivers)
            {
                // Unlike GetDriver, this comparison ignores case, so "Driver.DLL" matches
                // "driver.dll".
                if (driver.DriverFileName.Equals(filename, StringComparison.CurrentCultureIgnoreCase))
                    return driver;
            }
            return null;
        }

        public void UpdateSettings()
        {
            PrintingServiceLog.Instance.Logger.Trace(PrintingServiceLog.Instance.PrepareTraceStatement("Updating drivers", "LoadAllDriversFromPath"));
            LoadAllDriversFromPath();
        }

        public void LoadAllDriversFromPath()
        {
            String actualPath = DriversPath;
            try
            {
                // The exception is caught at once and only logged. The separate check below then
                // decides whether scanning happens.
                if (!Directory.Exists(actualPath)) throw new DirectoryNotFoundException($"Folder {actualPath} does not exist");
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex), $"Can't copy driver dll to {DriversPath}");
            }

            // When the folder is missing, the list is not cleared, so drivers from an earlier load
            // remain available.
            if (Directory.Exists(actualPath))
            {
                string[] DLLFiles = Directory.GetFiles(actualPath, "*.dll");
                SupportedDrivers.Clear();
                foreach (string DLLFile in DLLFiles)
                {
                    if (HelperDlls.Contains(Path.GetFileName(DLLFile))) continue;
                    IDriver driver = TryGetDriverImplementation(DLLFile);
                    if (driver != null)
                    {
                        // The file name is set here after creation, which GetDriverFromFilename
                        // depends on.
                        driver.DriverFileName = Path.GetFileName(DLLFile);
                        // The list is cleared before loading, so calling this again through
                        // UpdateSettings replaces the drivers already loaded.
                        // Lookups still return the first match.
                        SupportedDrivers.Add(driver);
                    }
                }
            }
        }

        private IDriver TryGetDriverImplementation(String FilePath)
        {
            try
            {
                PrintingServiceLog.Instance.Logger.Trace(PrintingServiceLog.Instance.PrepareTraceStatement("Try Implementation of IDriver " + FilePath, "IDrver found"));

                var assembly = Assembly.LoadFile(FilePath);

                // Only the first type assignable to IDriver is created; any other implementing
                // types in the same assembly are ignored.
                foreach (Type type in assembly.GetTypes())
                {
                    if (typeof(IDriver).IsAssignableFrom(type))
                    {
                        // If the type has no parameterless constructor, ctor is null and Invoke
                        // throws. The catch below logs the error and returns null, so the file is
                        // skipped.
                        ConstructorInfo ctor = type.GetConstructor(new Type[0]);
                        var instance = ctor.Invoke(null);
                        return instance as IDriver;
                    }
                }
                PrintingServiceLog.Instance.Logger.Trace(PrintingServiceLog.Instance.PrepareTraceStatement("Implementation of IDriver was not found in " + FilePath, "IDrver not found"));

                return null;
            }
            catch (Exception ex)
            {
                // Load and type-loading errors end here too, so one bad DLL never stops the scan
                // of the rest.
                PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex), $"Couldn't load a driver {FilePath}");
                return null;
            }
        }

        public List<String> GetDriverNames()
        {
            List<String> drivernames = new List<String>();
            SupportedDrivers.ForEach(d =>
            {
                drivernames.Add(d.DriverName);
            });

            return drivernames;
        }

        public String[] GetDriverDlls(IDbService dbService)
        {
            // Rows with a null or empty driver name are dropped. Duplicate names are kept, and the
            // result is independent of which drivers actually loaded.
            return dbService.GetObjects<Core.Database.Models.PrinterTypeTR>(new Core.Database.DataStructure.DbParameters()).Where(w => !string.IsNullOrEmpty(w.PrinterDriverName)).Select(c => c.PrinterDriverName).ToArray();
        }
    }
}
