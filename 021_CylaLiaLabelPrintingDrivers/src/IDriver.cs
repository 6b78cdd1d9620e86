using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// Contract of a printer driver plug-in. The service loads each dll from its Drivers folder
    /// and takes the first type implementing this (DriverManager); ProxyDriver.ZalviTix and
    /// CrystalDriver.CrystalDriver implement it. Members are those its callers use.
    /// </summary>
    public interface IDriver
    {
        string DriverName { get; set; }
        string ShortDriverName { get; set; }
        /// <summary>
        /// Set by the loader to the dll's file name.
        /// </summary>
        string DriverFileName { get; set; }
        string TestReportFile { get; set; }
        /// <summary>
        /// The settings the driver offers, with their defaults; printers store one value each.
        /// </summary>
        List<IDriverProperty> DriverSettings { get; set; }

        PrintResult Print(Report report, RunParameters parameters, IList<IDriverProperty> dp);
        PrintResult Print(Report report, RunParameters parameters, List<KeyValuePair<string, string>> repParameters, string connection, IList<IDriverProperty> dp);
        PrintResult Test(string printercode, string reportpath);
    }
}
