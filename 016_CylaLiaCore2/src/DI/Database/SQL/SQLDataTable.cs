/*
 * Holds a query result in memory as a list of rows, a dictionary of field definitions and a
 * position index that serves as a cursor. Create runs a command, reads every row before returning,
 * then closes the reader. CreateEmpty builds a table with no fields or rows. CurrentRow reads the
 * row at the position, and GetAllDataOnce writes all rows into an XML document.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Xml.Linq;

namespace CylaLia.Core2.DI.Database.SQL
{
    using System.Diagnostics;


    // SQL support class
    internal class SQLDataTable
    {
        /// <summary>
        /// Rows in the order the reader returned them; Count and CurrentRow both read this list.
        /// </summary>
        internal List<SQLRow> Row = new List<SQLRow>();

        // Fields of the table. Queried only once when the table is built
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Dictionary<string, ICTField> _FieldDefinitions;

        public static SQLDataTable CreateEmpty()
        {            
            {
                var t = new SQLDataTable
                {
                    FieldDefinitions = new Dictionary<string, ICTField>(),
                    Row = new List<SQLRow>(),
                    position = 0
                };

                return t;
            }
        }



        // Executes the command and builds a SQLDataTable
        public static SQLDataTable Create(DbCommand comm)
        {
            {
                using (var rdr = comm.ExecuteReader())
                {
                    var t = new SQLDataTable();
                   
                    // The field definitions are taken from the reader before the first Read call.
                    t.FieldDefinitions = SQLFieldDefinitions.GetSchema(rdr, t);
                    t.Row = new List<SQLRow>();
                    while (rdr.Read())
                    {
                        // Each SQLRow is built from the reader at its current row, so all data is
                        // copied out before the reader closes.
                        t.Row.Add(new SQLRow(rdr));
                    }

                    rdr.Close();
                    t.position = 0;
                    return t;
                }
            }
        }


        //Количество строк

        public int Count
        {
            get
            {
                {
                    return Row.Count;
                }
            }
        }


        public Dictionary<string, ICTField> FieldDefinitions
        {
            get
            {
              
                return _FieldDefinitions;
            }
            set
            {
                _FieldDefinitions = value;
            }
        }


        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int _position;
        internal int position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }


        internal XDocument GetAllDataOnce()
        {

            {
                XDocument t = new XDocument();
                XElement ti = new XElement("DataTable");
                t.Add(ti);
                foreach (SQLRow row in this.Row)
                {
                    XElement tr = new XElement("row");
                    ti.Add(tr);
                    for (int i = 0; i < row.Values.Length; i++)
                    {
                        // Elements are named by column index, not column name: a row with three
                        // values gives pos0, pos1 and pos2.
                        tr.Add(new XElement("pos" + i, row.Values[i].ToString()));
                    }
                }
                return t;
            }
        }

        //Доступ к строке, на которую указывает "курсор"
        internal SQLRow CurrentRow
        {
            get
            {
                {
                    // A position at or past the end gives null; in an empty table, position 0
                    // already returns null.
                    if (Row.Count > position)
                        return Row[position];
                    else
                        return null;
                }
            }
        }

    }

}
