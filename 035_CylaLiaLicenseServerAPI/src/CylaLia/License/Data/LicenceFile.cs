using System;
using System.Xml.Serialization;
using CylaLia.License.Client.Models;

namespace CylaLia.License.Data
{
    /// <summary>
    /// A signed PF/SAP add-on licence file as the vendor issues it (the XML signature sits inside the
    /// document and is checked before it is read).
    /// </summary>
    public class LicenceFile
    {
        [XmlAttribute]
        public string Uid { get; set; }
        public string HardwareKey { get; set; }
        public string InstallationNumber { get; set; }
        public string Product { get; set; }
        public string SapVersion { get; set; }
        public string Localization { get; set; }
        [XmlArrayItem("Module")]
        public Module[] Modules { get; set; }
        public LicenseMaintenance LicenseMaintenance { get; set; }
    }

    public class LicenseMaintenance
    {
        [XmlAttribute]
        public string MaintenanceType { get; set; }
        [XmlAttribute]
        public DateTime ValidFrom { get; set; }
        [XmlAttribute]
        public DateTime ValidTo { get; set; }
    }
}
