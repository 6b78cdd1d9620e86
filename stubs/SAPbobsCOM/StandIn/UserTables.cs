// Stand-in for SAP Business One's DI API (SAPbobsCOM): Company.UserTables, UserTable and UserFields.
// A UserTable reads and writes the rows of its "@TABLE" in the company database; its UserFields are
// the table's U_ columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SAPbobsCOM
{
    /// <summary>The U_ columns of one record of a table, read from and written to a value map.</summary>
    internal sealed class RecordFields : IFieldSource
    {
        private readonly CompanyDatabase db;
        private readonly string table;
        internal readonly Dictionary<string, object> Values;

        internal RecordFields(CompanyDatabase db, string table, Dictionary<string, object> values)
        {
            this.db = db;
            this.table = table;
            Values = values;
        }

        private List<KeyValuePair<string, string>> UserColumns =>
            (db.Columns(table) ?? new Dictionary<string, string>()).Where(c => c.Key.StartsWith("U_", StringComparison.Ordinal)).ToList();

        public int Count => UserColumns.Count;
        public string Name(int ordinal) => UserColumns[ordinal].Key;
        public Type DataType(int ordinal) => ClrType(UserColumns[ordinal].Value);
        public int MaxLength(int ordinal) => UserColumns[ordinal].Value == "text" ? int.MaxValue : 254;
        public object Get(int ordinal) => Values.TryGetValue(Name(ordinal), out var v) ? v : null;
        public void Set(int ordinal, object value) => Values[Name(ordinal)] = value;

        internal static Type ClrType(string pgType)
        {
            switch (pgType)
            {
                case "integer": case "smallint": case "bigint": return typeof(int);
                case "numeric": case "double precision": case "real": return typeof(double);
                case "timestamp without time zone": case "timestamp with time zone": case "date": return typeof(DateTime);
                default: return typeof(string);
            }
        }
    }

    /// <summary>Reading and writing one row of a table by its key, for the stand-in's objects.</summary>
    internal static class Records
    {
        /// <summary>Inserts the values that name columns of the table.</summary>
        internal static void Insert(CompanyDatabase db, string table, IDictionary<string, object> values)
        {
            var cols = db.Columns(table) ?? throw CompanyDatabase.Error("Invalid table name \"" + table + "\"", -1);
            var names = new List<string>();
            var args = new List<object>();
            foreach (var kv in values)
            {
                var column = db.Column(table, kv.Key);
                if (column == null || names.Contains(column)) continue;
                names.Add(column);
                args.Add(CompanyDatabase.ToColumn(kv.Value, cols[column]));
            }
            var sql = $"INSERT INTO {CompanyDatabase.Q(table)} ({string.Join(", ", names.Select(CompanyDatabase.Q))}) " +
                      $"VALUES ({string.Join(", ", names.Select((n, i) => "@p" + i.ToString(CultureInfo.InvariantCulture)))})";
            db.Execute(sql, args.ToArray());
        }

        /// <summary>Updates the row the key columns name with the values that name other columns.</summary>
        internal static int Update(CompanyDatabase db, string table, IDictionary<string, object> values, params string[] keys)
        {
            var cols = db.Columns(table) ?? throw CompanyDatabase.Error("Invalid table name \"" + table + "\"", -1);
            var sets = new List<string>();
            var args = new List<object>();
            foreach (var kv in values)
            {
                var column = db.Column(table, kv.Key);
                if (column == null || keys.Contains(column, StringComparer.OrdinalIgnoreCase)) continue;
                args.Add(CompanyDatabase.ToColumn(kv.Value, cols[column]));
                sets.Add(CompanyDatabase.Q(column) + " = @p" + (args.Count - 1).ToString(CultureInfo.InvariantCulture));
            }
            var where = new List<string>();
            foreach (var k in keys)
            {
                var column = db.Column(table, k);
                args.Add(CompanyDatabase.ToColumn(values.TryGetValue(k, out var v) ? v : null, cols[column]));
                where.Add(CompanyDatabase.Q(column) + " = @p" + (args.Count - 1).ToString(CultureInfo.InvariantCulture));
            }
            if (sets.Count == 0) return 1;
            return db.Execute($"UPDATE {CompanyDatabase.Q(table)} SET {string.Join(", ", sets)} WHERE {string.Join(" AND ", where)}", args.ToArray());
        }

        internal static DataTable Select(CompanyDatabase db, string table, string keyColumn, object key, string orderBy = null)
        {
            var cols = db.Columns(table) ?? throw CompanyDatabase.Error("Invalid table name \"" + table + "\"", -1);
            var column = db.Column(table, keyColumn);
            return db.Query($"SELECT * FROM {CompanyDatabase.Q(table)} WHERE {CompanyDatabase.Q(column)} = @p0" +
                            (orderBy != null ? " ORDER BY " + CompanyDatabase.Q(orderBy) : ""),
                            CompanyDatabase.ToColumn(key, cols[column]));
        }

        internal static Dictionary<string, object> ToValues(DataRow row)
        {
            var values = StandInObject.NewValues();
            foreach (DataColumn c in row.Table.Columns) values[c.ColumnName] = row[c] is DBNull ? null : CompanyDatabase.FromDb(row[c], c.DataType);
            return values;
        }

        internal static int NextNumber(CompanyDatabase db, string table, string column, string where = null, params object[] args)
        {
            return Convert.ToInt32(db.Scalar($"SELECT COALESCE(MAX({CompanyDatabase.Q(column)}), 0) + 1 FROM {CompanyDatabase.Q(table)}" +
                                             (where != null ? " WHERE " + where : ""), args));
        }
    }

    public partial class UserTables
    {
        private readonly Company company;

        internal UserTables(Company company) { this.company = company; }

        public int Count => Convert.ToInt32(company.Database.Scalar("SELECT COUNT(*) FROM \"OUTB\""));

        /// <summary>A user table by its name (without "@") or by its position.</summary>
        public UserTable Item(object Index)
        {
            var db = company.Database;
            var name = Index is string s
                ? Convert.ToString(db.Scalar("SELECT \"TableName\" FROM \"OUTB\" WHERE UPPER(\"TableName\") = UPPER(@p0)", s.TrimStart('@')))
                : Convert.ToString(db.Scalar("SELECT \"TableName\" FROM \"OUTB\" ORDER BY \"TblNum\" OFFSET @p0 LIMIT 1", Convert.ToInt32(Index)));
            if (string.IsNullOrEmpty(name)) throw CompanyDatabase.Error("Invalid table name \"" + Index + "\"", -1);
            return new UserTable(company, name);
        }
    }

    public partial class UserFields
    {
        private readonly IFieldSource source;

        internal UserFields(IFieldSource source) { this.source = source; }

        public Fields Fields => new Fields(source);
    }

    public partial class UserTable
    {
        private readonly Company company;
        private readonly string name;

        internal UserTable(Company company, string name)
        {
            this.company = company;
            this.name = name;
        }

        private string Table => "@" + name;

        public string TableName => name;

        public string TableDescription => Convert.ToString(company.Database.Scalar("SELECT \"Descr\" FROM \"OUTB\" WHERE \"TableName\" = @p0", name));

        public UserFields UserFields => new UserFields(new RecordFields(company.Database, Table, Values));

        public int Add()
        {
            try
            {
                var db = company.Database;
                if (string.IsNullOrEmpty(Code)
                    && Convert.ToInt32(db.Scalar("SELECT \"ObjectType\" FROM \"OUTB\" WHERE \"TableName\" = @p0", name)) == (int)BoUTBTableType.bott_NoObjectAutoIncrement)
                    Code = Convert.ToString(db.Scalar("SELECT nextval(@p0)", CompanyDatabase.Q(Table + "_S")));
                if (string.IsNullOrEmpty(Code)) return company.SetError(-1, "Code is missing");
                if (string.IsNullOrEmpty(Name)) Name = Code;
                Records.Insert(db, Table, Values);
                company.NewObjectKey = Code;
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public bool GetByKey(string Key)
        {
            var t = Records.Select(company.Database, Table, "Code", Key);
            if (t.Rows.Count == 0) return false;
            Values = Records.ToValues(t.Rows[0]);
            return true;
        }

        public int Update()
        {
            try
            {
                if (Records.Update(company.Database, Table, Values, "Code") == 0)
                    return company.SetError(-2028, "No matching records found");
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }

        public int Remove()
        {
            try
            {
                if (company.Database.Execute($"DELETE FROM {CompanyDatabase.Q(Table)} WHERE \"Code\" = @p0", Code ?? "") == 0)
                    return company.SetError(-2028, "No matching records found");
                return company.SetError(0, "");
            }
            catch (Exception e) { return company.Fail(e); }
        }
    }
}
