using System;
using System.Xml.Serialization;

namespace CylaLia.License.Data
{
    /// <summary>
    /// One seat block of a terminal/plugin licence file (element ServerLicense).
    /// </summary>
    public class ServerLicenses
    {
        [XmlAttribute]
        public string Module { get; set; }
        [XmlAttribute]
        public string LicenseType { get; set; }
        [XmlAttribute]
        public int Quantity { get; set; }
        [XmlAttribute]
        public DateTime ValidFrom { get; set; }
        [XmlAttribute]
        public DateTime ValidTo { get; set; }
    }
}
