/*
 * Reads a SAPbouiCOM matrix into a dictionary keyed by zero-based row position, with each row
 * mapping column IDs to their decoded values. It uses literal string search, not an XML parser.
 * GetMatrixRows takes the Rows section from GetXml, splits it into Row and then Column elements
 * with ExtractXmlElements, and ExtractMatrixColumns pairs each column's ID and Value text. Only
 * bare tags such as <Value> match, so tags with attributes or self-closing forms are not found.
 */
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.UI.Tools.Xml
{
    public class XmlMatrixTools
    {
        /// <summary>
        /// Returns each &lt;name&gt;...&lt;/name&gt; span in document order, tags included; e.g.
        /// "&lt;A&gt;1&lt;/A&gt;&lt;A&gt;2&lt;/A&gt;" with "A" gives "&lt;A&gt;1&lt;/A&gt;" and
        /// "&lt;A&gt;2&lt;/A&gt;".
        /// </summary>
        public static List<string> ExtractXmlElements(string xml, string xmlElement)
        {
            string startElement = string.Format("<{0}>", xmlElement);
            string endElement = string.Format("</{0}>", xmlElement);
            int startIndex = 0;
            int tempIndex = 0;
            int xmlLength = xml.Length;
            List<string> xmls = new List<string>(1);

            while (tempIndex < xmlLength)
            {
                startIndex = xml.IndexOf(startElement, tempIndex);
                if (startIndex == -1)
                    break;
                tempIndex = xml.IndexOf(endElement, startIndex) + endElement.Length;
                xmls.Add(xml.Substring(startIndex, tempIndex - startIndex));
            }

            return xmls;
        }

        private static Dictionary<string, string> ExtractMatrixColumns(List<string> xmls)
        {
            List<string> columnIDs = new List<string>(1);
            List<string> columnValues = new List<string>(1);
            foreach (string xml in xmls)
            {
                columnIDs.AddRange(ExtractXmlElements(xml,"ID"));
                columnValues.AddRange(ExtractXmlElements(xml,"Value"));
            }

            Dictionary<string, string> columns = new Dictionary<string, string>(1);

            int count = columnIDs.Count;
            int count2 = columnValues.Count;
            // IDs and values are paired by position, so a count mismatch yields an empty
            // dictionary instead of misaligned pairs.
            if (count != count2)
                return columns;

            for (int i = 0; i < count; i++)
            {
                // Strips the literal tags and HTML-decodes the value, e.g. "&amp;" becomes "&"; a
                // repeated ID makes Add throw.
                columns.Add(columnIDs[i].Replace("<ID>", "").Replace("</ID>", ""), System.Net.WebUtility.HtmlDecode(columnValues[i].Replace("<Value>", "").Replace("</Value>", "")));
            }
            return columns;
        }



        public static string GetXml(Matrix matrix)
        {
            string result = matrix.SerializeAsXML(BoMatrixXmlSelect.mxs_All);
            int startIndex = result.IndexOf("<Rows>");
            // The end index includes the closing tag, so the returned text is the whole
            // <Rows>...</Rows> element.
            int endIndex = result.IndexOf("</Rows>") + "</Rows>".Length;
            string data = result.Substring(startIndex, endIndex - startIndex);
            return data;
        }

        public static Dictionary<int, Dictionary<string, string>> GetMatrixRows(Matrix matrix)
        {
            var xml = GetXml(matrix);
            var rows = ExtractXmlElements(xml, "Row");
            var matrixRows = new Dictionary<int, List<string>>(1);
            int rowIndex = 0;
            foreach (var row in rows)
            {
                matrixRows.Add(rowIndex, ExtractXmlElements(row, "Column"));
                rowIndex++;
            }

            rowIndex = 0;
            Dictionary<int, Dictionary<string, string>> res = new Dictionary<int, Dictionary<string, string>>(1);
            foreach (var rowKey in matrixRows.Keys)
            {
                res.Add(rowIndex, ExtractMatrixColumns(matrixRows[rowKey]));
                rowIndex++;
            }

            return res;
        }
    }
}
