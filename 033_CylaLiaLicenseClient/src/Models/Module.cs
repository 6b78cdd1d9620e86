/*
 * XML-mapped record whose type, quantity, validFrom and validTo values are read from attributes of
 * the element.
 */
using System;
using System.Xml.Serialization;

namespace CylaLia.License.Client.Models
{
    public class Module
    {
        [XmlAttribute("type")]
        public string ModuleType { get; set; }
        [XmlAttribute("quantity")]
        public int Quantity { get; set; }
        [XmlAttribute("validTo")]
        public DateTime ValidTo { get; set; }
        [XmlAttribute("validFrom")]
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// Excluded from XML, so after deserialization it stays 0 until code sets it.
        /// </summary>
        [XmlIgnore]
        public int UsedLicences { get; set; }
    }
}
