/*
 * Reads a UDO's header table and child tables from the database and turns the rows into XML that a
 * UDOBean can load. GetXml builds that XML for a single key directly, renaming each row element
 * after the UDO or after its child table. GetBulkObjects first has BuildXmlTransformationIput
 * gather header and child rows for many keys into one Input document. It then runs that document
 * through an embedded XSLT, picked by whether the UDO is a document or master data. Finally it
 * splits the output per header element and loads each one into a fresh bean from CoreManager,
 * passing a flag that says whether the rows came from a SQLRecordset.
 */
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Xsl;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core2.DI.Database.SQL;

namespace CylaLia.Core2.Beans.Tools
{
    public class BulkUdoConverter
    {
        private static int co = 1;

        /// <summary>
        /// Returns a document whose header rows are renamed to the UDO name, each with one
        /// "&lt;child&gt;Collection" element per child table holding that table's rows renamed to
        /// the table key. Throws the no-matching-records COMException when the header query returns
        /// no rows.
        /// </summary>
        internal static XDocument GetXml(string Token, UDOBean udo, string key)
        {
            XDocument inDoc = new XDocument();
            bool isMasterdata = (udo.DocumentType != UDOTypes.Document);
            // Document UDOs are keyed by DocEntry and all other UDO types by Code; the child
            // tables are filtered on the same column.
            string keyName = udo.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
            string udoname = udo.udoinformation.UdoName;

            // The key keeps its string form for master data and is converted for documents, so
            // "42" becomes the integer 42 before it is bound; a non-numeric document key makes
            // Convert.ToInt32 throw.
            dynamic localkey;
            if (isMasterdata)
                localkey = key;
            else
                localkey = Convert.ToInt32(key);


            QueryManager qm = new QueryManager();
            qm.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", udo.TableName, keyName);
            qm.AddParameter("Collection", localkey);
            qm.Execute(Token);
            // SQLRecordset results are rendered with GetAsXmlForUdo and any other recordset with
            // GetAsXML; only the "row" elements are taken from either.
            XDocument headerdoc = XDocument.Parse(qm.IsSQLRecordset == true ? (qm.RecordSet as SQLRecordset).GetAsXmlForUdo() : qm.RecordSet.GetAsXML());
            XElement[] headerElements = headerdoc.Descendants().Where((p) => p.Name.LocalName == "row").ToArray();
            foreach (XElement element in headerElements)
            {
                element.Name = udo.udoinformation.UdoName;
            }
            // No header row: the key is reported missing as the DI API reports it.
            if (headerElements.Length == 0)
                throw new System.Runtime.InteropServices.COMException("No matching records found", UDOBean.NoMatchingRecords);
            inDoc.Add(headerElements);

            // Child collections hang under the first header element.
            XElement docroot = inDoc.Elements().First();
            foreach (var item in udo.ChildDictionary)
            {
                // The collection wrapper is added even when the child table has no rows, so every
                // child table appears in the output.
                XElement root = new XElement(string.Format("{0}Collection", item.Key));
                docroot.Add(root);

                // The same QueryManager is reused for each child table, with its command text and
                // Collection parameter set again before every Execute.
                qm.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", item.Key, keyName);
                qm.AddParameter("Collection", localkey);
                qm.Execute(Token);
                if (qm.RecordSet.RecordCount > 0)
                {
                    XDocument detailDoc = XDocument.Parse(qm.IsSQLRecordset == true ? (qm.RecordSet as SQLRecordset).GetAsXmlForUdo() : qm.RecordSet.GetAsXML());
                    XElement[] detailElements = detailDoc.Descendants().Where((p) => p.Name.LocalName == "row").ToArray();
                    foreach (XElement element in detailElements)
                    {
                        element.Name = item.Key;
                    }
                    root.Add(detailElements);
                }

            }

            return inDoc;
        }

        /// <summary>
        /// Builds an Input element with Key and HeaderObject attributes, a Collections list
        /// describing each child table, and a Data element holding the raw rows. For a child table
        /// key X, the entry is OutputColl "XCollection", Input "XS", ElName "X", and X's rows sit
        /// under an "XS" element in Data.
        /// </summary>
        private static XDocument BuildXmlTransformationIput<T>(string Token, string type, IEnumerable<T> keys, out bool isMasterData, out bool wellFormatted)
        {
            XDocument outDoc = new XDocument();

            var udo = CoreManager.GetUDO(Token, type) as UDOBean;
            isMasterData = (udo.DocumentType != UDOTypes.Document);
            string keyName = udo.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
            string objectName = udo.udoinformation.UdoName;
            XElement inputElement = new XElement("Input");
            inputElement.Add(new XAttribute("Key", keyName));
            inputElement.Add(new XAttribute("HeaderObject", objectName));
            XElement collections = new XElement("Collections");

            foreach (var item in udo.ChildDictionary)
            {
                XElement el = new XElement("Collection");
                el.Add(new XAttribute("OutputColl", string.Format("{0}Collection", item.Key)));
                el.Add(new XAttribute("Input", string.Format("{0}S", item.Key)));
                el.Add(new XAttribute("ElName", string.Format("{0}", item.Key)));
                collections.Add(el);
            }

            inputElement.Add(collections);
            XElement data = new XElement("Data");
            inputElement.Add(data);

            QueryManager qm = new QueryManager();
            qm.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", udo.TableName, keyName);
            // All requested keys go into one query through the value GenerateSqlInStatment builds
            // from them.
            qm.AddParameter("Collection", QueryManager.GenerateSqlInStatment<T>(keys));
            qm.Execute(Token);
            // Reports whether the rows came from a SQLRecordset, so the caller can tell
            // LodFormXmlDocument which XML format it is reading.
            wellFormatted = qm.IsSQLRecordset;
            XDocument headerdoc = XDocument.Parse(qm.IsSQLRecordset == true ? (qm.RecordSet as SQLRecordset).GetAsXmlForUdo() : qm.RecordSet.GetAsXML());
            XElement header = new XElement(udo.udoinformation.UdoName);
            // Unlike GetXml, the rows keep their source element name here; the stylesheet receives
            // them as they are.
            XElement[] headerElements = headerdoc.Descendants().Where((p) => p.Name.LocalName == "row").ToArray();
            header.Add(headerElements);
            data.Add(header);

            foreach (var item in udo.ChildDictionary)
            {
                XElement detail = new XElement(string.Format("{0}S", item.Key));
                data.Add(detail);

                qm.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", item.Key, keyName);
                qm.AddParameter("Collection", QueryManager.GenerateSqlInStatment<T>(keys));
                qm.Execute(Token);
                if (qm.RecordSet.RecordCount > 0)
                {
                    XDocument detailDoc = XDocument.Parse(qm.IsSQLRecordset == true ? (qm.RecordSet as SQLRecordset).GetAsXmlForUdo() : qm.RecordSet.GetAsXML());
                    XElement[] detailElements = detailDoc.Descendants().Where((p) => p.Name.LocalName == "row").ToArray();
                    detail.Add(detailElements);
                }

            }

            outDoc.Add(inputElement);
            return outDoc;
        }

