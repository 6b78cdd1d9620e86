// Stand-in for SAP Business One's DI API (SAPbobsCOM): Recordset, Fields and Field. DoQuery runs the
// caller's HANA SQL on the company database (rewritten for PostgreSQL by HanaOnPostgres) and holds
// the rows it returns; Fields.Item reads the current row as the DI API gives it.
using System;
using System.Collections;
using System.Data;
using Npgsql;
using Sap.Data.Hana;

namespace SAPbobsCOM
{
    public partial class Recordset
    {
        private readonly Company company;
        internal DataTable Table = new DataTable();
        internal int Position;

        internal Recordset(Company company) { this.company = company; }

        internal Recordset(Company company, DataTable table) : this(company) { Table = table; }

        private string tableName = "Recordset";

        public void DoQuery(string QueryStr)
        {
            var from = System.Text.RegularExpressions.Regex.Match(QueryStr ?? "", @"\bFROM\s+(?:""?\w+""?\.)?""?([@\w]+)""?",
                                                                   System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            tableName = from.Success ? from.Groups[1].Value : "Recordset";
            var db = company.Database;
            var sql = HanaOnPostgres.Rewrite(QueryStr);
            try
            {
                // a failed statement leaves the caller's transaction usable, as on HANA (a savepoint around it)
                db.Atomic(() =>
                {
                    using (var cmd = new NpgsqlCommand(sql, db.Connection, db.Transaction))
                    using (var reader = cmd.ExecuteReader())
                    {
                        var table = new DataTable();
                        // the first statement that returns rows gives the recordset
                        do
                        {
                            if (reader.FieldCount > 0)
                            {
                                table.Load(reader);
                                break;
                            }
                        } while (reader.NextResult());
                        Table = table;
                    }
                });
                Position = 0;
                // a statement that may have changed tables makes the stand-in read their columns anew
                var head = sql.TrimStart();
                if (!head.StartsWith("SELECT", StringComparison.OrdinalIgnoreCase) && !head.StartsWith("WITH", StringComparison.OrdinalIgnoreCase))
                    db.ForgetAll();
            }
            catch (PostgresException e)
            {
                company.Fail(e);
                throw CompanyDatabase.Error(e.MessageText + " (" + e.SqlState + ")", -1);
            }
        }

        public Fields Fields => new Fields(this);

        /// <summary>The rows as the DI API's XML: BOM/BO/AdmInfo, then one element per row under the table's name.</summary>
        public string GetAsXML()
        {
            var rows = new System.Xml.Linq.XElement(System.Xml.XmlConvert.EncodeLocalName(tableName));
            foreach (DataRow r in Table.Rows)
            {
                var row = new System.Xml.Linq.XElement("row");
                foreach (DataColumn c in Table.Columns)
                {
                    // a NULL number reads as 0, as the DI API gives it
                    var v = r[c] is DBNull && CompanyDatabase.IsNumber(c.DataType) ? 0 : r[c];
                    string text = v is DBNull ? "" : v is DateTime d ? d.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture)
                                : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
                    row.Add(new System.Xml.Linq.XElement(System.Xml.XmlConvert.EncodeLocalName(c.ColumnName), text));
                }
                rows.Add(row);
            }
            var bom = new System.Xml.Linq.XElement("BOM",
                new System.Xml.Linq.XElement("BO",
                    new System.Xml.Linq.XElement("AdmInfo", new System.Xml.Linq.XElement("Object", "oRecordset")),
                    rows));
            return bom.ToString();
        }
        public int RecordCount => Table.Rows.Count;
        public bool EoF => Position >= Table.Rows.Count;
        public bool BoF => Position <= 0;
        public void MoveFirst() { Position = 0; }
        public void MoveLast() { Position = Math.Max(0, Table.Rows.Count - 1); }
        public void MoveNext() { if (Position < Table.Rows.Count) Position++; }
        public void MovePrevious() { if (Position > 0) Position--; }

        internal DataRow Current
        {
            get
            {
                if (Position >= Table.Rows.Count) throw CompanyDatabase.Error("The recordset has no current row", -1);
                return Table.Rows[Position];
            }
        }
    }

    /// <summary>Where a Fields collection reads (and writes) its values: a recordset row or an object's record.</summary>
    internal interface IFieldSource
    {
        int Count { get; }
        string Name(int ordinal);
        Type DataType(int ordinal);
        int MaxLength(int ordinal);
        object Get(int ordinal);
        void Set(int ordinal, object value);
    }

    public partial class Recordset : IFieldSource
    {
        int IFieldSource.Count => Table.Columns.Count;
        string IFieldSource.Name(int ordinal) => Table.Columns[ordinal].ColumnName;
        Type IFieldSource.DataType(int ordinal) => Table.Columns[ordinal].DataType;
        int IFieldSource.MaxLength(int ordinal) => Table.Columns[ordinal].MaxLength;
        // with no current row (an empty recordset) SAP reads each field's empty value
        object IFieldSource.Get(int ordinal) => Position < Table.Rows.Count ? Current[ordinal] : null;
        void IFieldSource.Set(int ordinal, object value) => throw NotOffered("Fields.Item().Value (set)");
    }

    public partial class Fields
    {
        private readonly IFieldSource source;

        internal Fields(IFieldSource source) { this.source = source; }

        public int Count => source.Count;

        /// <summary>A field by position or by name (the name ignoring case).</summary>
        public Field Item(object Index)
        {
            int ordinal = -1;
            if (Index is string name)
            {
                for (int i = 0; i < source.Count && ordinal < 0; i++) if (source.Name(i) == name) ordinal = i;
                for (int i = 0; i < source.Count && ordinal < 0; i++)
                    if (string.Equals(source.Name(i), name, StringComparison.OrdinalIgnoreCase)) ordinal = i;
                if (ordinal < 0) throw CompanyDatabase.Error("Item - The field \"" + name + "\" does not exist", -1);
            }
            else
            {
                ordinal = Convert.ToInt32(Index);
                if (ordinal < 0 || ordinal >= source.Count) throw CompanyDatabase.Error("Item - field index out of range", -1);
            }
            return new Field(source, ordinal);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++) yield return Item(i);
        }
    }

    public partial class Field
    {
        private readonly IFieldSource source;
        private readonly int ordinal;

        internal Field(IFieldSource source, int ordinal)
        {
            this.source = source;
            this.ordinal = ordinal;
        }

        public string Name => source.Name(ordinal);

        public string Description => source.Name(ordinal);

        public dynamic Value
        {
            get => CompanyDatabase.FromDb(source.Get(ordinal), source.DataType(ordinal));
            set => source.Set(ordinal, value);
        }

        public BoFieldTypes Type
        {
            get
            {
                var t = source.DataType(ordinal);
                if (t == typeof(DateTime)) return BoFieldTypes.db_Date;
                if (t == typeof(int) || t == typeof(long) || t == typeof(short)) return BoFieldTypes.db_Numeric;
                if (t == typeof(decimal) || t == typeof(double) || t == typeof(float)) return BoFieldTypes.db_Float;
                return source.MaxLength(ordinal) > 254 ? BoFieldTypes.db_Memo : BoFieldTypes.db_Alpha;
            }
        }

        public int Size => Math.Max(0, source.MaxLength(ordinal));

        public BoYesNoEnum IsNull() => source.Get(ordinal) is DBNull || source.Get(ordinal) == null ? BoYesNoEnum.tYES : BoYesNoEnum.tNO;

        public int SetNullValue()
        {
            source.Set(ordinal, null);
            return 0;
        }
    }
}
