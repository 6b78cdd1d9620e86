/*
 * Loads user-defined object (UDO) rows from their database tables and turns them into XML that a
 * UDOBean from UdoFactoryClass loads. GetXml builds one object: a header element named after the
 * UDO, holding one "{child}Collection" element per child table. The bulk GetBulkObjects variants
 * build an Input document with Data and Collections sections, run it through an embedded XSLT
 * chosen by master data or document, and split the output into one document per object. The Quick
 * variants skip XSLT: they key header elements by the groupby value, attach child rows to them,
 * and load the beans in parallel. Documents are keyed by DocEntry and master data by Code, and
 * every recordset is read one of three ways: as a mock recordset, as a SQL recordset, or as
 * another recordset's own XML.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Database.Mock;
using CylaLia.Core.DI.Database.SQL;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class BulkUdoConverter
    {        
        /// <summary>
        /// Reads one object by key: first the header table, then each child table with the same
        /// key, reusing one QueryManager and one connection. Header rows become elements named
        /// after the UDO and child rows elements named after their table. A missing header throws
        /// UDOException, and a document key that is not an integer makes Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        internal static XDocument GetXml(string Token, UDOBean udo, string key)
        {
            DbConnection conn = null;
            try
            {
                XDocument result = new XDocument();
                bool ismasterdata = udo.DocumentType != UDOTypes.Document;
                string groupby = udo.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
                string headerObbject = udo.udoinformation.UdoName;
                // Master data keeps the string Code, while a document key such as "15" becomes the
                // int 15 for DocEntry; dynamic lets AddParameter receive the typed value.
                dynamic key_definition = ismasterdata ? (dynamic)key : Convert.ToInt32(key);
                QueryManager qmg = new QueryManager();
                conn = DataLayer.GetConnection(Token);
                // UDO tables are addressed as quoted "@{TableName}", and the key is bound through
                // the @Collection parameter rather than formatted into the text.
                qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", udo.TableName, groupby);
                qmg.AddParameter("Collection", key_definition);
                qmg.SetConnection(conn);
                qmg.Execute(Token);
                // Checked here so that an unknown key gives a UDOException naming the key, instead
                // of a later First() failing with no context.
                if (qmg.RecordSet.RecordCount == 0)
                    throw new UDOException(string.Format("Object with specified Key was not found in database Key:{0}", key), udo.UDOCode);
                XDocument rec_doc = GetXDocFromRecordset(qmg.RecordSet);
                // Dates are rewritten only for recordsets that are not SQL recordsets.
                if (!qmg.IsSQLRecordset)
                    NormalizeXmlDates(rec_doc, udo);
                // Rows are collected at any depth, because the three recordset kinds wrap them
                // differently; ToArray fixes the set before the elements are renamed.
                XElement[] dataXml_temp = rec_doc.Descendants().Where(p => p.Name.LocalName == "row").ToArray();
                foreach (XElement temp in dataXml_temp)
                {
                    temp.Name = headerObbject;
                }
                // An XDocument holds one root element, so this relies on the key matching a single
                // header row.
                result.Add(dataXml_temp);
                // The single header element is the parent that every child collection is added
                // under.
                XElement mainelemnt = result.Elements().First();
                foreach (var child in udo.ChildDictionary)
                {
                    // For a child table "ABC1" this gives an "ABC1Collection" element whose rows
                    // are renamed "ABC1".
                    XElement child_collection = new XElement(string.Format("{0}Collection", child.Key));
                    mainelemnt.Add(child_collection);
                    // Document lines are ordered by VisOrder so child elements keep their line
                    // order; master data children are not ordered.
                    if (udo.DocumentType == UDOTypes.Document)
                        qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection) order by \"VisOrder\"", child.Key, groupby);
                    else
                        qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", child.Key, groupby);
                    // The command text and connection are set again before each execute, because
                    // the same QueryManager serves every table.
                    qmg.SetConnection(conn);
                    qmg.AddParameter("Collection", key_definition);
                    qmg.Execute(Token);
                    // A child with no rows still leaves its empty collection element under the
                    // header.
                    if (qmg.RecordSet.RecordCount > 0)
                    {
                        XElement[] dataXml_temp1 = GetXDocFromRecordset(qmg.RecordSet).Descendants().Where(p => p.Name.LocalName == "row").ToArray();
                        foreach (XElement temp in dataXml_temp1)
                        {
                            temp.Name = child.Key;
                        }
                        child_collection.Add(dataXml_temp1);
                    }
                }
                return result;
            }
            finally
            {
                // Runs on every exit, including the UDOException for a missing header.
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// Mock and SQL recordsets build UDO-shaped XML themselves; any other recordset is parsed
        /// from GetAsXML.
        /// </summary>
        [Log(AttributeExclude = true)]
        private  static XDocument GetXDocFromRecordset(CTRecordset rec)
        {
            if (rec is MockRecordset)
                return (rec as MockRecordset).GetasXDocForUdo();
            if (rec is SQLRecordset)
                return (rec as SQLRecordset).GetasXDocForUdo();  
            return XDocument.Parse(rec.GetAsXML());
        }
        /// <summary>
        /// Returns one BulkXmlElement per header row, keyed by that row's groupBy value, built by
        /// whichever recordset kind is passed.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static Dictionary<string, BulkXmlElement> GetHederElement(CTRecordset rec, string groupBy, string headerObject)
        {
            if (rec is MockRecordset)
                return (rec as MockRecordset).BuildHeaderElements(groupBy, headerObject);
            if (rec is SQLRecordset)
                return (rec as SQLRecordset).BuildHeaderElements(groupBy, headerObject);            
            return BulildHeaderSapRecordser( rec.GetAsXML(),  groupBy,  headerObject);
        }
        /// <summary>
        /// Adds the child rows in rec to the headers in outResult, matched by groupBy value; child
        /// groups whose key has no header are not added.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static void UpdateHeaderElementWithChilds(CTRecordset rec, string groupBy, string collectionName, ref Dictionary<string, BulkXmlElement> outResult)
        {
            if (rec is MockRecordset)
                (rec as MockRecordset).BuildChildElements(groupBy, ref outResult, collectionName);
            else if (rec is SQLRecordset)
                (rec as SQLRecordset).BuildChildElements(groupBy, ref outResult, collectionName);
            else
                BulildChildSapRecordser(rec.GetAsXML(), groupBy, collectionName, ref outResult);

        }

        /// <summary>
        /// The rows of a SAP recordset's XML (BOM/BO/table/row), each a "row" element of its columns
        /// as the SQL and mock recordsets build them.
        /// </summary>
        private static IEnumerable<XElement> GetSapRecordsetRows(string xml)
        {
            // Walks Root, then BO, then each table element except AdmInfo, then its "row"
            // elements, and copies each row's columns into a new "row" element. XML without a BO
            // element makes this throw NullReferenceException.
            return XDocument.Parse(xml).Root.Element("BO").Elements().Where(p => p.Name != "AdmInfo")
                .SelectMany(p => p.Elements("row")).Select(p => new XElement("row", p.Elements()));
        }

        /// <summary>
        /// One header element per row, keyed by the value of the groupBy column, as
        /// SQLRecordset.BuildHeaderElements does.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static Dictionary<string, BulkXmlElement> BulildHeaderSapRecordser(string xml, string groupBy, string headerObject)
        {
            // Dictionary.Add throws ArgumentException when two rows share a groupBy value, so
            // header keys must be unique.
            var headers = new Dictionary<string, BulkXmlElement>();
            foreach (var row in GetSapRecordsetRows(xml))
            {
                // A row without a groupBy column throws NullReferenceException here.
                string key = row.Element(groupBy).Value;
                headers.Add(key, new BulkXmlElement(key, row, headerObject));
            }
            return headers;
        }

        /// <summary>
        /// Attaches consecutive rows that share a groupBy value to the header with that key, as
        /// SQLRecordset.BuildChildElements does; groups without a header are dropped.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static void BulildChildSapRecordser(string xml, string groupBy, string collectionName, ref Dictionary<string, BulkXmlElement> outResult)
        {
            // Rows are grouped by runs of equal keys, so rows sharing a key must be adjacent. Keys
            // 1,1,2,1 give three groups, and header 1 receives two separate child elements.
            string previousKey = string.Empty;
            var childList = new List<XElement>();
            // The trailing null is a sentinel that flushes the last group after the real rows end.
            foreach (var row in GetSapRecordsetRows(xml).Concat(new XElement[] { null }))
            {
                // The null-conditional lets the sentinel pass with a null key instead of throwing.
                string currentKey = row?.Element(groupBy).Value;
                if (row == null || !string.Equals(previousKey, currentKey))
                {
                    BulkXmlElement header;
                    // Only a non-empty group whose key names an existing header is attached.
                    if (childList.Any() && outResult.TryGetValue(previousKey, out header))
                        header.AddChild(new BulkXmlChildElement(collectionName, childList.ToArray()));
                    // ToArray has already copied the rows, so clearing the list leaves the
                    // attached child intact.
                    childList.Clear();
                    previousKey = currentKey;
                }
                if (row != null)
                    childList.Add(row);
            }
        }
        /// <summary>
        /// Returns the recordset as an XML string, using the UDO-shaped form for mock and SQL
        /// recordsets.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static string GetXMLFromRecordset(CTRecordset rec)
        {
            if (rec is MockRecordset)
                return (rec as MockRecordset).GetAsXmlForUdo();
            if (rec is SQLRecordset)
                return (rec as SQLRecordset).GetAsXmlForUdo();
            return rec.GetAsXML();
        }
        /// <summary>
        /// Reads one logged instance of an object: the same shape as the other GetXml, but from the
        /// UDO's log table, filtered by LogInst. Each child's log table name is looked up in UDO1.
        /// The header result is not checked, so with no matching log row, First() throws
        /// InvalidOperationException.
        /// </summary>
        internal static XDocument GetXml(string Token, UDOBean udo, string key,int instanceNumber)
        {
            XDocument result = new XDocument();
            bool ismasterdata = udo.DocumentType != UDOTypes.Document;
            string groupby = udo.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
            string headerObbject = udo.udoinformation.UdoName;
            dynamic key_definition = ismasterdata ? (dynamic)key : Convert.ToInt32(key);
            QueryManager qmg = new QueryManager();
            string logtable = udo.UdoLogTableName;
            // instanceNumber is an int formatted into the SQL text, while the key still goes
            // through the @Collection parameter.
            qmg.CommandText = string.Format("Select * from \"@{0}\" where \"LogInst\" = {1} AND \"{2}\" in (@Collection)", logtable, instanceNumber, groupby);                    
            qmg.AddParameter("Collection", key_definition);                    
            qmg.Execute(Token);
            XDocument rec_doc=GetXDocFromRecordset(qmg.RecordSet);
            if (!qmg.IsSQLRecordset)
                NormalizeXmlDates(rec_doc, udo);
            XElement[] dataXml_temp = rec_doc.Descendants().Where(p => p.Name.LocalName == "row").ToArray();
            foreach (XElement temp in dataXml_temp)
            {
                temp.Name = udo.udoinformation.UdoName;
            }
            result.Add(dataXml_temp);
            XElement mainelemnt = result.Elements().First();
            foreach (var child in udo.ChildDictionary)
            {
                XElement child_collection = new XElement(string.Format("{0}Collection", child.Key));                        
                mainelemnt.Add(child_collection);
                string child_table_name = string.Empty;
                // UDO1 maps each child table (TableName) to its log table (LogName), and each
                // child is looked up separately.
                QueryManager logNameQuery = new QueryManager()
                {
                    SimpleTableName = "UDO1"
                };
                logNameQuery.SetSimpleResultFields(new string[] {"LogName"});
                logNameQuery.SetSimpleWhereFields(new string[]{"TableName"});
                using (CTRecordset resulttable = logNameQuery.ExecuteSimpleParameters(Token, child.Key))
                {
                    // Takes LogName from the current record of the result; the recordset is
                    // disposed by the using block.
                    child_table_name = (string)resulttable.Fields.Item("LogName").Value;
                }
                // As in the live query, document lines are ordered by VisOrder.
                if (udo.DocumentType == UDOTypes.Document)
                    qmg.CommandText = string.Format("Select * from \"@{0}\" where \"LogInst\" = {1} AND \"{2}\" in (@Collection) order by \"VisOrder\"", child_table_name, instanceNumber, groupby);
                else
                    qmg.CommandText = string.Format("Select * from \"@{0}\" where \"LogInst\" = {1} AND \"{2}\" in (@Collection)", child_table_name, instanceNumber, groupby);
                
                qmg.AddParameter("Collection", key_definition);                        
                qmg.Execute(Token);
                if (qmg.RecordSet.RecordCount > 0)
                {
                    XElement[] dataXml_temp1 = GetXDocFromRecordset(qmg.RecordSet).Descendants().Where(p => p.Name.LocalName == "row").ToArray();
                    foreach (XElement temp in dataXml_temp1)
                    {
                        temp.Name = child.Key;
                    }
                    child_collection.Add(dataXml_temp1);
                }
            }
            return result;
        }
        [Log(AttributeExclude = true)]
        private static void NormalizeXmlDates(XDocument x, UDOBean udo)
        {
            // For each DateTime field only the first element with that column name is changed,
            // which is enough for a single header row.
            foreach (FieldInformation item in udo.FieldDictionary.GetFieldInformations.Where(q => q.FieldType == typeof(DateTime)))
            {
                XElement item1 = x.Descendants().FirstOrDefault(z => z.Name.LocalName == item.DatabasePropertyName);
                if (item1 != null)
                {
                    // Only eight-character values are rewritten: 12345678 becomes 1234-5678 after
                    // the first insert, then 1234-56-78 after the second at index 7.
                    if (!string.IsNullOrEmpty(item1.Value) && item1.Value.Length == 8)
                    {
                        item1.Value = item1.Value.Insert(4, "-");
                        item1.Value = item1.Value.Insert(7, "-");
                    }
                }
            }
        }
        /// <summary>
        /// Static counter starting at 1, incremented by each GetBulkObjects variant after its
        /// transform.
        /// </summary>
        private static int co = 1;

        /// <summary>
        /// Variant for callers that choose the SQL: getCommandTextForTable receives (UDOCode, table
        /// name, groupby) for the header table and for each child table, and canGenerateChild
        /// filters which children are read. The same IN statement built from keys is bound to every
        /// query. For recordsets that are neither mock nor SQL, child rows are grouped by
        /// adjacency, so the child query text must order rows by groupby.
        /// </summary>
        private static BulkXmlElement[] BuildXmlTransformationIputQuick<T>(string Token, ObjectTypes type, IEnumerable<T> keys, Func<string, string, bool> canGenerateChild, Func<string, string, string, string> getCommandTextForTable, out bool isMasterData, out bool wellFormatted)
        {
            DbConnection conn = null;
            try
            {
                UDOBean UDO = UdoFactoryClass.CreateDocument(Token, type) as UDOBean;
                isMasterData = UDO.DocumentType != UDOTypes.Document;
                string groupby = UDO.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
                string headerObject = UDO.udoinformation.UdoName;
                conn = DataLayer.GetConnection(Token);
                QueryManager.Instentment collection_statment = QueryManager.GenerateSqlInStatment(keys);
                QueryManager qmg = new QueryManager();
                qmg.SetConnection(conn);
                qmg.CommandText = getCommandTextForTable(UDO.UDOCode, UDO.TableName, groupby);
                qmg.AddParameter("Collection", collection_statment);
                qmg.Execute(Token);
                // wellFormatted reflects the header query's recordset kind and is passed on to
                // every bean load.
                wellFormatted = qmg.IsSQLRecordset;
                Dictionary<string, BulkXmlElement> result = GetHederElement(qmg.RecordSet, groupby, headerObject);
                foreach (var child in UDO.ChildDictionary.Where(p=> canGenerateChild.Invoke(UDO.UDOCode,p.Key)))
                {
                    qmg.SetConnection(conn);
                    qmg.CommandText = getCommandTextForTable(UDO.UDOCode, child.Key, groupby);
                    qmg.AddParameter("Collection", collection_statment);
                    qmg.Execute(Token);
                    if (qmg.RecordSet.RecordCount > 0)
                    {
                        // Children with no rows are skipped, so a header may lack that collection
                        // entirely.
                        UpdateHeaderElementWithChilds(qmg.RecordSet, groupby, child.Key, ref result);                            
                    }
                }
                // The order follows the dictionary's values, not the order of keys.
                return result.Values.ToArray();
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// Same as the callback variant, with fixed queries over the header table and all child
        /// tables.
        /// </summary>
        private static BulkXmlElement[] BuildXmlTransformationIputQuick<T>(string Token, ObjectTypes type, IEnumerable<T> keys, out bool isMasterData, out bool wellFormatted)
        {
            DbConnection conn = null;
            try
            {
                UDOBean UDO = UdoFactoryClass.CreateDocument(Token, type) as UDOBean;
                isMasterData = UDO.DocumentType != UDOTypes.Document;
                string groupby = UDO.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
                string headerObject = UDO.udoinformation.UdoName;
                conn = DataLayer.GetConnection(Token);
                QueryManager.Instentment collection_statment = QueryManager.GenerateSqlInStatment(keys);
                QueryManager qmg = new QueryManager();
                qmg.SetConnection(conn);
                // Ordering by the key column keeps rows that share a key adjacent, which the
                // grouping of recordsets other than mock and SQL needs.
                qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection) order by \"{1}\"", UDO.TableName,groupby);
                qmg.AddParameter("Collection", collection_statment);
                qmg.Execute(Token);
                wellFormatted = qmg.IsSQLRecordset;
                Dictionary<string, BulkXmlElement> result = GetHederElement(qmg.RecordSet, groupby, headerObject);
                foreach (var child in UDO.ChildDictionary)
                {
                    qmg.SetConnection(conn);
                    qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection) order by \"{1}\"", child.Key,groupby);
                    qmg.AddParameter("Collection", collection_statment);
                    qmg.Execute(Token);
                    if (qmg.RecordSet.RecordCount > 0)
                    {
                        UpdateHeaderElementWithChilds(qmg.RecordSet,groupby, child.Key, ref result);
                    }
                }
                return result.Values.ToArray();
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Builds the XSLT input: an Input element with Key and HeaderObject attributes, a
        /// Collections element describing each child, and a Data element. Data holds one element
        /// named after the UDO, containing all header rows, and one "{child}S" element per child
        /// containing its rows.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static XDocument BuildXmlTransformationIput<T>(string Token, ObjectTypes type, IEnumerable<T> keys, out bool isMasterData, out bool wellFormatted)
        {
            DbConnection conn = null;
            try
            {
                XDocument result = new XDocument(                        
                    );
                UDOBean UDO = UdoFactoryClass.CreateDocument(Token, type) as UDOBean;
                isMasterData = UDO.DocumentType != UDOTypes.Document;
                string groupby = UDO.DocumentType == UDOTypes.Document ? "DocEntry" : "Code";
                string headerObject = UDO.udoinformation.UdoName;

                var inputelement = new XElement("Input");
                inputelement.Add(
                    new XAttribute("Key", groupby),
                    new XAttribute("HeaderObject", headerObject)
                    );
                XElement collections = new XElement("Collections");
                foreach (var child in UDO.ChildDictionary)
                {
                    var collelemnt = new XElement("Collection");
                    // For child "ABC1" this gives OutputColl "ABC1Collection", Input "ABC1S" and
                    // ElName "ABC1".
                    collelemnt.Add(
                        new XAttribute("OutputColl", string.Format("{0}Collection",child.Key)),
                        new XAttribute("Input", string.Format("{0}S", child.Key)),
                        new XAttribute("ElName", string.Format("{0}", child.Key))                           
                    );
                    collections.Add(collelemnt);
                }
                inputelement.Add(collections);
                // the data layer's own connection where it is set up; otherwise the session's (SAP recordset)
                conn = DataLayer.GetLayerState(Token) == DataLayerState.Connected ? DataLayer.GetConnection(Token) : null;
                QueryManager.Instentment collection_statment = QueryManager.GenerateSqlInStatment(keys);
                XElement dataXml = new XElement("Data");
                inputelement.Add(dataXml);
                QueryManager qmg = new QueryManager();
                qmg.SetConnection(conn);
                // No ordering and no date normalization here, unlike GetXml.
                qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", UDO.TableName, groupby);                    
                qmg.AddParameter("Collection", collection_statment);
                qmg.Execute(Token);
                // Taken from the header query and returned to the caller for LodFormXmlDocument.
                wellFormatted = qmg.IsSQLRecordset;
                XDocument temp = GetXDocFromRecordset(qmg.RecordSet);
                XElement root = new XElement(UDO.udoinformation.UdoName);
                XElement[] dataXml_temp = temp.Descendants().Where(p => p.Name.LocalName == "row").ToArray();
                XElement dataXml_root = root;
                // All header rows for all keys sit under one element named after the UDO.
                dataXml_root.Add(new object[] {
                   dataXml_temp
                });                    
                dataXml.Add(root);
                foreach (var child in UDO.ChildDictionary)
                {
                    // The "{child}S" element is added even when the child query returns no rows.
                    XElement dataXml_collection = new XElement(string.Format("{0}S", child.Key));
                    dataXml.Add(dataXml_collection);
                    qmg.SetConnection(conn);
                    qmg.CommandText = string.Format("Select * from \"@{0}\" where \"{1}\" in (@Collection)", child.Key,groupby);                        
                    qmg.AddParameter("Collection", collection_statment);
                    qmg.Execute(Token);
                    if (qmg.RecordSet.RecordCount > 0)
                    {
                        XElement[] dataXml_temp1 = GetXDocFromRecordset(qmg.RecordSet).Descendants().Where(p => p.Name.LocalName == "row").ToArray();
                        XElement dataXml_collection_1 = dataXml_collection;
                        dataXml_collection_1.Add(new object[] {
                   dataXml_temp1
                        });
                    }
                }
                result.Add(inputelement);
                return result;
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
        }
        /// <summary>
        /// Compiles the stylesheet chosen by ismasterdata and transforms the input's root element
        /// into a new document.
        /// </summary>
        [Log(AttributeExclude = true)]
        private static XDocument Transform(XDocument inDoc, bool ismasterdata)
        {
            XslCompiledTransform tr = new XslCompiledTransform();
            XDocument result = new XDocument();
            XDocument source = XDocument.Load(GetTransformation(System.Reflection.Assembly.GetAssembly(typeof(BulkUdoConverter)), ismasterdata));
            tr.Load(source.CreateReader());
            // Disposing the writer flushes the transformed output into result before it is
            // returned.
            using (XmlWriter wtr = result.CreateWriter())
            {
                tr.Transform(inDoc.Root.CreateReader(), null, wtr);
            }
            return result;
        }
        [Log(AttributeExclude = true)]
        private static Stream GetTransformation(System.Reflection.Assembly ass, bool isMasterData)
        {
            // Master data and documents use separate embedded stylesheets.
            if (isMasterData)
                return ass.GetManifestResourceStream("CylaLia.ProcessForce.API.Resources.TransformationmasterData.xslt");
            return ass.GetManifestResourceStream("CylaLia.ProcessForce.API.Resources.TransformationDocument.xslt");
        }


        /// <summary>
        /// Returns an empty list for null or empty keys without opening a connection. Otherwise it
        /// transforms the input XML and reads the object element name from HeaderObject on the
        /// first Collection element, so the output must contain one. Each element with that name is
        /// copied into its own document and loaded into a new bean, with false as the third
        /// argument.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static List<IUDOBean> GetBulkObjects<T>(string Token, ObjectTypes type, IEnumerable<T> keys)
        {
            List<IUDOBean> result = new List<IUDOBean>();
            if (keys == null || !keys.Any())
                return result;

            bool ismasterdata = false;
            bool wellformatted = false;
            XDocument xDocIn = Transform(BuildXmlTransformationIput<T>(Token, type, keys, out ismasterdata,out wellformatted), ismasterdata);            
            BulkUdoConverter.co++;

            string objectName = xDocIn.Descendants().FirstOrDefault(p => p.Name.LocalName == "Collection").Attribute("HeaderObject").Value;

            
            // ToArray snapshots the matches first; adding an element that already has a parent to
            // tempIn copies it.
            foreach (XElement temp in xDocIn.Descendants().Where(p => p.Name.LocalName == objectName).ToArray())
            {
                XDocument tempIn = new XDocument();
                tempIn.Add(temp);                
                UDOBean result_temp = UdoFactoryClass.CreateDocument(Token, type) as UDOBean;
                result_temp.LodFormXmlDocument(tempIn, wellformatted, false);
                result.Add(result_temp);
            }
            return result;
        }


        /// <summary>
        /// Same as the non-generic-result variant, but each bean is cast to T, and a factory result
        /// of another type throws InvalidCastException.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static List<T> GetBulkObjects<T, K>(string Token, ObjectTypes type, IEnumerable<K> keys)
        {
            List<T> result = new List<T>();
            if (keys == null || !keys.Any())
                return result;

            bool ismasterdata = false;
            bool wellformatted = false;
            XDocument xDocIn = Transform(BuildXmlTransformationIput(Token, type, keys, out ismasterdata,out wellformatted), ismasterdata);            
            BulkUdoConverter.co++;

            string objectName = xDocIn.Descendants().FirstOrDefault(p => p.Name.LocalName == "Collection").Attribute("HeaderObject").Value;


            foreach (XElement temp in xDocIn.Descendants().Where(p => p.Name.LocalName == objectName).ToArray())
            {
                XDocument tempIn = new XDocument();
                tempIn.Add(temp);
                T t1 = (T)UdoFactoryClass.CreateDocument(Token, type);
                (t1 as UDOBean).LodFormXmlDocument(tempIn, wellformatted,false);                
                result.Add(t1);
            }
            return result;
        }

        /// <summary>
        /// Same as GetBulkObjects&lt;T, K&gt; except that LodFormXmlDocument receives true as its
        /// third argument.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static List<T> GetBulkObjectsReadOnly<T, K>(string Token, ObjectTypes type, IEnumerable<K> keys)
        {
            List<T> result = new List<T>();
            if (keys == null || !keys.Any())
                return result;

            bool ismasterdata = false;
            bool wellformatted = false;
            XDocument xDocIn = Transform(BuildXmlTransformationIput(Token, type, keys, out ismasterdata,out wellformatted), ismasterdata);            
            BulkUdoConverter.co++;

            string objectName = xDocIn.Descendants().FirstOrDefault(p => p.Name.LocalName == "Collection").Attribute("HeaderObject").Value;


            foreach (XElement temp in xDocIn.Descendants().Where(p => p.Name.LocalName == objectName).ToArray())
            {
                XDocument tempIn = new XDocument();
                tempIn.Add(temp);
                T t1 = (T)UdoFactoryClass.CreateDocument(Token, type);
                (t1 as UDOBean).LodFormXmlDocument(tempIn,wellformatted,true);                
                result.Add(t1);
            }
            return result;
        }
        /// <summary>
        /// Skips the XSLT: each BulkXmlElement yields its own document, loaded with true as the
        /// third argument. Null or empty keys return an empty sequence.
        /// </summary>
        public static IEnumerable<T> GetBulkObjectsReadOnlyQuick<T, K>(string Token, ObjectTypes type, IEnumerable<K> keys)
        {
            if (keys == null || !keys.Any())
                return Enumerable.Empty<T>();


            bool isMasterData = false;
            bool wellFormatted = false;
            BulkXmlElement[] inXml = BuildXmlTransformationIputQuick(Token, type, keys, out isMasterData, out wellFormatted);

            T[] table = new T[inXml.Length];

            // Each iteration writes only its own slot i, so the array needs no locking; exceptions
            // in the body surface as AggregateException.
            Parallel.For(0, table.Length, i =>
            {
                T UDO = (T)UdoFactoryClass.CreateDocument(Token, type);
                (UDO as UDOBean).LodFormXmlDocument(inXml[i].GetxDocument(),wellFormatted,true);
                table[i] = UDO;
            });
            return table;
        }

        /// <summary>
        /// Same as the public Quick variant, with the caller's child filter and query text passed
        /// through to the header and child reads.
        /// </summary>
        internal static IEnumerable<T> GetBulkObjectsReadOnlyQuick<T, K>(string Token, ObjectTypes type, IEnumerable<K> keys,Func<string,string,bool> canGenerateChild,Func<string,string,string,string> getCommandTextForTable)
        {
            if (keys == null || !keys.Any())
                return Enumerable.Empty<T>();


            bool isMasterData = false;
            bool wellFormatted = false;
            BulkXmlElement[] inXml = BuildXmlTransformationIputQuick(Token, type, keys,canGenerateChild,getCommandTextForTable, out isMasterData, out wellFormatted);

            T[] table = new T[inXml.Length];

            Parallel.For(0, table.Length, i =>
            {
                T UDO = (T)UdoFactoryClass.CreateDocument(Token, type);
                (UDO as UDOBean).LodFormXmlDocument(inXml[i].GetxDocument(), wellFormatted, true);
                table[i] = UDO;
            });
            return table;
        }
        /// <summary>
        /// Here the type parameters are reversed: T is the key type, and K is the bean type
        /// constrained to IUDOBean; beans load with false as the third argument.
        /// </summary>
        public static List<K> GetBulkObjects<T,K>(string Token, ObjectTypes type, IEnumerable<T> keys) where K:IUDOBean
        {
            List<K> result = new List<K>();
            if (keys == null || !keys.Any())
                return result;

            bool ismasterdata = false;
            bool wellformatted = false;
            XDocument xDocIn = Transform(BuildXmlTransformationIput(Token, type, keys, out ismasterdata,out wellformatted), ismasterdata);            
            BulkUdoConverter.co++;

            string objectName = xDocIn.Descendants().FirstOrDefault(p => p.Name.LocalName == "Collection").Attribute("HeaderObject").Value;


            foreach (XElement temp in xDocIn.Descendants().Where(p => p.Name.LocalName == objectName).ToArray())
            {
                XDocument tempIn = new XDocument();
                tempIn.Add(temp);
                K t1 = (K)UdoFactoryClass.CreateDocument(Token, type);
                (t1 as UDOBean).LodFormXmlDocument(tempIn, wellformatted,false);                
                result.Add(t1);
            }
            return result;
        }
    }
}
