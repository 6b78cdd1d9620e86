/*
 * Maps an XML Schema <complexType> element for XmlSerializer, which fills its <all> and <sequence>
 * children from the matching elements in the schema namespace; the PostSharp Log aspect logs
 * member calls.
 */
namespace CylaLia.Core2.Beans.DataLayer.UDOXmlStructure
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    using PostSharp.Patterns.Diagnostics;
    [XmlRoot(ElementName = "complexType", Namespace = "http://www.w3.org/2001/XMLSchema")]
    [Log]
    public class ComplexType
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private All all;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Sequence sequence;

        /// <summary>
        /// Null when the XML has no &lt;all&gt; child; nothing here stops this and Sequence from
        /// both being set.
        /// </summary>
        [XmlElement(ElementName = "all", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public All All
        {
            get
            {
                return all;
            }

            set
            {
                all = value;
            }
        }

        [XmlElement(ElementName = "sequence", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public Sequence Sequence
        {
            get
            {
                return sequence;
            }

            set
            {
                sequence = value;
            }
        }

        public ComplexType()
        {
        }
    }
}
