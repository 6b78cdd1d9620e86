/*
 * Holds a query result in memory: Create runs the command, builds one field definition per column
 * from the reader's schema, then copies every row before the reader is disposed. The field
 * definitions keep a reference back to this table and read values from whichever row position
 * selects, through CurrentRow.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Xml.Linq;

namespace CylaLia.Core.DI.Database.SQL
{
    class SQLDataTable
    {

        internal List<SQLRow> Row = new List<SQLRow>();

        public static SQLDataTable CreateEmpty()
        {
            SQLDataTable sqlDataTable = new SQLDataTable();
            sqlDataTable.FieldDefinitions = new Dictionary<string, ICTField>();
            sqlDataTable.Row = new List<SQLRow>();
            sqlDataTable.position = 0;
            return sqlDataTable;
        }
        public static SQLDataTable Create(DbCommand comm)
        {

            // The reader closes when the using block ends, so all rows are copied inside it.
            using (var dataReader = comm.ExecuteReader())
            {
                SQLDataTable sqlDataTable = new SQLDataTable();
                sqlDataTable.FieldDefinitions = SQLFieldDefinitions.GetSchema(dataReader, sqlDataTable);
                sqlDataTable.Row = new List<SQLRow>();

                while (dataReader.Read())
                {
                    sqlDataTable.Row.Add(new SQLRow(dataReader));
                }
                sqlDataTable.position = 0;
                return sqlDataTable;

            }

        }

        public int Count { get { return Row.Count; } }


        public Dictionary<string, ICTField> FieldDefinitions { get; set; }

        internal int position { get; set; }

        internal XDocument GetAllDataOnce()
        {
            XDocument dt = new XDocument();
            var docRoot = new XElement("DataTable");
            dt.Add(docRoot);
            foreach (var r in Row)
            {
                // Columns are named by index, so a row holding 5 and A gives pos0 with 5 and pos1
                // with A.
                var xRow = new XElement("row");
                docRoot.Add(xRow);
                for (var i = 0; i < r.Values.Length; i++)
                {
                    // A DBNull value becomes an empty string here.
                    xRow.Add(new XElement("pos" + i, r.Values[i].ToString()));
                }

            }
            return dt;
        }

        /// <summary>
        /// Returns null once position passes the last row, and for any position in an empty table;
        /// field definitions then report DBNull.
        /// </summary>
        internal SQLRow CurrentRow
        {
            get
            {
                if (Row.Count > position)
                    return Row[position];
                return null;
            }
        }
    }
}
