/*
 * Serves a database recordset from canned test data instead of a live server, looked up by the
 * token given to the constructor and by the query text. DoQueryExecute strips all whitespace from
 * the query, fetches the matching cached data and builds the Fields view over it; every other
 * member reads _QueryData, so it must run first. A CurrentPos cursor drives BoF, EoF and the Move
 * methods. The XML builders read rows by index and call MoveNext once per row, so afterwards the
 * cursor sits at EoF. BuildHeaderElements and BuildChildElements together produce keyed header
 * elements and then attach grouped child rows to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using CylaLia.Core.Testing;
using CylaLia.Core.DI.Database.SQL;

namespace CylaLia.Core.DI.Database.Mock
{
    public class MockRecordset : CTRecordset
    {
        /// <summary>
        /// Stays null until DoQueryExecute succeeds, so Fields returns null before a query runs.
        /// </summary>
        MockSQLFields fields = null;

        /// <summary>
        /// The token is kept in Token and later selects which set of cached test data
        /// DoQueryExecute searches.
        /// </summary>
        public MockRecordset(string token)
        {
            Token = token;
        }

        /// <summary>
        /// Assigned only by DoQueryExecute; RecordCount and every XML builder dereference it and
        /// throw if no query has run.
        /// </summary>
        internal QueryCachedData _QueryData { get; private set; }

        public override int RecordCount
        {
            get
            {
                return _QueryData.Values.Count;
            }
        }

        public override ICTFields Fields
        {
            get
            {
                return fields;
            }
        }

        /// <summary>
        /// True on the first row even when rows follow, because CurrentPos starts at 0 and
        /// MovePrevious never goes below 0.
        /// </summary>
        public override bool BoF
        {
            get
            {
                return CurrentPos == 0;
            }
        }

        public override bool EoF
        {
            get
            {
                // EoF turns true once the cursor has moved past the last row, as the SAP
                // recordset does. An empty set is both BoF and EoF.
                return CurrentPos >= RecordCount;
            }
        }
        /// <summary>
        /// Has nothing to release, since all data sits in the cached query object.
        /// </summary>
        public override void CleanMemory()
        {
        }

        public override void Dispose()
        {
        }

        public override void DoQueryExecute(string Query)
        {
            // Removing all whitespace lets differently formatted query text match one cache entry,
            // so "SELECT a FROM t" and "SELECT  a\nFROM t" both become "SELECTaFROMt".
            var q = Regex.Replace(Query, @"\s+", "");
            _QueryData = UnitTestingConstaints.GetData(Token, q);
            // A query with no canned data fails here, before fields is rebuilt, so the previous
            // Fields stay in place.
            if (_QueryData == null) throw new MockQueryNotFoundException();
            fields = new MockSQLFields(this);
        }
        /// <summary>
        /// Scans rows in stored order and groups consecutive rows that share a key value, so the
        /// data is expected to be sorted by key. When the key changes, the rows gathered so far go,
        /// as one child collection, to the outList element for the previous key; keys missing from
        /// outList lose their rows. With keys A, A, B, the switch at the third row sends two rows
        /// to A, and the final flush sends one row to B. A key recurring after a gap, as in A, B,
        /// A, gives A two separate child collections.
        /// </summary>
        public void BuildChildElements(string key, ref Dictionary<string, BulkXmlElement> outList, string collectionName)
        {
            string CurrentHeader = string.Empty;

            // First throws InvalidOperationException if no column has this name.
            var keyPosition = _QueryData.Definition.First(p=>p.ColName==key).Position;
            List<XElement> rows = new List<XElement>();
            for (int i = 0; i < RecordCount; i++)
            {
                var currHeader = _QueryData.Values[i][keyPosition].ToString();

                if (!(currHeader).Equals(CurrentHeader))
                {
                    if (rows.Any())
                    {
                        BulkXmlElement ele = null;
                        if (outList.TryGetValue(CurrentHeader, out ele))
                        {
                            ele.AddChild(new BulkXmlChildElement(collectionName, rows.ToArray()));
                        }
                        rows.Clear();
                    }

                    CurrentHeader = (string)currHeader;
                }

                XElement row = new XElement("row");
                foreach (var colDef in _QueryData.Definition)
                {

                    // Nulls become an element with nil="true", so a missing value differs from an
                    // empty string.
                    if (_QueryData.Values[i][colDef.Position] == null) row.Add(new XElement(colDef.ColName, new XAttribute("nil", true)));
                    else if (colDef.ColumnType == typeof(double))
                    {
                        // Doubles always get six decimals with a dot separator, so 1.5 is written
                        // as 1.500000 in any culture.
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position].ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else if (colDef.ColumnType == typeof(DateTime))
                    {
                        // The OLE Automation zero date counts as "no date" and is written as an
                        // empty element; other dates use yyyyMMdd, plus the time when
                        // ExtendedInformations is set.
                        if (_QueryData.Values[i][colDef.Position] == DateTime.FromOADate(0)) row.Add(new XElement(colDef.ColName,""));
                        else row.Add(new XElement(colDef.ColName, ((DateTime)_QueryData.Values[i][colDef.Position]).ToString(ExtendedInformations ? "yyyyMMdd HH:mm:ss" : "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position]));
                }
                rows.Add(row);
                // The cursor moves with the loop and ends past the last row, at RecordCount.
                // Rows are still read by index i, not by the cursor.
                MoveNext();
            }
            // Flushes the last group, which the loop never closes because no later key change
            // follows it.
            if (rows.Any())
            {
                BulkXmlElement ele = null;
                if (outList.TryGetValue(CurrentHeader, out ele))
                {
                    ele.AddChild(new BulkXmlChildElement(collectionName, rows.ToArray()));
                }
            }

        }
        /// <summary>
        /// Builds one header element per row, keyed by that row's value in the key column and
        /// holding all its columns in the same format as BuildChildElements.
        /// </summary>
        public Dictionary<string, BulkXmlElement> BuildHeaderElements(string key, string headerObject)
        {
            Dictionary<string, BulkXmlElement> outList = new Dictionary<string, BulkXmlElement>();

            var keyPosition = _QueryData.Definition.First(p=>p.ColName==key).Position;
            List<XElement> rows = new List<XElement>();
            for (int i = 0; i < RecordCount; i++)
            {
                var currHeader = _QueryData.Values[i][keyPosition].ToString();

                XElement row = new XElement("row");
                foreach (var colDef in _QueryData.Definition)
                {

                    if (_QueryData.Values[i][colDef.Position] == null) row.Add(new XElement(colDef.ColName, new XAttribute("nil", true)));
                    else if (colDef.ColumnType == typeof(double))
                    {
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position].ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else if (colDef.ColumnType == typeof(DateTime))
                    {
                        if (_QueryData.Values[i][colDef.Position] == DateTime.FromOADate(0)) row.Add(new XElement(colDef.ColName,""));
                        else row.Add(new XElement(colDef.ColName, ((DateTime)_QueryData.Values[i][colDef.Position]).ToString(ExtendedInformations ? "yyyyMMdd HH:mm:ss" : "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position]));
                }
                // Dictionary.Add throws ArgumentException on a repeated key, so the key column
                // must be unique per row here.
                outList.Add(currHeader, new BulkXmlElement(currHeader, row, headerObject));
                MoveNext();
            }
            return outList;
        }

        /// <summary>
        /// Wraps every row in a single "rows" root with one "row" element per record, using the
        /// nil-marking format of the builders above.
        /// </summary>
        public XDocument GetasXDocForUdo()
        {
            XDocument xDoc = new XDocument();
            XElement rows = new XElement("rows");

            for (int i = 0; i < RecordCount; i++)
            {
                XElement row = new XElement("row");
                foreach (var colDef in _QueryData.Definition)
                {

                    if (_QueryData.Values[i][colDef.Position] == null) row.Add(new XElement(colDef.ColName, new XAttribute("nil", true)));
                    else if (colDef.ColumnType == typeof(double))
                    {
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position].ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else if (colDef.ColumnType == typeof(DateTime))
                    {
                        if (_QueryData.Values[i][colDef.Position] == DateTime.FromOADate(0)) row.Add(new XElement(colDef.ColName, ""));
                        else row.Add(new XElement(colDef.ColName, ((DateTime)_QueryData.Values[i][colDef.Position]).ToString(ExtendedInformations ? "yyyyMMdd HH:mm:ss" : "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position]));
                }
                rows.Add(row);
                MoveNext();
            }
            xDoc.Add(rows);
            return xDoc;
        }

        public string GetAsXmlForUdo()
        {
            XDocument xDoc = this.GetasXDocForUdo();

            var stringWriter = new StringBuilder();
            // XDocument.Save on a StringWriter writes an XML declaration that names utf-16, the
            // writer's encoding.
            using (var xw = new StringWriter(stringWriter))
            {
                xDoc.Save(xw);
            }
            string ret = stringWriter.ToString();
            return ret;
        }

        /// <summary>
        /// Same shape as GetasXDocForUdo, except nulls get no nil attribute.
        /// </summary>
        public override string GetAsXML()
        {

            XDocument xDoc = new XDocument();
            XElement rows = new XElement("rows");

            for (int i = 0; i < RecordCount; i++)
            {
                XElement row = new XElement("row");
                foreach (var colDef in _QueryData.Definition)
                {
                    if (colDef.ColumnType == typeof(double) && _QueryData.Values[i][colDef.Position] != null)
                    {
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position].ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else if (colDef.ColumnType == typeof(DateTime) && _QueryData.Values[i][colDef.Position] != null)
                    {
                        if (_QueryData.Values[i][colDef.Position] == DateTime.FromOADate(0)) row.Add(new XElement(colDef.ColName, ""));
                        else row.Add(new XElement(colDef.ColName, ((DateTime)_QueryData.Values[i][colDef.Position]).ToString(ExtendedInformations ? "yyyyMMdd HH:mm:ss" : "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    else
                        row.Add(new XElement(colDef.ColName, _QueryData.Values[i][colDef.Position]));
                }
                rows.Add(row);
                MoveNext();
            }
            xDoc.Add(rows);

            var stringWriter = new StringBuilder();
            using (var xw = new StringWriter(stringWriter))
            {
                xDoc.Save(xw);
            }
            string ret = stringWriter.ToString();
            return ret;
        }
        #region SequentialReading
        public override void MoveFirst()
        {
            CurrentPos = 0;
        }

        public override void MoveLast()
        {
            // With one row this gives 0; an empty set gives -1.
            CurrentPos = RecordCount - 1;
        }

        public override void MoveNext()
        {
            // MoveNext goes one step past the last row, where EoF is true, and no further, so
            // repeated calls are harmless.
            if (CurrentPos < RecordCount) CurrentPos++;
        }

        public override void MovePrevious()
        {
            // Stops at 0, the first row, so there is no position before the start.
            if (CurrentPos > 0) CurrentPos--;
        }
        /// <summary>
        /// Defaults to 0, so a new recordset starts on the first row.
        /// </summary>
        internal int CurrentPos;
        #endregion
    }
}
