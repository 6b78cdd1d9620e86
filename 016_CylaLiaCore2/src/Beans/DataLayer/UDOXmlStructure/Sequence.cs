namespace CylaLia.Core2.Beans.DataLayer.UDOXmlStructure
{
    using System.Xml.Serialization;

    /// <summary>
    /// Maps an xs:sequence holding one element.
    /// </summary>
    [XmlRoot(ElementName = "sequence", Namespace = "http://www.w3.org/2001/XMLSchema")]
    public class Sequence
    {
        [XmlElement(ElementName = "element", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public Element Element { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, so keep this one even though it
        /// is empty.
        /// </summary>
        public Sequence()
        {
        }
    }
}
