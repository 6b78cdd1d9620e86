/*
 * Runs a SQL query and keeps every returned row in an SQLDataTable, with a cursor position inside
 * that table. DoQuery uses the recordset's own DbConnection when one is set; otherwise it opens a
 * connection from DataLayer for the stored token and closes it afterwards. Exec caches the row
 * count and builds the Fields wrapper. The Move methods and EoF/BoF all read or change the same
 * data.position. Both XML exports write RecordCount rows, starting wherever the cursor currently
 * is, and leave it moved forward by RecordCount.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Xml.Linq;
using System.IO;

using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core2.DI.Database.SQL
{
    [Log]
    public class SQLRecordset : CTRecordset
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _Token;
        private string Token
        {
            get
            {
                return _Token;
            }
            set
            {
                _Token = value;
            }
        }
        /// <summary>
        /// Empty in this class, but both XML exports still call it before they read any rows.
        /// </summary>
        public override void WaitForpendingDataLoad()
        {
        }
        /// <summary>
        /// Unlike GetAsXML, DBNull values become an element with nil="true", and dates use a dashed
        /// format.
        /// </summary>
        public string GetAsXmlForUdo()
        {
            WaitForpendingDataLoad();
            XDocument xdoc = new XDocument();
            XElement xrows = new XElement("rows");
            for (int i = 0; i < RecordCount; i++)
            {
                XElement xRow = new XElement("row");
                foreach (SQLFieldDefinitions fld in data.FieldDefinitions.Values)
                {
                    // The value is dynamic so that ToString(format, culture) is bound to the
                    // value's actual runtime type.
                    dynamic fVal = fld.Value;
                    if (fVal is System.DBNull) xRow.Add(new XElement(fld.Name, new XAttribute("nil", true)));
                    else
                    {
                        // Floats are written with six decimals in the invariant culture, so 2.5
                        // becomes "2.500000" whatever the local decimal separator is.
                        if (fld.Type == BoFieldTypes.db_Float)
                            xRow.Add(new XElement(fld.Name, fVal.ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture)));
                        else
                            if (fld.Type == BoFieldTypes.db_Date)
                            {
                                // The OLE Automation zero date is treated as "no date" and written
                                // as an empty element.
                                if (fld.Value == DateTime.FromOADate(0)) xRow.Add(new XElement(fld.Name, ""));
                                else
                                xRow.Add(new XElement(fld.Name, fld.Value.ToString(ExtendedInformations == true ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture)));
                            }
                            else xRow.Add(new XElement(fld.Name, fld.Value));
                    }
                }
                MoveNext();
                xrows.Add(xRow);

            }
            xdoc.Add(xrows);
            StringBuilder sb = new StringBuilder();
            using (var writer = new StringWriter(sb))
            {
                xdoc.Save(writer);
            }

            return sb.ToString();

        }
        public override string GetAsXML()
        {
            WaitForpendingDataLoad();
            XDocument xdoc = new XDocument();
            XElement xrows = new XElement("rows");
            for (int i = 0; i < RecordCount; i++)
            {
                XElement xRow = new XElement("row");
                // Unlike the UDO export, there is no DBNull check here.
                foreach (ICTField fld in data.FieldDefinitions.Values)
                {
                    if (fld.Type == BoFieldTypes.db_Float)
                        xRow.Add(new XElement(fld.Name, fld.Value.ToString("0.000000", System.Globalization.CultureInfo.InvariantCulture)));
                    else
                        if (fld.Type == BoFieldTypes.db_Date)
                        {
                            if (fld.Value == DateTime.FromOADate(0)) xRow.Add(new XElement(fld.Name, ""));
                            else
                                xRow.Add(new XElement(fld.Name, fld.Value.ToString(ExtendedInformations == true ? "yyyyMMdd HH:mm:ss" : "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)));
                        }
                        else xRow.Add(new XElement(fld.Name, fld.Value));
                }
                xrows.Add(xRow);
                MoveNext();

            }
            xdoc.Add(xrows);
            StringBuilder sb = new StringBuilder();
            using (var writer = new StringWriter(sb))
            {
                xdoc.Save(writer);
            }

            return sb.ToString();



        }

        /// <summary>
        /// The token picks the connection and command timeout from DataLayer. RecordCount stays 0
        /// until a query runs.
        /// </summary>
        public SQLRecordset(string token)
        {
            recCount = 0;

            Token = token;
        }
        private ICTFields _Fields;
        public override ICTFields Fields
        {
            get { return _Fields; }
        }
        public override bool EoF
        {
            // True once the position is past the last row. With 3 rows, position 2 gives 3 > 3,
            // false; position 3 gives true. With an empty result, position 0 gives 1 > 0, so it is
            // already true.
            get { return data.position + 1 > RecordCount; }
        }
        internal SQLDataTable data;

        /// <summary>
        /// The timeout is set only when DataLayer returns a positive value; otherwise the provider
        /// default stays. Fields and recCount are refreshed after the table is built.
        /// </summary>
        private void Exec(string Query, DbConnection con)
        {
            using (var cmd = con.CreateCommand())
            {
                int timeOut = 0;
                if ((timeOut = DataLayer.GetCommandTimeout(Token)) > 0) cmd.CommandTimeout = timeOut;
                cmd.CommandText = Query;
                data = SQLDataTable.Create(cmd);
                cmd.Dispose();
            }
            _Fields = new SQLFields(this);
            recCount = data.Count;
        }

        /// <summary>
        /// A DbConnection that is already set is used and left open. A connection made from the
        /// token is closed and disposed here.
        /// </summary>
        public override void DoQuery(string Query)
        {
            if (DbConnection != null)
            {
                Exec(Query, DbConnection);
            }
            else
            {
                using (var con = DataLayer.GetConnection(Token))
                {
                    Exec(Query, con);

                    con.Close();
                }
            }

        }
        public override bool BoF
        {
            // True only at position 0. MovePrevious has no lower bound, so this does not stop it
            // from going further.
            get { return data.position == 0; }
        }

        private int recCount;
        public override int RecordCount
        {
            get { return recCount; }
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
            // With no rows, this sets the position to -1.
            data.position = RecordCount - 1;
        }

        public override void MovePrevious()
        {
            data.position--;
        }

        /// <summary>
        /// Drops only the loaded table. RecordCount and Fields keep their last values until the
        /// next DoQuery.
        /// </summary>
        public override void CleanMemory()
        {
            data = null;
        }

        public override void Dispose()
        {
        }

    }
}
