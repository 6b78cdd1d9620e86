/*
 * Parses XML text and reads values from its "row" elements by matching a field's property name
 * against "uid" elements. LoadXML must run first, through the string constructor or directly,
 * because rows stays null until then.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    internal class XMLDbDatasourceManager
    {
        public bool Loaded { get; private set; }
        #region constructors

        public XMLDbDatasourceManager(string xml)
        {
            LoadXML(xml);
        }
        public XMLDbDatasourceManager()
        {
            Loaded = false;
        }

        #endregion
        public void LoadXML(string xmlContent)
        {
            document = XDocument.Parse(xmlContent);
            // Every "row" at any depth is collected in document order, so rowIndex counts nested
            // rows too.
            rows = document.Descendants("row").ToList();
            Loaded = true;
        }

        XDocument document { get; set; } = null;
        internal List<XElement> rows { get; set; } = null;
        public string GetDbDatasourceValue(FieldRepresentation field, int rowIndex)
        {
            // The first matching "uid" wins; an index outside rows throws.
            var value = rows[rowIndex].Descendants("uid").Where(p => p.Value == field.PropertyName).FirstOrDefault();
            if (value == null) return string.Empty;

            // The result comes from a "value" element sharing the matched uid's parent.
            var parent = value.Parent.Element("value");

            if (parent == null) return string.Empty;

            var result = parent.Value;
            return result;
        }
    }
}
