using System;

namespace CylaLia.LabelPrinting.Drivers
{
    /// <summary>
    /// The label design handed to a driver: its name and the file's bytes (or a path written as
    /// bytes). The gateway driver sends it as XML, so it keeps a parameterless constructor.
    /// </summary>
    [Serializable]
    public class Report
    {
        public Report()
        {
        }

        public Report(string reportName, byte[] reportFile)
        {
            ReportName = reportName;
            ReportFile = reportFile;
        }

        public string ReportName { get; set; }
        public byte[] ReportFile { get; set; }
    }
}
