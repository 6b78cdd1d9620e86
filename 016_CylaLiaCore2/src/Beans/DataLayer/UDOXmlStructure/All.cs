/*
 * Maps an XML Schema <all> element for XmlSerializer, keeping its <element> children as a list;
 * the PostSharp Log aspect logs member calls.
 */
namespace CylaLia.Core2.Beans.DataLayer.UDOXmlStructure
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using PostSharp.Patterns.Diagnostics;

    [XmlRoot(ElementName = "all", Namespace = "http://www.w3.org/2001/XMLSchema")]
    [Log]
    public class All
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Element> element;

        /// <summary>
        /// Each &lt;element&gt; child becomes one entry, in document order; the list is null until
        /// assigned.
        /// </summary>
        [XmlElement(ElementName = "element", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public List<Element> Element
        {
            get
            {
                return element;
            }

            set
            {
                element = value;
            }
        }
        public All()
        {
        }
    }
}
