namespace CylaLia.Core2.Beans.DataLayer.UDOXmlStructure
{
    using System.Xml.Serialization;

    /// <summary>
    /// Maps an xs:element: its name, type and minOccurs, and the nested complex type of a field
    /// that links to another table.
    /// </summary>
    [XmlRoot(ElementName = "element", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public class Element
    {
        [XmlElement(ElementName = "complexType", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public ComplexType ComplexType { get; set; }

        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlAttribute(AttributeName = "minOccurs")]
        public string MinOccurs { get; set; }

        public Element()
        {
        }
    }
}
