
/*
 * One mapping parameter as stored in the mappings XML: name, description, type and optional SQL
 * are written as elements, while the two XmlIgnore members stay out of the file.
 */
using System;
using System.Xml.Serialization;

namespace CylaLia.LabelPrinting.Core.Models
{
    [Serializable]
    public class ParametersModel
    {
        [XmlElement("Name")]
        public string PropertyName { get; set; }

        [XmlElement("Description")]
        public string PropertyDescription { get; set; }

        [XmlElement("Type")]
        public string PropertyType { get; set; }

        [XmlElement("SQL")]
        public string Sql { get; set; }

        /// <summary>
        /// Display text built from name and description; for example, Name ItemCode with
        /// Description Item Code gives "ItemCode (Item Code)".
        /// </summary>
        [XmlIgnore]
        public string WpfDisplay => $"{ PropertyName } ({ PropertyDescription })";

        [XmlIgnore]
        public object DynamicPropertyType { get; set; }
    }
}
