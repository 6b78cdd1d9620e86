/*
 * Runs a query for the company connection named by a token, keeps the whole result in an in-memory
 * SQLDataTable, and exposes it through a cursor held in data.position and through XML exporters.
 * DoQueryExecute picks a connection, and Exec runs the command, then sets the fields wrapper and
 * the cached record count. The Move methods, EoF and BoF read or shift that position. Each XML
 * builder reads the fields and then calls MoveNext, once per record. BuildChildElements only
 * attaches rows to entries that BuildHeaderElements has already put in the dictionary, so the
 * header pass has to run first.
 */
using CylaLia.Core.DI.Database.SQL;
using PostSharp.Patterns.Diagnostics;
using Sap.Data.Hana;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace CylaLia.Core.DI.Database.SQL
{
    public class SQLRecordset : CTRecordset
    {
        /// <summary>
        /// Assigned in Exec after data is loaded, so it stays null until a query has run.
        /// </summary>
        private ICTFields _Fields;

        /// <summary>
        /// Asks ConnectionHolder for the company on every access, so the server type follows
        /// whatever company the token currently maps to.
        /// </summary>
        private BoDataServerTypes SAPDBServerType => CylaLia.Core.Connection.ConnectionHolder.GetCompany(Token).DbServerType;
        /// <summary>
        /// Holds the rows and the cursor position; null before the first query and after
        /// CleanMemory.
        /// </summary>
        internal SQLDataTable data;

        /// <summary>
        /// Only HANA does any work here; MSSQL and every other server type go to the empty SQL
        /// variant.
        /// </summary>
        public override void WaitForpendingDataLoad()
        {
            if (SAPDBServerType == BoDataServerTypes.dst_MSSQL)
            {
                WaitForpendingDataLoadSQL();
            }
            else if (SAPDBServerType == BoDataServerTypes.dst_HANADB)
            {
                WaitForpendingDataLoadHANA();
            }
            else
            {
                WaitForpendingDataLoadSQL();
            }
        }

        private void WaitForpendingDataLoadSQL()
        {
        }

        private void WaitForpendingDataLoadHANA()
        {
            // Clears the HANA connection pool for the connection DataLayer returns for this token.
            HanaConnection.ClearPool(DataLayer.GetConnection(Token) as HanaConnection);
        }

        private static NLog.Logger _logger = NLog.LogManager.GetLogger("QueryNLogger");

        /// <summary>
        /// Logs every construction at Info level; the token is later used for the company,
        /// connection and timeout lookups.
        /// </summary>
        public SQLRecordset(string token)
        {
            _logger.Log(NLog.LogLevel.Info, "handlign Query by SQLRecordset");
           
            Token = token;
        }

        /// <summary>
        /// Each iteration reads the current field values and then calls MoveNext, so the cursor
        /// ends RecordCount steps past where it started.
        /// </summary>
        public XDocument GetasXDocForUdo()
        {
            WaitForpendingDataLoad();

            XDocument xml = new XDocument();
            var rows = new XElement("rows");
            for (int index = 0; index < RecordCount; index++)
            {
                XElement row = new XElement("row");
                foreach (ICTField field in data.FieldDefinitions.Values)
                {
                    var value = field.Value;
                    // DBNull is checked first so null values never reach the formatting branches;
                    // they become an empty element with nil="true". Floats are written with six
                    // decimals and invariant culture, for example 1.5 becomes "1.500000".
                    if (value is DBNull)
                        row.Add(new XElement(field.Name,
                                             new XAttribute("nil", true)));
                    else if (field.Type == BoFieldTypes.db_Float)
                        row.Add(new XElement(field.Name,
                                             value.ToString("0.000000", CultureInfo.InvariantCulture)));
                    else if (field.Type == BoFieldTypes.db_Date)
                    {
                        // The OLE Automation zero date is written as an empty element; other dates
                        // use dashes, with the time added when ExtendedInformations is set.
                        if ((field.Value == DateTime.FromOADate(0)))
                            row.Add(new XElement(field.Name, ""));
                        else
                            row.Add(new XElement(field.Name, value.ToString(ExtendedInformations ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture)));
                    }
                    else
                        row.Add(new XElement(field.Name, value));
                }
                MoveNext();
                rows.Add(row);
            }
            xml.Add(rows);
            return xml;
        }

        public Dictionary<string, BulkXmlElement> BuildHeaderElements(string key, string headerObject)
        {
            Dictionary<string, BulkXmlElement> headers = new Dictionary<string, BulkXmlElement>();
            // First throws InvalidOperationException if no field has this name; the dictionary key
            // found here is used to read the key column on each row.
            KeyValuePair<string, Core.DI.Database.ICTField> row = data.FieldDefinitions.First(p => p.Value.Name == key);
            string keyColumnName = row.Key;
            
            for (int index = 0; index < RecordCount; index++)
            {
                // The key column's value, as a string, becomes the dictionary key for this row's
                // header element.
                string mappingKey = data.FieldDefinitions[keyColumnName].Value.ToString();
                XElement child = new XElement("row");
                foreach (ICTField field in data.FieldDefinitions.Values)
                {
                    var value = field.Value;
                    if (value is DBNull)
                        child.Add(new XElement(field.Name,
                                                new XAttribute("nil", true)));
                    else if (field.Type == BoFieldTypes.db_Float)
                        child.Add(new XElement(field.Name,
                                                value.ToString("0.000000", CultureInfo.InvariantCulture)));
                    else if (field.Type == BoFieldTypes.db_Date)
                    {
                        if ((field.Value == DateTime.FromOADate(0)))
                            child.Add(new XElement(field.Name, ""));
                        else
                            child.Add(new XElement(field.Name, value.ToString(ExtendedInformations ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture)));
                    }
                    else
                        child.Add(new XElement(field.Name, value));
                }

                // Dictionary.Add throws ArgumentException if two rows share a key value, so the
                // key column has to be unique in this result.
                headers.Add(mappingKey, new BulkXmlElement(mappingKey, child, headerObject));
                MoveNext();
            }
            return headers;
        }

        public void BuildChildElements(string key, ref Dictionary<string, BulkXmlElement> outList, string collectionName)
        {
            // Starts empty, so the first row always counts as a key change, unless its key value
            // is itself an empty string; since nothing has been collected yet, nothing is flushed.
            string previousKey = string.Empty;
            KeyValuePair<string, Core.DI.Database.ICTField> row = data.FieldDefinitions.First(p => p.Value.Name == key);
            string keyColumnName = row.Key;

            List<XElement> childList = new List<XElement>();

            for (int index = 0; index < RecordCount; index++)
            {
                string currentKey = data.FieldDefinitions[keyColumnName].Value.ToString();
                // Rows are grouped by consecutive equal keys, so the result should be sorted by
                // the key column. For keys A, A, B, the change at B flushes the two A rows, and
                // the B row is flushed after the loop.
                if (!string.Equals(previousKey, currentKey))
                {
                    if (childList.Any())
                    {
                        BulkXmlElement blkElement = null;
                        // If no header has this key, the collected rows are dropped, though the
                        // list is still cleared.
                        if (outList.TryGetValue(previousKey, out blkElement))
                        {
                            blkElement.AddChild(new BulkXmlChildElement(collectionName, childList.ToArray()));
                        }
                        childList.Clear();
                    }
                    previousKey = currentKey;
                }

                XElement row1 = new XElement("row");
                foreach (ICTField field in data.FieldDefinitions.Values)
                {
                    var value = field.Value;
                    if (value is DBNull)
                        row1.Add(new XElement(field.Name,
                                             new XAttribute("nil", true)));
                    else if (field.Type == BoFieldTypes.db_Float)
                        row1.Add(new XElement(field.Name,
                                             value.ToString("0.000000", CultureInfo.InvariantCulture)));
                    else if (field.Type == BoFieldTypes.db_Date)
                    {
                        if ((field.Value == DateTime.FromOADate(0)))
                            row1.Add(new XElement(field.Name, ""));
                        else
                            row1.Add(new XElement(field.Name, value.ToString(ExtendedInformations ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", CultureInfo.InvariantCulture)));
                    }
                    else
                        row1.Add(new XElement(field.Name, value));
                }
                childList.Add(row1);
                MoveNext();
            }
            // Flushes the last group, which no later key change would trigger.
            if (childList.Any())
            {
                BulkXmlElement blkElement = null;
                if (outList.TryGetValue(previousKey, out blkElement))
                {
                    blkElement.AddChild(new BulkXmlChildElement(collectionName, childList.ToArray()));
                }
            }
        }

        public string GetAsXmlForUdo()
        {
            XDocument xml = GetasXDocForUdo();
            var sb = new StringBuilder();
            using (var sw = new StringWriter(sb))
            {
                // Saving through a StringWriter writes an XML declaration that names utf-16 as the
                // encoding.
                xml.Save(sw);
            }
            return sb.ToString();
        }

        public override string GetAsXML()
        {
            WaitForpendingDataLoad();

            XDocument xml = new XDocument();
            var rows = new XElement("rows");
            for (int index = 0; index < RecordCount; index++)
            {
                XElement row = new XElement("row");
                foreach (ICTField field in data.FieldDefinitions.Values)
                {
                    // Unlike the UDO export, there is no DBNull branch, and dates use the compact
                    // yyyyMMdd form.
                    if (field.Type == BoFieldTypes.db_Float)
                        row.Add(new XElement(field.Name,
                                             field.Value.ToString("0.000000", CultureInfo.InvariantCulture)));
                    else if (field.Type == BoFieldTypes.db_Date)
                    {
                        if ((field.Value == DateTime.FromOADate(0)))
                            row.Add(new XElement(field.Name, ""));
                        else
                            row.Add(new XElement(field.Name, field.Value.ToString(ExtendedInformations ? "yyyyMMdd HH:mm:ss" : "yyyyMMdd", CultureInfo.InvariantCulture)));
                    }
                    else
                        row.Add(new XElement(field.Name, field.Value));
                }
                rows.Add(row);
                MoveNext();
            }
            xml.Add(rows);
            var sb = new StringBuilder();
            using (var sw = new StringWriter(sb))
            {
                xml.Save(sw);
            }
            return sb.ToString();
        }

        public override ICTFields Fields
        {
            get
            {
                return _Fields;
            }
        }

        public override bool EoF
        {
            get
            {
                // Equivalent to position >= RecordCount. With three records, position 3 gives EoF
                // and position 2 does not; an empty result is at EoF at once.
                return (data.position + 1 > RecordCount);
            }
        }

        private void Exec(string Query, System.Data.Common.DbConnection con)
        {
            using (DbCommand command = con.CreateCommand())
            {

                // The timeout is set only when DataLayer returns a positive value; otherwise the
                // command keeps its default.
                int timeout = 0;
                if ((timeout = DataLayer.GetCommandTimeout(Token)) > 0)
                    command.CommandTimeout = timeout;

                // Joins the command to the current transaction when one is set, so the query sees
                // its uncommitted work.
                if (_dbTransaction != null)
                    command.Transaction = _dbTransaction;

                command.CommandText = Query;
                // Later reads come from data, not from the connection, which DoQueryExecute may
                // close right after this call.
                data = SQLDataTable.Create(command);
                command.Dispose();
            }
            // Created after data is set, and the count is cached here, so RecordCount does not
            // change until the next query.
            _Fields = new SQLFields(this);
            recCount = data.Count;
        }

        public override void DoQueryExecute(string Query)
        {
            // An existing DbConnection is used as is and left open; otherwise a connection is
            // taken from DataLayer and disposed after the query.
            if (DbConnection != null)
            {
                Exec(Query, DbConnection);
            }
            else
            {
                using (System.Data.Common.DbConnection con = DataLayer.GetConnection(Token))
                {
                    Exec(Query, con);
                    con.Close();
                }
            }
        }

        public override bool BoF
        {
            get
            {
                // True only while the cursor is on the first record; the Move methods do no bounds
                // checks, so the position can go below zero, where this is false.
                return data.position == 0;
            }
        }

        public override int RecordCount
        {
            get
            {
                return recCount;
            }
        }

        public override void MoveFirst()
        {
            data.position = 0;
        }

        public override void MoveNext()
        {
            data.position++;
        }

        public override void MoveLast()
        {
            // With zero records this sets the position to -1.
            data.position = RecordCount - 1;
        }

        public override void MovePrevious()
        {
            // No lower bound; moving back from position 0 gives -1.
            data.position--;
        }

        public override void CleanMemory()
        {
            // After this, every cursor member and exporter throws NullReferenceException until a
            // new query loads data.
            data = null;
        }

        public override void Dispose()
        {
            // Only drops the reference to the transaction; it does not commit, roll back or
            // dispose it.
            _dbTransaction = null;
        }

        /// <summary>
        /// Set in Exec from data.Count and returned by RecordCount.
        /// </summary>
        int recCount = 0;

    }
}
