/*
 * Copies rows between SAPbouiCOM DataTable objects and DBDataSource objects, picking rows by the
 * values of key columns, and offers helpers over the XML forms of both. Several methods serialize
 * the DataTable to XML and turn the DBDataSource into a matching Rows/Row/Cells/Cell document
 * through the SaveDbDataSourceToXDocument overloads. They then match or edit those documents with
 * LINQ to XML, and either load the XML back into the DataTable or write changed values into the
 * DBDataSource at the row index kept in each Row's Pos attribute. Other methods loop over both
 * objects directly with GetValue and SetValue. Two static dictionaries cache field names and
 * numeric-field indices per table name for the life of the process. Smaller helpers read and write
 * single cells of those XML rows and dump data sources to HTML files.
 */
namespace CylaLia.Core.UI.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using SAPbouiCOM;
    /// <summary>
    /// Class for handling copying values between SAPbouiCOM.DataTable and SAPbouiCOM.DBDataSource. 
    /// </summary>
    public class DataTableDbDataSourceTools
    {

        /// <summary>
        /// Indices of fields whose type is ft_Integer, ft_Quantity or ft_Sum, keyed by DBDataSource
        /// table name. The Dictionary-key overload of SaveDbDataSourceToXDocument or
        /// SaveDbDataSourceToXDocumentOld fills it on first use and nothing clears it, so later
        /// calls for the same table reuse the first field layout read. ParseValue turns empty
        /// values in these fields into "0".
        /// </summary>
        private static Dictionary<string, List<int>> ParseToZeroDict = new Dictionary<string, List<int>>();
        /// <summary>
        /// Field names in field-index order for each table name, filled together with
        /// ParseToZeroDict. Once ParseToZeroDict has a key, the cached branch reads both
        /// dictionaries, so they must stay in step.
        /// </summary>
        private static Dictionary<string, List<string>> DBDSColumns = new Dictionary<string, List<string>>();

        /// <summary>
        /// Each DBDataSource row whose trimmed value equals the expected value for every entry in
        /// Keys is appended as a new DataTable row; with an empty Keys every row qualifies. Key
        /// columns get the Keys value rather than the source value, and the empty catch skips any
        /// column that cannot be written, such as one the DataTable lacks.
        /// </summary>
        [Obsolete]
        public static void CopyDbDataSourceToDataTableOld(DataTable DT, DBDataSource ds, Dictionary<string, string> Keys)
        {
            List<int> visited = new List<int>();
            Dictionary<int, string> columnNames = new Dictionary<int, string>();
            // Field names are read once up front so the inner copy loop can map each field index
            // to the DataTable column of the same name.
            for (int j = 0; j < ds.Fields.Count; j++)
            {
                columnNames.Add(j, ds.Fields.Item(j).Name);
            }

            for (int i = 0; i < ds.Size; i++)
            {
                bool isGood = true;
                foreach (var keyValue in Keys)
                {
                    string value = ds.GetValue(keyValue.Key, i).Trim();
                    if (value != keyValue.Value)
                    {
                        isGood = false;
                        break;
                    }
                }

                if (isGood)
                {
                    DT.Rows.Add();
                    // The row just added is the last one, so its index is Count - 1.
                    int newRow = DT.Rows.Count - 1;
                    for (int j = 0; j < ds.Fields.Count; j++)
                    {
                        try
                        {
                            string columnName = columnNames[j];
                            if (Keys.ContainsKey(columnName))
                                DT.SetValue(columnName, newRow, Keys[columnName]);
                            else
                            {
                                string dsValue = ds.GetValue(j, i).Trim();
                                DT.SetValue(columnName, newRow, dsValue);
                            }
                        }
                        catch { }
                    }
                }

            }
        }


        /// <summary>
        /// Copy data representation from DBDatasource to datatable.
        /// </summary>
        public static void CopyDbDataSourceToDataTableSource(DataTable DT, DBDataSource ds, Dictionary<string, string> Keys)
        {
            
            // Works on XML instead of cell by cell. The DataTable's data is serialized and the
            // DBDataSource rows that pass the key filter are turned into XML. New Row elements are
            // appended to the DataTable's Rows element and the whole document is loaded back.
            // DataTable columns whose names do not start with "U_" get an empty Value in every
            // appended row.
            var DTKeys = Keys;
            XDocument dataTableDoc = XDocument.Parse(DT.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly));
            // Rows come back with numeric empty values turned into "0" and their original index in
            // Pos. An empty Keys yields no rows at all, because SaveDbDataSourceToXDocument marks
            // a row as matching only inside its key loop.
            XDocument dbDataSrcDoc = SaveDbDataSourceToXDocument(ds, DTKeys);
            List<string> DTColumns = new List<string>();
            List<string> createColumns = new List<string>();
            for (int col = 0; col < DT.Columns.Count; col++)
            {
                string CName = DT.Columns.Item(col).Name;
                DTColumns.Add(CName);
                if (!CName.StartsWith ("U_"))                
                    createColumns.Add(CName);             
                
            }
            // Appended rows go after the rows already present, so the loaded XML holds the
            // existing data plus the copied rows. First throws if the serialized data has no Rows
            // element.
            XElement rows = dataTableDoc.Descendants("Rows").First();
            IEnumerable<XElement> rowDBDSList = dbDataSrcDoc.Descendants("Row");
            // Placeholder cells, one per non-"U_" column. The same elements are reused for every
            // appended row; this works because LINQ to XML clones content that already has a
            // parent when it is added again.
            XElement[] rowToInsert = new XElement[createColumns.Count ];

            for (int i = 0; i < createColumns.Count; i++)
            {

                var x = new XElement("Cell",
                                new XElement("ColumnUid", createColumns[i]), new XElement("Value", string.Empty));
                rowToInsert[i] = x;
            }

            foreach (XElement rowObj in rowDBDSList)
            {
                bool isGood = true;

                // Selects this row's Cell elements whose column is one of the keys and compares
                // their Value with the expected key value. These rows already passed the same
                // comparison when SaveDbDataSourceToXDocument built them.
                var valueList = from p in rowObj.Descendants("ColumnUid")
                                where DTKeys.Keys.Contains(p.Value)
                                select p.Parent;
                foreach (var obj in valueList)
                {
                    string elementValue = obj.Element("Value").Value;
                    string uidName = obj.Element("ColumnUid").Value;
                    if (elementValue != DTKeys[uidName])
                    {
                        isGood = false;
                        break;
                    }
                }

                if (isGood)
                {
                    // Only source cells whose column also exists in the DataTable are copied;
                    // source fields with no matching column are dropped.
                    var cellsToCopy = from p in rowObj.Descendants("Cell")
                                      where DTColumns.Contains(p.Element("ColumnUid").Value)
                                      select p;

                    // Union compares XElement instances by reference, so it keeps every selected
                    // source cell and every placeholder cell, even when a placeholder names the
                    // same column as a source cell.
                    XElement r = new XElement("Row", new XElement ("Cells",cellsToCopy.Union(rowToInsert).ToArray() )  );
                    rows.Add(r);

                }

            }

            string xmlX = dataTableDoc.ToString();

            // The edited document is written back with the same dxs_DataOnly selection it was
            // serialized with.
            DT.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, xmlX);
        }


        /// <summary>
        /// Returns each distinct Value of the cells whose ColumnUid equals ColumnUid, across all
        /// rows of doc; a document with no such cell gives an empty list. If any Cell lacks a
        /// ColumnUid or Value child, Element returns null and the query throws.
        /// </summary>
        public static List<string> GetDistinctValues(ref XDocument doc, string ColumnUid)
        {

            var data = from p in doc.Descendants("Cell")
                       where p.Element("ColumnUid").Value == ColumnUid
                       select p.Element("Value").Value;
            var a = data.Distinct().ToList<string>();
            return a;


        }
        /// <summary>
        /// For each Row, looks up the Value of the KeyColumnUID cell in results and, when it is
        /// found, writes the mapped string into that row's OutColUid cell. Rows are left unchanged
        /// if they lack the key cell or the output cell, or if their key value is not in results.
        /// Example: results {"A" -&gt; "10"} turns a row with key "A" and output "" into output
        /// "10".
        /// </summary>
        public static void UpdateDocument(ref XDocument doc, string KeyColumnUID, string OutColUid, Dictionary<string, string> results)
        {
            foreach (XElement rowElement in doc.Descendants("Row"))
            {
                var keyValue = rowElement.Descendants("Cell").FirstOrDefault(p => p.Element("ColumnUid").Value == KeyColumnUID);
                if (keyValue == null)
                    continue;
                if (results.ContainsKey(keyValue.Element("Value").Value))
                {
                    var val = results[keyValue.Element("Value").Value];

                    var outColV = rowElement.Descendants("Cell").FirstOrDefault(p => p.Element("ColumnUid").Value == OutColUid);

                    if (outColV != null)
                        outColV.Element("Value").Value = val;


                }
            }
        }
        /// <summary>
        /// Receives the XML document that CopyDbDataSourceToDataTable is about to load into the
        /// DataTable, so the callee can change cell values first.
        /// </summary>
        public delegate void LoadFillValuesDelegate(ref XDocument DataTableDicument);
        public delegate object ReturnObjectDelegate(object inputObject);
        public delegate object ReturnObjectDubleDelegate(object first_param, object secound_param);
        /// <summary>
        /// Used by FillDynamicValuesForDataTable to compute an output value from a non-empty index
        /// value.
        /// </summary>
        public delegate string ReturnValueDelegate(string inputString);
        /// <summary>
        /// Copies the matching DBDataSource rows into the data table through its XML representation.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="dataSource"></param>
        /// <param name="keys"></param>
        /// <param name="fillValuesDelegate"></param>
        /// <returns></returns>
        public static XDocument CopyDbDataSourceToDataTable(DataTable dataTable, DBDataSource dataSource, Dictionary<string, string> keys, LoadFillValuesDelegate fillValuesDelegate = null)
        {
            // Serialized with dxs_All so the document contains the Column definitions with their
            // Uid and Type attributes, which are needed to build default cells. The result is
            // loaded back with dxs_DataOnly below.
            XDocument dataTableXDocument = XDocument.Parse(dataTable.SerializeAsXML(BoDataTableXmlSelect.dxs_All));
            // Both queries are deferred, so dataTableColumnUidList is evaluated over the document
            // again each time Contains is called on it below.
            var dataTableColumns = from p in dataTableXDocument.Descendants()
                                   where p.Name.LocalName == "Column"
                                   select p;
            var dataTableColumnUidList = from x in dataTableColumns select x.Attribute("Uid").Value;
            //fake Columns
            List<XElement> fakeColumns = new List<XElement>();
            // Every column whose Uid does not start with "U_" gets one default cell, whose Value
            // comes from the column Type through GetDefaultValueByFieldType.
            foreach (var x in dataTableColumns.Where(x => !x.Attribute("Uid").Value.StartsWith("U_")))
                fakeColumns.Add(new XElement("Cell", new XElement("ColumnUid", x.Attribute("Uid").Value), new XElement("Value", GetDefaultValueByFieldType(x.Attribute("Type").Value))));

            XElement rows = dataTableXDocument.Descendants("Rows").First();
            // Only DBDataSource rows that match every key get here, with numeric empties already
            // turned into "0". An empty keys dictionary produces no rows.
            XDocument dbDataSrcDoc = SaveDbDataSourceToXDocument(dataSource, keys);
            IEnumerable<XElement> nonMatchingRows = dbDataSrcDoc.Descendants("Row");
            foreach (var row in nonMatchingRows)
            { 
                // Each appended Row keeps the source cells for columns the DataTable has, plus the
                // default cells. After the first row the default elements already have a parent,
                // so LINQ to XML adds clones of them.
                rows.Add(new XElement("Row", new XElement("Cells", row.Descendants("Cell").Where(cell => dataTableColumnUidList.Contains(cell.Element("ColumnUid").Value)).Union(fakeColumns).ToArray())));
               
            }
            // The delegate runs after the rows are appended and before loading, so its edits to
            // dataTableXDocument, such as ones made with UpdateDocument or SetCellValue, end up in
            // the DataTable.
            if (fillValuesDelegate != null)
                fillValuesDelegate(ref dataTableXDocument);
            string xmlDataTable = dataTableXDocument.ToString();
            dataTable.LoadSerializedXML(BoDataTableXmlSelect.dxs_DataOnly, xmlDataTable);
            // The returned document is the same one that was loaded, including any delegate edits.
            return dataTableXDocument;
        }

        /// <summary>
        /// Maps the Type attribute of a serialized DataTable column to the text used in default
        /// cells. The listed type codes give "0"; any other code, including an unknown one, gives
        /// an empty string.
        /// </summary>
        private static string GetDefaultValueByFieldType(string fieldType)
        {
            switch (fieldType)
            {
                case ("2"):
                case ("5"):
                case ("6"):
                case ("7"):
                case ("8"):
                case ("9"):
                case ("10"):
                case ("11"):
                case ("12"):
                    return "0";
                default:
                    return "";
            
            }
        }
        /// <summary>
        /// Returns the Value of the first Cell in row whose ColumnUid equals Coluid, or an empty
        /// string when there is none.
        /// </summary>
        public static string GetCellValue(XElement row, string Coluid)
        {
            var a = row.Descendants("Cell").FirstOrDefault(p => p.Element("ColumnUid").Value == Coluid);
            string res = a == null ? string.Empty : a.Element("Value").Value;
            return res;


        }

        public static int GetIntValue(XElement row, string Coluid)
        {
            var a = GetCellValue(row, Coluid);
            int res = 0;
            // TryParse leaves res at 0 on failure, so an absent cell, an empty value or text such
            // as "12.5" all yield 0.
            int.TryParse(a, out res);
            return res;

        }
        public static DateTime GetCellDateTimeValue(XElement row, string Coluid)
        {
            var a = GetCellValue(row, Coluid);
            DateTime res = DateTime.MinValue;
            // Only the exact yyyyMMdd form parses. On any other text, including the empty string
            // from a missing cell, TryParseExact sets res to DateTime.MinValue.
            DateTime.TryParseExact(a, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out res);
            return res;


        }


        /// <summary>
        /// Writes value into the first Cell of row whose ColumnUid equals Coluid; when there is no
        /// such cell, the row is left unchanged and nothing is added.
        /// </summary>
        public static void SetCellValue(XElement row, string Coluid, string value)
        {
            var a = row.Descendants("Cell").FirstOrDefault(p => p.Element("ColumnUid").Value == Coluid);
            if (a == null)
                return;

            a.Element("Value").Value = value;

        }

        /// <summary>
        /// Filters like the other copy methods, but a row is also rejected when any notEqual
        /// field's trimmed value equals the listed value. For example, Keys {DocEntry:"5"} with
        /// notEqual {U_X:"C"} copies rows whose DocEntry is "5" and whose U_X is anything but "C".
        /// Unlike the Old overload, every column, keys included, gets the source value.
        /// </summary>
        public static void CopyDbDataSourceToDataTable(DataTable DT, DBDataSource ds, Dictionary<string, string> Keys, Dictionary<string, string> notEqual)
        {
            Dictionary<int, string> columnNames = new Dictionary<int, string>();
            for (int j = 0; j < ds.Fields.Count; j++)
            {
                columnNames.Add(j, ds.Fields.Item(j).Name);
            }

            for (int i = 0; i < ds.Size; i++)
            {
                bool isGood = true;
                foreach (var keyValue in Keys)
                {
                    string value = ds.GetValue(keyValue.Key, i).Trim();
                    if (value != keyValue.Value)
                    {
                        isGood = false;
                        break;
                    }
                }

                // This loop runs even when isGood is already false; it can only turn a match into
                // a rejection.
                foreach (var keyValue in notEqual)
                {
                    string value = ds.GetValue(keyValue.Key, i).Trim();
                    if (value == keyValue.Value)
                    {
                        isGood = false;
                        break;
                    }
                }
                if (isGood)
                {
                    DT.Rows.Add();
                    int newRow = DT.Rows.Count - 1;
                    // The empty catch skips columns that the DataTable lacks or cannot accept, so
                    // the row is still added with whatever columns succeeded.
                    for (int j = 0; j < ds.Fields.Count; j++)
                    {
                        try
                        {
                            string columnName = columnNames[j];
                            string dsValue = ds.GetValue(j, i).Trim();
                            DT.SetValue(columnName, newRow, dsValue);
                        }
                        catch { }
                    }
                }

            }
        }
        /// <summary>
        /// For each DataTable row, every DBDataSource row whose trimmed values equal that row's
        /// values for all names in Keys and keysThatSouldBeEqual gets all DataTable column values.
        /// Both lists are tested the same way. A DBDataSource row matched by several DataTable rows
        /// ends with the values of the last one. A name repeated within one list makes
        /// Dictionary.Add throw.
        /// </summary>
        public static void CopyDataTableToDBDataSource(DataTable DT, DBDataSource ds, List<string> Keys, List<string> keysThatSouldBeEqual)
        {
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                Dictionary<string, dynamic> stackValues = new Dictionary<string, dynamic>();
                Dictionary<string, dynamic> equalvalues = new Dictionary<string, dynamic>();

                foreach (var k in Keys)
                {
                    stackValues.Add(k, DT.GetValue(k, i));
                }
                foreach (var k in keysThatSouldBeEqual)
                {
                    equalvalues.Add(k, DT.GetValue(k, i));
                }
                for (int pos = 0; pos < ds.Size; pos++)
                {
                    bool isGood = true;
                    foreach (var kvp in stackValues)
                    {
                        dynamic x = ds.GetValue(kvp.Key, pos);
                        // Only the DBDataSource side is trimmed; the DataTable value is compared
                        // as its ToString text.
                        if (x.ToString().Trim() != kvp.Value.ToString())
                        {
                            isGood = false;
                            break;
                        }

                    }
                    foreach (var kvp in equalvalues)
                    {
                        dynamic x = ds.GetValue(kvp.Key, pos);
                        if (x.ToString().Trim() != kvp.Value.ToString())
                        {
                            isGood = false;
                            break;
                        }


                    }
                    if (isGood)
                    {
                        for (int ii = 0; ii < DT.Columns.Count; ii++)
                        {
                            // The empty catch skips DataTable columns with no field of that name
                            // in the DBDataSource, and values the data source rejects.
                            try
                            {
                                string colname = DT.Columns.Item(ii).Name;
                                string g = DT.GetValue(ii, i).ToString().Trim();
                                ds.SetValue(colname, pos, g);
                            }
                            catch { }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Copies DataTable rows into DBDataSource rows whose key values match; an empty Keys list
        /// matches every position.
        /// </summary>
        [Obsolete]
        public static void CopyDataTableToDBDataSourceOld(DataTable DT, DBDataSource ds, List<string> Keys)
        {
            List<int> visited = new List<int>();
            for (int i = 0; i < DT.Rows.Count; i++)
            {
                Dictionary<string, dynamic> stackValues = new Dictionary<string, dynamic>();
                foreach (var k in Keys)
                {
                    stackValues.Add(k, DT.GetValue(k, i));
                }
                for (int pos = 0; pos < ds.Size; pos++)
                {

                    // As in CopyDataTableToDBDataSourceEx, positions claimed by an earlier
                    // DataTable row are skipped, so a later row never overwrites them.
                    if (visited.Contains(pos))
                        continue;

                    bool isGood = true;
                    foreach (var kvp in stackValues)
                    {
                        dynamic x = ds.GetValue(kvp.Key, pos);
                        if (x.ToString().Trim() != kvp.Value.ToString())
                        {
                            isGood = false;
                            break;
                        }

                    }

                    if (isGood)
                    {
                        visited.Add(pos);
                        for (int ii = 0; ii < DT.Columns.Count; ii++)
                        {
                            try
                            {
                                string colname = DT.Columns.Item(ii).Name;
                                string g = DT.GetValue(ii, i).ToString().Trim();
                                ds.SetValue(colname, pos, g);
                            }
                            catch { }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds, for each Row of the serialized DataTable, the list of (column, value) pairs for
        /// the columns named in keys, in the order the cells appear; a row with none of them yields
        /// an empty list. The result is the row filter passed to the list overload of
        /// SaveDbDataSourceToXDocument.
        /// </summary>
        private static List<List<Tuple<string, string>>> GetKeyValuesFromDataTable(XDocument dtable, List<string> keys)
        {
            List<List<Tuple<string, string>>> result = new List<List<Tuple<string, string>>>();

            foreach (var row in dtable.Descendants("Row") )
            {
                List<Tuple<string, string>> values = new List<Tuple<string, string>>();
                foreach(var cell in row.Descendants("Cell").Where(p=>keys.Contains (p.Element("ColumnUid").Value)) )
                {
                  values.Add(new Tuple<string, string>(cell .Element ("ColumnUid").Value,cell .Element ("Value").Value ));
                }
                result.Add(values);
            }
            return result;
            

        }
        /// <summary>
        /// Updates DBDataSource rows in place from the DataTable. Each DataTable row is paired with
        /// at most one DBDataSource row, and only "U_" columns outside the keys whose value differs
        /// are written.
        /// </summary>
        public static void CopyDataTableToDBDataSource(DataTable dataTable, DBDataSource dbDataSource, List<string> keys, string masterKey = "")
        {
            // Returning on an empty table also keeps SaveDbDataSourceToXDocument from calling
            // First on an empty key list.
            if (dataTable.Rows.Count == 0)
                return;
            bool test = false;
            // Detects a U_LineNum column by letting Columns.Item throw when it is missing. When
            // the column is present, U_LineNum replaces keys as the only matching key.
            try
            {
                string k = dataTable.Columns.Item("U_LineNum").Name;
                test = true;
            }catch { test = false; }
            var usedKeys = test? new List<string>() { "U_LineNum" } : keys;
            // When U_LineNum is absent, usedKeys is the caller's keys list itself, so masterKey is
            // appended to that list and stays there after the call.
            if (!string.IsNullOrEmpty(masterKey))
                usedKeys.Add(masterKey);
            XDocument dataTableDoc = XDocument.Parse (dataTable.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly));
            var keysValues = GetKeyValuesFromDataTable(dataTableDoc, usedKeys);
            // Keeps only DBDataSource rows whose key values equal those of some DataTable row,
            // each tagged with its index in Pos.
            XDocument dbDataSrcDoc = SaveDbDataSourceToXDocument(dbDataSource, keysValues);
            IEnumerable<XElement> rowDataTableList = dataTableDoc.Descendants("Row");
            foreach (var rowj in rowDataTableList)
            {
                var keyCells = rowj.Descendants("Cell").Where(p => usedKeys.Contains(p.Element("ColumnUid").Value));
                // Rows claimed by an earlier DataTable row carry a Visited attribute and are
                // skipped, so each DBDataSource row is paired at most once.
                foreach (var rowi in dbDataSrcDoc.Descendants("Row").Where(p => p.Attributes("Visited").Count() == 0))
                {
                    bool contain2of2Values = true;
                    foreach (var item in keyCells)
                    {
                        // The XElement.Value of a Cell is the joined text of its ColumnUid and
                        // Value, so this test compares column name and value together. For
                        // example, a key cell U_LineNum with value 3 has the text "U_LineNum3",
                        // and the candidate row must contain exactly one cell with that same text.
                        if (rowi.Descendants("Cell").Where(p => p.Value == item.Value).Count() != 1)
                        {
                            contain2of2Values = false;
                            break;
                        }
                    }
                    if (contain2of2Values)
                    {
                        // Each non-key "U_" column of the DataTable row is compared with the same
                        // column in the DBDataSource row. A DataTable "U_" column missing from the
                        // data source makes First throw.
                        foreach (var cellj in rowj.Descendants("ColumnUid").Where(k=>k.Value.StartsWith ("U_") && !usedKeys.Contains ( k.Value )).Select(p => p.Parent))
                        {
                            string colIdInsideDataTable = cellj.Descendants ("ColumnUid").First().Value;
                            string valueIndDataTable = cellj.Descendants ("Value").First().Value;
                            string valueInDbSouce = rowi.Descendants("Cell").Where(p => p.Descendants("ColumnUid").First().Value == colIdInsideDataTable).Descendants("Value").First().Value;
                            // Only differing values are written, at the DBDataSource index stored
                            // in Pos.
                            if (valueInDbSouce != valueIndDataTable)
                                dbDataSource.SetValue(colIdInsideDataTable, Convert.ToInt32(rowi.Attribute("Pos").Value), valueIndDataTable);
                        }
                        // Marks the row as used and stops searching, so this DataTable row updates
                        // only the first matching DBDataSource row.
                        rowi.Add(new XAttribute("Visited", "0"));
                        break;
                    }
                }
            }
        } 

        /// <summary>
        /// Follows the same pairing and write rules as the list-based CopyDataTableToDBDataSource.
        /// It uses only the given Keys with no U_LineNum detection, and searches a snapshot of
        /// every DBDataSource row rather than a pre-filtered one.
        /// </summary>
        public static void CopyDataTableToDBDataSourceBefore(DataTable DT, DBDataSource ds, List<string> Keys)
        {      
            string dataTableSourceUID = DT.UniqueID;
            XDocument xdoc = XDocument.Parse(DT.SerializeAsXML(BoDataTableXmlSelect.dxs_DataOnly));

            XDocument dbDataSrcDoc = SaveDbDataSourceToXDocument(ds);

            IEnumerable<XElement> rows = xdoc.Descendants("Row");

            foreach (var row in rows)
            {
                var rowData = from p in row.Descendants("Cell")
                              where Keys.Contains(p.Element("ColumnUid").Value)
                              select p;

                foreach (XElement dbsData in dbDataSrcDoc.Descendants("Row").Where(p => p.Attributes("Visited").Count() == 0))
                {
                    bool isGood = true;
                    foreach (var xCell in rowData)
                    {
                        // Matches column name and value together, because the Cell text joins
                        // ColumnUid and Value; exactly one cell of the candidate row must equal
                        // each key cell.
                        if (dbsData.Descendants("Cell").Where(p => p.Value == xCell.Value).Count() != 1)
                        {
                            isGood = false;
                            break;
                        }
                    }

                    if (isGood)
                    {
                        var restofcoluids = from p in row.Descendants("ColumnUid")
                                            where p.Value.StartsWith("U_") && !Keys.Contains(p.Value)
                                            select p.Parent;
                        foreach (var pair in restofcoluids )
                        {
                            string coluid = pair.Descendants("ColumnUid").First().Value ;
                            string value = pair.Descendants("Value").First().Value;
                            // Writes only when the DBDataSource value differs; a "U_" column that
                            // the data source lacks makes First throw.
                            if (dbsData.Descendants("Cell").Where(p=>p.Descendants ("ColumnUid").First().Value == coluid).Descendants ("Value").First().Value != value)
                                ds.SetValue(coluid, Convert.ToInt32(dbsData.Attribute("Pos").Value ), value);

                        }
                        // The Visited attribute exists only on this in-memory snapshot and keeps
                        // the row from being paired again.
                        dbsData.Add(new XAttribute("Visited", "0"));
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Copies data table rows into the matching DBDataSource rows, each DBDataSource row is used only once.
        /// </summary>
        public static void CopyDataTableToDBDataSourceEx(DataTable DT, DBDataSource ds, List<string> Keys)
        {
            // Remembers positions written for an earlier DataTable row. The current row still
            // writes to every unvisited matching position, because the inner loop does not stop at
            // the first match.
            List<int> visited = new List<int>();
            for (int i = 0; i < DT.Rows.Count; i++)
            {

                Dictionary<string, dynamic> stackValues = new Dictionary<string, dynamic>();
                foreach (var k in Keys)
                {
                    // Key values are read from the DataTable once per row; an empty Keys list
                    // makes every unvisited position match.
                    stackValues.Add(k, DT.GetValue(k, i));
                }
                for (int pos = 0; pos < ds.Size; pos++)
                {

                    if (visited.Contains (pos) )
                        continue;

                    bool isGood = true;
                    foreach (var kvp in stackValues)
                    {
                        dynamic x = ds.GetValue(kvp.Key, pos);
                        if (x.ToString().Trim() != kvp.Value.ToString())
                        {
                            isGood = false;
                            break;
                        }

                    }
                    if (isGood)
                    {
                        visited.Add(pos);
                        for (int ii = 0; ii < DT.Columns.Count; ii++)
                        {
                            try
                            {
                                string colname = DT.Columns.Item(ii).Name;
                                string g = DT.GetValue(ii, i).ToString().Trim();
                                // Every DataTable column is written under its own name, keys
                                // included; the empty catch skips columns the DBDataSource lacks.
                                ds.SetValue(colname, pos, g);
                            }
                            catch { }
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Fills the output column with the delegate result for every non-empty value of the index column.
        /// </summary>
        public static void FillDynamicValuesForDataTable(DataTable DT, string IndexColumn, string OutputColumn, ReturnValueDelegate deleg)
        {

            for (int i = 0; i < DT.Rows.Count; i++)
            {

                // The value is dynamic, so the call to string.IsNullOrEmpty and the delegate call
                // are bound at run time, and the index column must hold strings for that binding
                // to succeed. Rows with an empty index value keep their current output value.
                dynamic s = DT.GetValue(IndexColumn, i);
                if (!string.IsNullOrEmpty(s))
                {
                    string val = deleg(s);
                    DT.SetValue(OutputColumn, i, val);

                }


            }
        }


        /// <summary>
        /// Saving DBDataSource to XDocument. Only records that match column criteria can be saved.
        /// </summary>
        public static XDocument SaveDbDataSourceToXDocument(DBDataSource dbs, Dictionary<string, string> Keys)
        {
            // Takes the field layout for this table name from the static caches when present;
            // otherwise it reads the layout from dbs and stores it. The first DBDataSource seen
            // for a table name therefore defines the names and numeric indices for all later
            // calls.
            string dsTableName = dbs.TableName;
            List<string> dsFieldsNames = new List<string>();
            List<int> typeOfNumeric = new List<int>();

            if(ParseToZeroDict.ContainsKey(dsTableName))
            {
                typeOfNumeric = ParseToZeroDict[dsTableName];
                dsFieldsNames = DBDSColumns[dsTableName];
            }
            else
            {
                for (int i =0; i<dbs.Fields.Count;i++)
                {
                    SAPbouiCOM.Field k = dbs.Fields.Item(i);
                    dsFieldsNames.Add(k.Name);
                    if (k.Type == SAPbouiCOM.BoFieldsType.ft_Integer || k.Type == SAPbouiCOM.BoFieldsType.ft_Quantity ||k.Type == SAPbouiCOM.BoFieldsType.ft_Sum)
                        typeOfNumeric.Add(i);
                }
                ParseToZeroDict.Add(dsTableName, typeOfNumeric);
                DBDSColumns.Add(dsTableName, dsFieldsNames);

            }

            XDocument doc = new XDocument();
            XElement doce = new XElement("Rows");
            doc.Add(doce);
            for (int pos = 0; pos < dbs.Size; pos++)
            {
                // correct starts false and becomes true only inside the key loop, so an empty Keys
                // dictionary selects no rows; otherwise a row is kept only if every key matches.
                bool correct = false;
                foreach (var keyValue in Keys)
                {
                    // Numeric key fields are compared with empty turned into "0": a U_Qty key
                    // expected as "0" matches a row whose U_Qty is blank.
                    string value = ParseValue ( dbs.GetValue(keyValue.Key, pos).Trim(), typeOfNumeric.Contains( dsFieldsNames.IndexOf(keyValue.Key) ));
                    if (value == keyValue.Value)
                        correct = true;
                    else
                    {
                        correct = false;
                        break;

                    }
                }
                if (correct)
                {
                    // Pos records the row's index in the DBDataSource so callers can write back
                    // with SetValue at that index.
                    XElement Row = new XElement("Row", new XAttribute("Pos", pos));
                    doce.Add(Row);
                    XElement Cells = new XElement("Cells");
                    Row.Add(Cells);

                    for (int j = 0; j < dsFieldsNames.Count; j++)
                    {
                        
                        XElement CuidElement = new XElement("ColumnUid", dsFieldsNames[j]);
                        // Output cells get the same trimming and numeric "0" substitution as the
                        // key comparison.
                        XElement ValueElement = new XElement("Value", ParseValue (dbs.GetValue(j, pos).Trim(), typeOfNumeric.Contains ( j ) )  );
                        XElement Cell = new XElement("Cell", CuidElement, ValueElement);
                        Cells.Add(Cell);
                    }

                }
            }
            return doc;
        }



        /// <summary>
        /// Builds the same XML with the same cached layout and numeric substitution, but never
        /// reads Keys, so every DBDataSource row is written.
        /// </summary>
        public static XDocument SaveDbDataSourceToXDocumentOld(DBDataSource dbs, Dictionary<string, string> Keys)
        {
            string dsTableName = dbs.TableName;
            List<string> dsFieldsNames = new List<string>();
            List<int> typeOfNumeric = new List<int>();

            if (ParseToZeroDict.ContainsKey(dsTableName))
            {
                typeOfNumeric = ParseToZeroDict[dsTableName];
                dsFieldsNames = DBDSColumns[dsTableName];
            }
            else
            {
                for (int i = 0; i < dbs.Fields.Count; i++)
                {
                    SAPbouiCOM.Field k = dbs.Fields.Item(i);
                    dsFieldsNames.Add(k.Name);
                    if (k.Type == SAPbouiCOM.BoFieldsType.ft_Integer || k.Type == SAPbouiCOM.BoFieldsType.ft_Quantity || k.Type == SAPbouiCOM.BoFieldsType.ft_Sum)
                        typeOfNumeric.Add(i);
                }
                ParseToZeroDict.Add(dsTableName, typeOfNumeric);
                DBDSColumns.Add(dsTableName, dsFieldsNames);

            }

            XDocument doc = new XDocument();
            XElement doce = new XElement("Rows");
            doc.Add(doce);
            for (int pos = 0; pos < dbs.Size; pos++)
            {
                XElement Row = new XElement("Row", new XAttribute("Pos", pos));
                doce.Add(Row);
                XElement Cells = new XElement("Cells");
                Row.Add(Cells);

                for (int j = 0; j < dsFieldsNames.Count; j++)
                {

                    XElement CuidElement = new XElement("ColumnUid", dsFieldsNames[j]);
                    XElement ValueElement = new XElement("Value", ParseValue(dbs.GetValue(j, pos).Trim(), typeOfNumeric.Contains(j)));
                    XElement Cell = new XElement("Cell", CuidElement, ValueElement);
                    Cells.Add(Cell);
                }


            }
            return doc;
        }
        /// <summary>
        /// Returns "0" only for an empty value of a numeric field; the shown callers trim first, so
        /// whitespace-only values also count as empty.
        /// </summary>
        private static string ParseValue(string OrigValue, bool specialType)
        {
            if (specialType ==true && string.IsNullOrEmpty(OrigValue))
                return "0";
            else
                return OrigValue;
        }

        /// <summary>
        /// Returns true when at least one entry of rows contains, for every pair in values, a tuple
        /// with that exact column and value. An empty values dictionary matches as soon as rows has
        /// one entry, and an empty rows gives false. Example: values {U_LineNum:"3"} matches an
        /// entry holding ("U_LineNum","3").
        /// </summary>
        private static bool Match(Dictionary<string, string> values, List<List<Tuple<string, string>>> rows)
        {

            foreach (var row in rows)
            {
                bool IsMatch = true;
                foreach (var dic in values)
                {
                    if (row.FirstOrDefault(p => p.Item1 == dic.Key && p.Item2 == dic.Value) == null)
                    {
                        IsMatch = false;
                        break;
                    }
                }
                if (IsMatch == true)
                    return true;
            }
            return false;

            }

        /// <summary>
        /// Keeps the DBDataSource rows whose key-column values equal the pairs of at least one
        /// entry in rows, writing all fields and Pos. Unlike the Dictionary overload, it leaves
        /// empty numeric values empty and uses no layout cache.
        /// </summary>
        public static XDocument SaveDbDataSourceToXDocument(DBDataSource dbs, List<List<Tuple<string, string>>> rows)
        {

            List<string> dsFields = new List<string>();
            int f = dbs.Fields.Count;
            for (int i = 0; i < f; i++)
            {
                dsFields.Add(dbs.Fields.Item(i).Name);
            }
            XDocument doc = new XDocument();
            XElement doce = new XElement("Rows");
            doc.Add(doce);
            int size = dbs.Size ;
            // The key column names come from the first entry only, so rows must be non-empty
            // (First throws otherwise) and each entry should name the same columns.
            List<string> keys = rows.First().Select(p => p.Item1).ToList();
            Dictionary<string, string> vals = new Dictionary<string, string> ();
            for (int pos = 0; pos < size; pos++)
            {
                // vals is reused for each position, so it is cleared before the next row's key
                // values are read.
                vals.Clear();
                foreach (string k in keys)
                {
                    // Source values are trimmed before comparison, as are the output cells below.
                    vals.Add(k, dbs.GetValue(k, pos).Trim());
                }
                   
                if (Match(vals, rows)==true )
                {
                    XElement Row = new XElement("Row", new XAttribute("Pos", pos));
                    doce.Add(Row);

                    XElement Cells = new XElement("Cells");
                    Row.Add(Cells);

                    for (int j = 0; j < dsFields.Count; j++)
                    {

                        XElement CuidElement = new XElement("ColumnUid", dsFields[j]);
                        XElement ValueElement = new XElement("Value", dbs.GetValue(j, pos).Trim());
                        XElement Cell = new XElement("Cell", CuidElement, ValueElement);
                        Cells.Add(Cell);
                    }

                }
            }
            return doc;

        }
        /// <summary>
        /// Takes a snapshot of every DBDataSource row, with all fields trimmed and the row index in
        /// Pos, with no filtering and no numeric substitution.
        /// </summary>
        public static XDocument SaveDbDataSourceToXDocument(DBDataSource dbs)
        {
            List<string> dsFields = new List<string>();
            int f = dbs.Fields.Count;
            for (int i = 0; i < f; i++)
            {
                dsFields.Add(dbs.Fields.Item(i).Name);
            }
            XDocument doc = new XDocument();
            XElement doce = new XElement("Rows");
            doc.Add(doce);
            int size = dbs.Size;
            for (int pos = 0; pos < size; pos++)
            {
                XElement Row = new XElement("Row", new XAttribute("Pos", pos));
                doce.Add(Row);

                XElement Cells = new XElement("Cells");
                Row.Add(Cells);

                for (int j = 0; j < dsFields.Count; j++)
                {

                    XElement CuidElement = new XElement("ColumnUid", dsFields[j]);
                    XElement ValueElement = new XElement("Value", dbs.GetValue(j, pos).Trim());
                    XElement Cell = new XElement("Cell", CuidElement, ValueElement);
                    Cells.Add(Cell);
                }
            }
            return doc;

        }

        /// <summary>
        /// Writes an HTML page with one table: a bold header row of field names, then one row per
        /// DBDataSource record with trimmed values. An existing file is overwritten because append
        /// is false.
        /// </summary>
        public static void SaveDbDataSourceToXtmlFile(DBDataSource dbs, string filename)
        {
            System.Text.StringBuilder stb = new StringBuilder();

            stb.AppendLine("<html>");
            stb.AppendLine("<Body>");
            stb.AppendLine("<Table>");

            stb.AppendLine("<TR>");
            for (int c = 0; c < dbs.Fields.Count; c++)
            {
                stb.AppendLine("<TD><B>" + dbs.Fields.Item(c).Name + "</B></TD>");

            }
            stb.AppendLine("</TR>");

            for (int r = 0; r < dbs.Size; r++)
            {
                stb.AppendLine("<TR>");

                for (int c = 0; c < dbs.Fields.Count; c++)
                {
                    stb.AppendLine("<TD>" + dbs.GetValue(c, r).Trim() + "</TD>");

                }
                stb.AppendLine("</TR>");


            }
            stb.AppendLine("</table>");
            stb.AppendLine("</html>");
            stb.AppendLine("</Body>");

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, false))
            {
                sw.Write(stb.ToString());
                sw.Close();
            }
        }
        /// <summary>
        /// Uses the same layout as the single-source version, with each source's table name as a
        /// heading before its table. All sources are written in array order into one file.
        /// </summary>
        public static void SaveDbDataSourceToXtmlFile(DBDataSource[] dbss, string filename)
        {
            System.Text.StringBuilder stb = new StringBuilder();

            stb.AppendLine("<html>");
            stb.AppendLine("<Body>");
            foreach (DBDataSource dbs in dbss)
            {
                stb.AppendFormat("<H>" + dbs.TableName + "</H>");
                stb.AppendLine("<Table>");

                stb.AppendLine("<TR>");
                for (int c = 0; c < dbs.Fields.Count; c++)
                {
                    stb.AppendLine("<TD><B>" + dbs.Fields.Item(c).Name + "</B></TD>");

                }
                stb.AppendLine("</TR>");

                for (int r = 0; r < dbs.Size; r++)
                {
                    stb.AppendLine("<TR>");

                    for (int c = 0; c < dbs.Fields.Count; c++)
                    {
                        stb.AppendLine("<TD>" + dbs.GetValue(c, r).Trim() + "</TD>");

                    }
                    stb.AppendLine("</TR>");


                }
                stb.AppendLine("</table>");
            }
            stb.AppendLine("</html>");
            stb.AppendLine("</Body>");

            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, false))
            {
                sw.Write(stb.ToString());
                sw.Close();
            }
        }
    }
}