        /// <summary>
        /// Loads and compiles the chosen stylesheet on every call, then writes the result of
        /// transforming the input root into a new document.
        /// </summary>
        private static XDocument Transform(XDocument inDoc, bool ismasterdata)
        {
            XslCompiledTransform xsl = new XslCompiledTransform();
            XDocument outDoc = new XDocument();

            Assembly ass = Assembly.GetAssembly(typeof(BulkUdoConverter));
            Stream transformationStream = GetTransformation(ass, ismasterdata);
               
            XDocument transform = XDocument.Load(transformationStream);
            xsl.Load(transform.CreateReader());

            // The writer is disposed before outDoc is returned, so all transformed output has been
            // written into it.
            using (var wr = outDoc.CreateWriter())
            {
                xsl.Transform(inDoc.Root.CreateReader(), null, wr);
            }
            return outDoc;
        }

        /// <summary>
        /// Master data and document UDOs use separate embedded stylesheets;
        /// GetManifestResourceStream returns null for a name that is not embedded in the assembly.
        /// </summary>
        private static Stream GetTransformation(Assembly ass, bool isMasterData)
        {

            if (isMasterData)
                return ass.GetManifestResourceStream("CylaLia.Core2.Resources.Transformation.TransformationmasterData.xslt");
            else
                return ass.GetManifestResourceStream("CylaLia.Core2.Resources.Transformation.TransformationDocument.xslt");

        }

        /// <summary>
        /// Null or empty keys return an empty list without querying. Otherwise the stored rows for
        /// all keys are fetched, transformed and split into one loaded bean per header element.
        /// </summary>
        public static List<IUDOBean> GetBulkObjects<T>(string Token, string type, IEnumerable<T> keys, bool onlyHeader)
        {
            List<IUDOBean> ret = new List<IUDOBean>();
            if (keys == null || !keys.Any())
                return ret;

            bool ismasterdata = false;
            bool wellformatted = false;
            XDocument inDoc = BuildXmlTransformationIput<T>(Token, type, keys, out ismasterdata, out wellformatted);
            XDocument outDoc = Transform(inDoc, ismasterdata);
            co++;
            // The header element name is read from the first "Collection" element in the
            // transformed output, so the stylesheet must emit one carrying a HeaderObject
            // attribute.
            string objectName = outDoc.Descendants().FirstOrDefault(p => p.Name.LocalName == "Collection").Attribute("HeaderObject").Value;


            XElement[] headerEl = outDoc.Descendants().Where((p) => p.Name.LocalName == objectName).ToArray();
            foreach (var header in headerEl)
            {
                // Each header is added to its own document; an element that already has a parent
                // is copied on Add, so each bean loads only its own header and its children.
                var headerDoc = new XDocument();
                headerDoc.Add(header);

                UDOBean composedUdo = CoreManager.GetUDO(Token, type);
                composedUdo.LodFormXmlDocument(headerDoc, wellformatted);              
                ret.Add(composedUdo);
            }

            return ret;

        }
        /// <summary>
        /// Same pipeline as the non-generic GetBulkObjects, but it returns the beans typed as K and
        /// casts each one to UDOBean to load it.
        /// </summary>
        public static List<K> GetBulkObjects<T, K>(string Token, string type, IEnumerable<T> keys, bool onlyHeader)
            where K : IUDOBean
        {
            List<K> ret = new List<K>();
            if (keys == null || !keys.Any())
                return ret;
            bool ismasterdata = false;
            bool wellformatted = false;
            XDocument inDoc = BuildXmlTransformationIput<T>(Token, type, keys, out ismasterdata, out wellformatted);
            
            XDocument outDoc = Transform(inDoc, ismasterdata);
            co++;
            string objectName = outDoc.Descendants().FirstOrDefault(p => p.Name.LocalName == "Collection").Attribute("HeaderObject").Value;

            XElement[] headerEl = outDoc.Descendants().Where((p) => p.Name.LocalName == objectName).ToArray();
            foreach (var header in headerEl)
            {
                var headerDoc = new XDocument();
                headerDoc.Add(header);

                K composedUdo = CoreManager.GetUDO(Token, type);
                (composedUdo as UDOBean).LodFormXmlDocument(headerDoc, wellformatted);
                ret.Add(composedUdo);
            }
            return ret;
        }

    }
}
